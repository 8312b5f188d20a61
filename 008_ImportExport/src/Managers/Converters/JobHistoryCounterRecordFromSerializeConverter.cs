/*
 * Builds job history counter records from their serialized form for import. Each record gets its
 * plain fields first, and the decoding of period fields depends on the package's program version.
 * Then its counter and counter type references are resolved through ComplexFieldHelper. A record
 * whose reference check fails is dropped from the result list instead of being returned.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters {

  public class JobHistoryCounterRecordFromSerializeConverter {

    protected DBServices.EI.Import.ImportManager DbImportManager;

    public JobHistoryCounterRecordFromSerializeConverter(DBServices.EI.Import.ImportManager dbImportManager) {
      DbImportManager = dbImportManager;
    }

    /// <summary>
    /// The result may be shorter than the input. Records rejected by the reference check return
    /// null and are left out, and an empty input gives an empty list.
    /// </summary>
    internal List<PMS_JobHistoryCounterRecord> ConvertList(List<SerializableJobHistoryCounterRecord> list, VersionInfoManager versionManager) {

      List<PMS_JobHistoryCounterRecord> addedEntityList = new List<PMS_JobHistoryCounterRecord>();
      PMS_JobHistoryCounterRecord serverEntity;
      foreach (SerializableJobHistoryCounterRecord serilaziableEntity in list) {
        serverEntity = FormAddedEntity(serilaziableEntity, versionManager);
        if (serverEntity != null)
          addedEntityList.Add(serverEntity);
      }
      return addedEntityList;
    }

    private PMS_JobHistoryCounterRecord FormAddedEntity(SerializableJobHistoryCounterRecord serializableEntity,
      VersionInfoManager versionManager) {

      PMS_JobHistoryCounterRecord newEntity = new PMS_JobHistoryCounterRecord();

      // Fields are set before references are checked, so a record that is dropped still went
      // through field conversion.
      SetFields(serializableEntity, newEntity, versionManager);

      // A true result from the check means the record is kept, despite the variable's name.
      bool requiredAbsent = CheckRequiredComplexProperty(serializableEntity, newEntity);
      if (!requiredAbsent)
        return null;

      return newEntity;
    }

    /// <summary>
    /// Проверка свойств - ссылок на другие объекты,
    /// если обязательное свойство находим - не добавляем объект.
    /// </summary>
    /// <param name="serializableEntity"></param>
    /// <param name="entity"></param>
    private bool CheckRequiredComplexProperty(SerializableJobHistoryCounterRecord serializableEntity, PMS_JobHistoryCounterRecord entity) {

      // References are checked only when the serialized record names a counter by either id. A
      // record with neither is kept with no reference resolution, and its counter type is then
      // ignored even if present.
      if (serializableEntity.IdCounter != null || serializableEntity.IdCounterOuter != null) {
        ComplexFieldHelper complexDealer = new ComplexFieldHelper(DbImportManager);
        int? counterId = entity.IdCounter;
        bool isDefinedId;
        // A true result from CheckComplexField rejects the whole record. When an id was resolved,
        // isDefinedId is set and the id is stored on the entity.
        if (complexDealer.CheckComplexField<PMS_Counter>(ref counterId,
          out isDefinedId, serializableEntity.IdCounter, serializableEntity.IdCounterOuter))
          return false;
        if (isDefinedId)
          entity.IdCounter = counterId.Value;

        if (serializableEntity.IdCounterType != null) {
          // A counter type still at 0 is passed as null, so the helper starts from an undefined
          // id.
          int? idType = entity.IdCounterType != default(int) ? entity.IdCounterType : (int?)null;
          bool isDefinedIdType;
          if (complexDealer.CheckComplexField<PMS_CounterType>(ref idType,
            out isDefinedIdType, serializableEntity.IdCounterType))
            return false;
          if (isDefinedIdType)
            entity.IdCounterType = idType.Value;
        }
      }

      return true;
    }

    /// <summary>
    /// Заполнение полей сущности - не свойств - ссылок на другие объекты.
    /// </summary>
    /// <param name="serializableEntity"></param>
    /// <param name="newEntity"></param>
    private void SetFields(SerializableJobHistoryCounterRecord serializableEntity, PMS_JobHistoryCounterRecord newEntity, VersionInfoManager versionManager) {
      newEntity.DateValue = serializableEntity.DateValue;
      newEntity.CounterValue = serializableEntity.CounterValue;

      // Packages from version 2.0.6 on carry the period and its year, month and day parts
      // directly. Older ones are decoded by ConvertForAdding.
      if (!versionManager.IsVersionLessThen(new ProgramVersion(2, 0, 6))) {
        newEntity.Period = serializableEntity.CurrentPeriod;
        ((IDateSpan)newEntity.CalendarPeriod).Value_inYears = serializableEntity.CurrentPeriod_Y;
        ((IDateSpan)newEntity.CalendarPeriod).Value_inMonths = serializableEntity.CurrentPeriod_M;
        ((IDateSpan)newEntity.CalendarPeriod).Value_inDays = serializableEntity.CurrentPeriod_D;
      }
      else
        ConvertForAdding(serializableEntity, newEntity, versionManager);

      // Entered, planned and postponed values are copied the same way for every version.
      newEntity.CounterValue_OnEnter = serializableEntity.CounterValue_OnEnter;
      newEntity.CounterValue_Plan = serializableEntity.CounterValue_Plan;
      newEntity.CounterValue_PostponedTo = serializableEntity.CounterValue_PostponedTo;

      newEntity.DateValue_OnEnter = serializableEntity.DateValue_OnEnter;
      newEntity.DateValue_Plan = serializableEntity.DateValue_Plan;
      newEntity.DateValue_PostponedTo = serializableEntity.DateValue_PostponedTo;

    }

    private void ConvertForAdding(SerializableJobHistoryCounterRecord serializableEntity, PMS_JobHistoryCounterRecord newEntity,
      VersionInfoManager versionManager) {
      // Repeats the version test, so a call for a 2.0.6 or newer package changes nothing.
      if (versionManager.IsVersionLessThen(new ProgramVersion(2, 0, 6))) {
        if (serializableEntity.CurrentPeriodUnitDate != null) {

          // Older packages store one period number with a unit. For example, unit months with
          // CurrentPeriod 6 sets only Value_inMonths to 6, and the value is cast to int.
          switch (serializableEntity.CurrentPeriodUnitDate.Value) {
            case UnitDateValue.days:
              ((IDateSpan)newEntity.CalendarPeriod).Value_inDays = (int)serializableEntity.CurrentPeriod.Value;
              break;
            case UnitDateValue.months:
              ((IDateSpan)newEntity.CalendarPeriod).Value_inMonths = (int)serializableEntity.CurrentPeriod.Value;
              break;
            case UnitDateValue.years:
              ((IDateSpan)newEntity.CalendarPeriod).Value_inYears = (int)serializableEntity.CurrentPeriod.Value;
              break;
          }
        }
        else {
          // Without a date unit, the period is kept as the counter period.
          newEntity.Period = serializableEntity.CurrentPeriod;
        }
      }
    }
  }
}
