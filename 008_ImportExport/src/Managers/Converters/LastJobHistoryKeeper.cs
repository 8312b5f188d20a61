/*
 * Caches, per job, the latest job history record and the latest record of Executed type, so
 * repeated lookups are answered from memory instead of PMS_JobHistoryRecord queries. GetLast and
 * GetLastExecuted read their own list first. Only on a miss do they query the database and store
 * the result through Add. Refresh overwrites the cached entry for a job after a new record is
 * written. Cached entries are LastJobHistory snapshots whose counter values are copied out of the
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.PMS;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// Хранитель истории работ, для того чтобы избежать избыточных обращений в БД
    /// </summary>
    class LastJobHistoryKeeper
    {
        private List<LastJobHistory> _lastJobHistoryRecords;
        private List<LastJobHistory> _lastExecutedJobHistoryRecords;

        public LastJobHistoryKeeper()
        {
            _lastJobHistoryRecords = new List<LastJobHistory>();
            _lastExecutedJobHistoryRecords = new List<LastJobHistory>();
        }

        public LastJobHistory GetLast(int idJob)
        {
            var result = _lastJobHistoryRecords.Where(i => i.IdJob == idJob).FirstOrDefault();
            if (result != null)
                return result;
            else
            {
                // A null result is not cached, so a job without history is queried again on every
                // call.
                var entity = PMS_JobHistoryRecord.GetLastHistRecordForJobByTypes(idJob, true, null);
                if (entity != null)
                    return Add(entity, true);
                return null;
            }
        }

        public LastJobHistory GetLastExecuted(int idJob)
        {
            var result = _lastExecutedJobHistoryRecords.Where(i => i.IdJob == idJob).FirstOrDefault();
            if (result != null)
                return result;
            else
            {
                var types = new List<JobHistRecordType>() { JobHistRecordType.Executed, JobHistRecordType.Executed };
                var entity = PMS_JobHistoryRecord.GetLastHistRecordForJobByTypes(idJob, true, types);
                // Passing false keeps this record out of the last-record list; it is cached in the
                // executed list only if its own type is Executed.
                if (entity != null)
                    return Add(entity, false);
                return null;
            }
        }

        private LastJobHistory Add(PMS_JobHistoryRecord entity, bool isLast)
        {
            var record = new LastJobHistory(entity);
            if (isLast)
                _lastJobHistoryRecords.Add(record);
            // A record fetched by GetLast whose type is Executed also seeds the executed cache, so
            // a later GetLastExecuted for that job needs no query.
            if (record.RecordType == JobHistRecordType.Executed || record.RecordType == JobHistRecordType.Executed)
                _lastExecutedJobHistoryRecords.Add(record);
            return record;
        }

        public void Refresh(PMS_JobHistoryRecord entity)
        {
            var record = new LastJobHistory(entity);
            if (entity.RecordType == JobHistRecordType.Executed || entity.RecordType == JobHistRecordType.Executed)
            {
                RefreshInList(record, _lastExecutedJobHistoryRecords);
            }
            // The last-record list is always updated, since any new record becomes the job's
            // latest; the executed list is updated only for Executed records.
            RefreshInList(record, _lastJobHistoryRecords);
        }

        private void RefreshInList(LastJobHistory item, List<LastJobHistory> list)
        {
            // Removing every entry for the job before adding leaves exactly one entry per job in
            // the list afterwards.
            list.RemoveAll(i => i.IdJob == item.IdJob);
            list.Add(item);
        }

        
        public class LastJobHistory
        {
            public int IdJob;
            public System.Nullable<int> Id;
            public JobHistRecordType RecordType;
            private List<CounterValueRecord> _CounterValues;

            public LastJobHistory(PMS_JobHistoryRecord entity)
            {
                IdJob = entity.IdJob;
                Id = entity.Id;
                RecordType = entity.RecordType;
                _CounterValues = new List<CounterValueRecord>();
                foreach (var c in entity.HistoryCounterRecords)
                {
                    // A missing calendar period is stored as 0 years, months and days rather than
                    // null.
                    _CounterValues.Add(new CounterValueRecord()
                    {
                        IdCounter = c.IdCounter,
                        Period_Year = c.CalendarPeriod == null ? 0 : c.CalendarPeriod.Value_inYears,
                        Period_Month = c.CalendarPeriod == null ? 0 : c.CalendarPeriod.Value_inMonths,
                        Period_Day = c.CalendarPeriod == null ? 0 : c.CalendarPeriod.Value_inDays,
                        DateValue_PostponedTo = c.DateValue_PostponedTo,
                        DateValue = c.DateValue,
                        CounterValue_PostponedTo = c.CounterValue_PostponedTo,
                        CounterValue = c.CounterValue,
                        CounterPeriod = c.Period
                    });
                }
            }

            public CounterValueRecord GetCounterValue(int? idCounter)
            {
                // A null idCounter matches entries whose IdCounter is null, which is the same
                // entry GetDateCounterValue returns.
                return _CounterValues.Where(i => i.IdCounter == idCounter).FirstOrDefault();
            }

            public CounterValueRecord GetDateCounterValue()
            {
                return _CounterValues.Where(i => !i.IdCounter.HasValue).FirstOrDefault();
            }

        }

        public class CounterValueRecord
        {
            public int? IdCounter;
            public int? Period_Year;
            public int? Period_Month;
            public int? Period_Day;
            public DateTime? DateValue_PostponedTo;
            public DateTime? DateValue;

            public Decimal? CounterValue_PostponedTo;
            public Decimal? CounterValue;
            public Decimal? CounterPeriod;
        }

    }
}
