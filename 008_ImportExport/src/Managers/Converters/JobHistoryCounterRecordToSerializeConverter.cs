using System.Collections.Generic;
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// Puts the counter values of a job history record into the package, as
    /// JobHistoryCounterRecordFromSerializeConverter reads them: each counter and counter type by
    /// the receiver's id (this side's outer id) and by this side's own id, the period both as a
    /// value and as years, months and days.
    /// </summary>
    public class JobHistoryCounterRecordToSerializeConverter
    {
        /// <summary>
        /// A record list never loaded gives an empty list.
        /// </summary>
        internal List<SerializableJobHistoryCounterRecord> ConvertList(IEnumerable<PMS_JobHistoryCounterRecord> list)
        {
            List<SerializableJobHistoryCounterRecord> result = new List<SerializableJobHistoryCounterRecord>();
            if (list == null)
                return result;
            foreach (PMS_JobHistoryCounterRecord item in list)
                result.Add(Convert(item));
            return result;
        }

        private SerializableJobHistoryCounterRecord Convert(PMS_JobHistoryCounterRecord entity)
        {
            SerializableJobHistoryCounterRecord serializableEntity = new SerializableJobHistoryCounterRecord();

            // The counter and its type are sent only when loaded with the record; the receiver
            // then finds them by this side's ids alone.
            serializableEntity.IdCounterOuter = entity.IdCounter;
            serializableEntity.IdCounter = entity.Counter != null ? entity.Counter.IDOuter : null;
            serializableEntity.IdCounterType = entity.CounterType != null ? entity.CounterType.IDOuter : null;

            serializableEntity.DateValue = entity.DateValue;
            serializableEntity.CounterValue = entity.CounterValue;
            serializableEntity.CurrentPeriod = entity.Period;
            serializableEntity.CurrentPeriod_Y = entity.Period_year;
            serializableEntity.CurrentPeriod_M = entity.Period_month;
            serializableEntity.CurrentPeriod_D = entity.Period_day;

            serializableEntity.CounterValue_OnEnter = entity.CounterValue_OnEnter;
            serializableEntity.CounterValue_Plan = entity.CounterValue_Plan;
            serializableEntity.CounterValue_PostponedTo = entity.CounterValue_PostponedTo;
            serializableEntity.DateValue_OnEnter = entity.DateValue_OnEnter;
            serializableEntity.DateValue_Plan = entity.DateValue_Plan;
            serializableEntity.DateValue_PostponedTo = entity.DateValue_PostponedTo;
            return serializableEntity;
        }
    }
}
