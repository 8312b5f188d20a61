/*
 * Turns serialized job periods from an import package into database job period entities, both for
 * new records and for edits. A version manager, given to the constructor or else taken from the
 * import arguments when adding or modifying starts, picks the format. Below 2.0.6 the legacy
 * converters map one value plus a date unit onto calendar fields; otherwise numeric and calendar
 * values are copied directly. Edits rely on the old copy that FormCopy attaches, whose Set_
 * methods decide whether each value is written. New records first have their job and object
 * counter references resolved with ComplexFieldHelper, and an unresolvable one queues a remove
 * command and rejects the record.
 */
using System.Collections.Generic;
using DBServices;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;

namespace ImportExport.Managers.Converters
{
    using PMS = DBServices.PMS;
    using EI = DBServices.EI;
    public class JobPeriodFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableJobPeriod, PMS.PMS_JobPeriod>
    {
        /// <summary>
        /// Null until the four-argument constructor runs or a start action fills it from
        /// ImportArgs. Every version check below dereferences it.
        /// </summary>
        protected VersionInfoManager VersionManager;

        /// <summary>
        /// Leaves VersionManager null, so it is taken from ImportArgs when the start actions run.
        /// </summary>
        public JobPeriodFromSerializeConverter() { }

        protected override void StartActions_Added()
        {
            // A manager passed to the constructor is kept; ImportArgs only fills the field while
            // it is still null.
            VersionManager = VersionManager ?? ImportArgs.VersionManager;
        }

        protected override void StartActions_Modified()
        {
            VersionManager = VersionManager ?? ImportArgs.VersionManager;
        }
        public JobPeriodFromSerializeConverter(SerializablePackage package, EI.Import.ImportManager dbImportManager, ImportArgs arg, VersionInfoManager versionManager)
            : base(package, dbImportManager, arg)
        {
            VersionManager = versionManager;
        }

        protected override List<SerializableJobPeriod> AddedList
        {
            get { return Package.JobPeriodsToAdd; }
        }

        protected override List<SerializableJobPeriod> ModifiedList
        {
            get { return Package.JobPeriodsToModify; }
        }

        protected override void SetFieldsInNewEntity(SerializableJobPeriod serializeEntity, PMS.PMS_JobPeriod entity)
        {
            // Below 2.0.6 the legacy mapping fills the entity, and the direct copy that follows is
            // skipped.
            if (VersionManager.IsVersionLessThen(new BaseLib.ProgramVersion(new int[] { 2, 0, 6 })))
            {
                ConvertForAdding(serializeEntity, entity);
                return;
            }

            entity.Notification = serializeEntity.Notification;
            entity.Period = serializeEntity.Period;

            // Calendar values are copied only when the period names no object counter by either
            // id. A counter-based period leaves its calendar fields untouched.
            if (serializeEntity.IdObjCounterOuter == null && serializeEntity.IdObjCounter == null)
            {
                entity.CalendarNotification.Value_inYears = serializeEntity.Notification_Y;
                entity.CalendarNotification.Value_inMonths = serializeEntity.Notification_M;
                entity.CalendarNotification.Value_inDays = serializeEntity.Notification_D;

                entity.CalendarPeriod.Value_inYears = serializeEntity.Period_Y;
                entity.CalendarPeriod.Value_inMonths = serializeEntity.Period_M;
                entity.CalendarPeriod.Value_inDays = serializeEntity.Period_D;
            }
        }

        protected override DBServices.PMS.PMS_JobPeriod CreateDbEntity()
        {
            return new DBServices.PMS.PMS_JobPeriod();
        }

        protected override void FormCopy(SerializableJobPeriod serializeEntity, PMS.PMS_JobPeriod modifiedEntity)
        {
            // An existing old copy is cleared and reused rather than rebuilt. The result of
            // SetCopyFields, called with the template flag, is stored as IsOldCopyNonEmpty.
            if (modifiedEntity.OldCopy == null)
                modifiedEntity.OldCopy = new PMS.PMS_JobPeriod_OldCopy(modifiedEntity);
            else
                modifiedEntity.OldCopy.Clear();
            modifiedEntity.ChangeInfo.IsOldCopyNonEmpty = SetCopyFields(serializeEntity, modifiedEntity, modifiedEntity.IsUseTemplate);
        }

        protected override bool SetFieldsOnEditingByImportInShip(SerializableJobPeriod serializeEntity, PMS.PMS_JobPeriod period)
        {
            // The cast expects FormCopy to have attached a PMS_JobPeriod_OldCopy.
            PMS.PMS_JobPeriod_OldCopy oldCopy = (PMS.PMS_JobPeriod_OldCopy)period.OldCopy;
            bool isEntityModified = false;

            if (VersionManager.IsVersionLessThen(new BaseLib.ProgramVersion(new int[] { 2, 0, 6 })))
                return ConvertForModify(serializeEntity, period, oldCopy);

            // Calendar periods compare and write year/month/day triples, and other periods compare
            // and write the decimal Notification and Period. Missing serialized parts count as 0:
            // Period_Y null, Period_M 6 and Period_D null give (0, 6, 0).
            if (period.IsCalendarPeriod)
            {
                int valNumber;
                valNumber = serializeEntity.Period_Y.HasValue ? serializeEntity.Period_Y.Value : 0;
                int valNumber2 = serializeEntity.Period_M.HasValue ? serializeEntity.Period_M.Value : 0;
                int valNumber3 = serializeEntity.Period_D.HasValue ? serializeEntity.Period_D.Value : 0;
                // A field is written, and the entity reported modified, only when the old copy's
                // setter returns true.
                if (oldCopy.Set_CalendarePeriod(valNumber, valNumber2, valNumber3))
                {
                    isEntityModified = true;
                    period.CalendarPeriod.Value_inYears = valNumber;
                    period.CalendarPeriod.Value_inMonths = valNumber2;
                    period.CalendarPeriod.Value_inDays = valNumber3;
                }

                int valNumberC;
                valNumberC = serializeEntity.Notification_Y.HasValue ? serializeEntity.Notification_Y.Value : 0;
                int valNumber2C = serializeEntity.Notification_M.HasValue ? serializeEntity.Notification_M.Value : 0;
                int valNumber3C = serializeEntity.Notification_D.HasValue ? serializeEntity.Notification_D.Value : 0;
                if (oldCopy.Set_CalendarNotification(valNumberC, valNumber2C, valNumber3C))
                {
                    isEntityModified = true;
                    period.CalendarNotification.Value_inYears = valNumberC;
                    period.CalendarNotification.Value_inMonths = valNumber2C;
                    period.CalendarNotification.Value_inDays = valNumber3C;
                }
            }
            else
            {
                decimal valDecimal;
                valDecimal = serializeEntity.Notification.HasValue ? serializeEntity.Notification.Value : 0;
                if (oldCopy.Set_Notification(valDecimal))
                {
                    isEntityModified = true;
                    period.Notification = valDecimal;
                }

                valDecimal = serializeEntity.Period.HasValue ? serializeEntity.Period.Value : 0;
                if (oldCopy.Set_Period(valDecimal))
                {
                    isEntityModified = true;
                    period.Period = valDecimal;
                }
            }
            return isEntityModified;
        }

        /// <summary>
        /// Company-side import from a super user follows exactly the ship-side rules.
        /// </summary>
        protected override bool SetFieldsOnEditingByImportInCompanyFromSuperUser(SerializableJobPeriod serializeEntity, PMS.PMS_JobPeriod period)
        {
            return SetFieldsOnEditingByImportInShip(serializeEntity, period);
        }

        protected override bool CheckRequiredComplexProperty(SerializableJobPeriod serializeEntity, PMS.PMS_JobPeriod entity)
        {
            // References are checked only for records being added. Modified records keep their
            // existing job and counter.
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);
                // An IdJob of 0 is passed as null, so the helper treats it as having no job.
                int? entityJobId = entity.IdJob != 0 ? (int?)entity.IdJob : null;
                bool setNewEntityComplexId;
                if (helper.CheckComplexField<DBServices.PMS.PMS_Job>(ref entityJobId, out setNewEntityComplexId, serializeEntity.IdJob, serializeEntity.IdJobOuter))
                {
                    // A broken job reference queues a remove command dated with the import date
                    // and rejects the record. The counter is not checked in that case.
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                if (setNewEntityComplexId)
                    entity.IdJob = entityJobId.Value;

                // A null counter is allowed: when neither counter id is given, the helper clears
                // it without reporting a violation.
                int? entityObjCounter = entity.IdObjCounter;
                if (helper.CheckComplexField<DBServices.PMS.PMS_Object_Counter>(ref entityObjCounter, out setNewEntityComplexId, serializeEntity.IdObjCounter, serializeEntity.IdObjCounterOuter))
                {
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                if (setNewEntityComplexId)
                    entity.IdObjCounter = entityObjCounter;
            }

            return true;
        }

        #region methods for old versions supporting

        /// <summary>
        /// Legacy format: a single Period value qualified by UnitDate. Example: UnitDate months,
        /// Period 3 and Notification 10 give a CalendarPeriod of 3 months and a
        /// CalendarNotification of 10 days. Without a unit, the decimal values are copied as they
        /// are.
        /// </summary>
        private void ConvertForAdding(SerializableJobPeriod serializeEntity, PMS.PMS_JobPeriod newEntity)
        {
            if (VersionManager.IsVersionLessThen(new BaseLib.ProgramVersion(new int[] { 2, 0, 6 })))
            {
                //add calendare period, calendare notification
                if (serializeEntity.UnitDate != null)
                {
                    switch (serializeEntity.UnitDate.Value)
                    {
                        case UnitDateValue.days:
                            {
                                // A missing Period or Notification in a legacy package with
                                // UnitDate is read as 0.
                                newEntity.CalendarPeriod.Value_inDays = (int)serializeEntity.Period.GetValueOrDefault();
                                break;
                            }
                        case UnitDateValue.months:
                            {
                                newEntity.CalendarPeriod.Value_inMonths = (int)serializeEntity.Period.GetValueOrDefault();
                                break;
                            }
                        case UnitDateValue.years:
                            {
                                newEntity.CalendarPeriod.Value_inYears = (int)serializeEntity.Period.GetValueOrDefault();
                                break;
                            }
                    }
                    // In legacy packages with a unit, Notification is read as days whatever the
                    // unit of Period.
                    newEntity.CalendarNotification.Value_inDays = (int)serializeEntity.Notification.GetValueOrDefault();
                }
                else
                {
                    newEntity.Notification = serializeEntity.Notification;
                    newEntity.Period = serializeEntity.Period;
                }
            }
        }

        /// <summary>
        /// Builds a full triple with zeros in the units not named. A months value of 3 therefore
        /// compares as (0, 3, 0), and when written it replaces any earlier years or days.
        /// </summary>
        private bool ConvertForModify(SerializableJobPeriod serializeEntity, PMS.PMS_JobPeriod period, PMS.PMS_JobPeriod_OldCopy oldCopy)
        {
            bool isEntityModified=false;

            if (VersionManager.IsVersionLessThen(new BaseLib.ProgramVersion(new int[] { 2, 0, 6 })))
            {
                if (serializeEntity.UnitDate != null)
                {
                    int valDays = serializeEntity.UnitDate.Value == UnitDateValue.days && serializeEntity.UnitDate != null ? (int)serializeEntity.Period.GetValueOrDefault() : 0;
                    int valMonths = serializeEntity.UnitDate.Value == UnitDateValue.months && serializeEntity.UnitDate != null ? (int)serializeEntity.Period.GetValueOrDefault() : 0;
                    int valYears = serializeEntity.UnitDate.Value == UnitDateValue.years && serializeEntity.UnitDate != null ? (int)serializeEntity.Period.GetValueOrDefault() : 0;

                    if (oldCopy.Set_CalendarePeriod(valYears, valMonths, valDays))
                    {
                        isEntityModified = true;
                        period.CalendarPeriod.Value_inYears = valYears;
                        period.CalendarPeriod.Value_inMonths = valMonths;
                        period.CalendarPeriod.Value_inDays = valDays;
                    }

                    // The legacy notification is compared as (0, 0, days), the same reading as in
                    // ConvertForAdding.
                    int valDaysC = (int)serializeEntity.Notification.GetValueOrDefault();
                    if (oldCopy.Set_CalendarNotification(0, 0, valDaysC))
                    {
                        isEntityModified = true;
                        period.CalendarNotification.Value_inYears = 0;
                        period.CalendarNotification.Value_inMonths = 0;
                        period.CalendarNotification.Value_inDays = valDaysC;
                    }
                }
                else
                {
                    // Without a unit, the legacy record follows the same decimal path as a
                    // non-calendar period.
                    decimal valDecimal;
                    valDecimal = serializeEntity.Notification.HasValue ? serializeEntity.Notification.Value : 0;
                    if (oldCopy.Set_Notification(valDecimal))
                    {
                        isEntityModified = true;
                        period.Notification = valDecimal;
                    }

                    valDecimal = serializeEntity.Period.HasValue ? serializeEntity.Period.Value : 0;
                    if (oldCopy.Set_Period(valDecimal))
                    {
                        isEntityModified = true;
                        period.Period = valDecimal;
                    }
                }
            }
            return isEntityModified;
        }
        #endregion
    }
}
