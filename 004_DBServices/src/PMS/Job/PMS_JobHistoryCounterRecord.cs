/*
 * Wraps one stored period value of a job log record: either a date with a years/months/days
 * period, or a counter reading with a numeric period, each with its planned, entered and
 * postponed-to variant. The stored properties write straight to the entity row and raise change
 * notifications. The counter and counter type wrappers are built on first read from loaded
 * references and cached, and their id setters drop the cache. NextDateValue and NextCounterValue
 * work out the next due point from the current value and period. GetForJobHistoryRecord loads all
 * values of one log record in a single context and can ask each counter for its last reading.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Значение периодичности в записи журнала работ: для календарной периодичности - дата
    /// (DateValue) и период, для периодичности по счетчику - показание счетчика (CounterValue) и
    /// период; with the values planned, entered and postponed to.
    /// </summary>
    public class PMS_JobHistoryCounterRecord : PMS_ChangingLogRecord<pms_JobHistoryCounterRecord>
    {
        /// <summary>
        /// Passed to every base constructor below, so the base class works against this entity set.
        /// </summary>
        internal static string EntitySetName { get { return "pms_JobHistoryCounterRecords"; } }
        internal static string EntityName { get { return "pms_JobHistoryCounterRecord"; } }

        /// <summary>
        /// Cached wrapper. It is filled on the first read of Counter and reset when IdCounter
        /// changes.
        /// </summary>
        private PMS_Counter _Counter;
        private PMS_CounterType _CounterType;
        /// <summary>
        /// Created once and kept. It reads and writes the Period_* properties through delegates, so
        /// it always shows the current entity values.
        /// </summary>
        private PMS_JobDatePeriod _CalendarPeriod;

        #region Свойства

        public int IdJobHistoryRecord { get { return _entity.IdJobHistoryRecord; } set { _entity.IdJobHistoryRecord = value; RaisePropertyChanged(() => IdJobHistoryRecord); } }
        /// <summary>
        /// Clearing _Counter keeps Counter from returning a wrapper for the old id. The getter only
        /// rebuilds it if the reference is loaded.
        /// </summary>
        public int? IdCounter { get { return _entity.IdCounter; } set { _entity.IdCounter = value; _Counter = null; RaisePropertyChanged(() => IdCounter); } }
        /// <summary>
        /// IsCalendarPeriod depends on this id, so its notification is raised too.
        /// </summary>
        public int? IdCounterType { get { return _entity.IdCounterType; } set { _entity.IdCounterType = value; _CounterType = null; RaisePropertyChanged(() => IdCounterType); RaisePropertyChanged(() => IsCalendarPeriod); } }
        public decimal? CounterValue { get { return _entity.CounterValue; } set { _entity.CounterValue = value; RaisePropertyChanged(() => CounterValue); } }
        public DateTime? DateValue { get { return _entity.DateValue; } set { _entity.DateValue = value; RaisePropertyChanged(() => DateValue); } }
        public decimal? Period { get { return _entity.Period; } set { _entity.Period = value; RaisePropertyChanged(() => Period); } }
        public int? Period_year { get { return _entity.Period_year; } set { _entity.Period_year = value; RaisePropertyChanged(() => Period_year); } }
        public int? Period_month { get { return _entity.Period_month; } set { _entity.Period_month = value; RaisePropertyChanged(() => Period_month); } }
        public int? Period_day { get { return _entity.Period_day; } set { _entity.Period_day = value; RaisePropertyChanged(() => Period_day); } }
        public decimal? CounterValue_OnEnter { get { return _entity.CounterValue_OnEnter; } set { _entity.CounterValue_OnEnter = value; RaisePropertyChanged(() => CounterValue_OnEnter); } }
        public DateTime? DateValue_OnEnter { get { return _entity.DateValue_OnEnter; } set { _entity.DateValue_OnEnter = value; RaisePropertyChanged(() => DateValue_OnEnter); } }
        public decimal? CounterValue_Plan { get { return _entity.CounterValue_Plan; } set { _entity.CounterValue_Plan = value; RaisePropertyChanged(() => CounterValue_Plan); } }
        public DateTime? DateValue_Plan { get { return _entity.DateValue_Plan; } set { _entity.DateValue_Plan = value; RaisePropertyChanged(() => DateValue_Plan); } }
        public decimal? CounterValue_PostponedTo { get { return _entity.CounterValue_PostponedTo; } set { _entity.CounterValue_PostponedTo = value; RaisePropertyChanged(() => CounterValue_PostponedTo); } }
        public DateTime? DateValue_PostponedTo { get { return _entity.DateValue_PostponedTo; } set { _entity.DateValue_PostponedTo = value; RaisePropertyChanged(() => DateValue_PostponedTo); } }

        /// <summary>Календарная периодичность (без счетчика и типа счетчика)</summary>
        public bool IsCalendarPeriod { get { return !IdCounterType.HasValue && !IdCounter.HasValue; } }

        /// <summary>Календарный период записи (годы, месяцы, дни)</summary>
        public PMS_JobDatePeriod CalendarPeriod
        {
            get
            {
                // Changes made through CalendarPeriod go through the Period_* setters, so their
                // notifications fire as if the properties were set directly.
                return _CalendarPeriod ?? (_CalendarPeriod = new PMS_JobDatePeriod(
                    () => Period_year, v => Period_year = v, () => Period_month, v => Period_month = v, () => Period_day, v => Period_day = v));
            }
        }

        public PMS_Counter Counter
        {
            get
            {
                // Only wraps a navigation reference that was loaded with the row, for example by
                // the Include calls in GetForJobHistoryRecord. Otherwise it returns null even when
                // IdCounter has a value.
                if (_Counter == null && IdCounter.HasValue && _entity.pms_CounterReference.IsLoaded && _entity.pms_Counter != null)
                    _Counter = new PMS_Counter(_entity.pms_Counter);
                return _Counter;
            }
            // Writes the id to the entity directly, bypassing the IdCounter setter, so only the
            // Counter notification is raised. Null clears the id.
            set { _Counter = value; _entity.IdCounter = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => Counter); }
        }

        public PMS_CounterType CounterType
        {
            get
            {
                // Same rule as Counter: the counter type reference must have been loaded with the
                // row.
                if (_CounterType == null && IdCounterType.HasValue && _entity.pms_CounterTypeReference.IsLoaded && _entity.pms_CounterType != null)
                    _CounterType = new PMS_CounterType(_entity.pms_CounterType);
                return _CounterType;
            }
            set { _CounterType = value; _entity.IdCounterType = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => CounterType); }
        }

        /// <summary>Следующая дата выполнения по календарной периодичности; null без даты или для счетчика</summary>
        public DateTime? NextDateValue { get { return IsCalendarPeriod && DateValue.HasValue ? CalculateNextDate(DateValue.Value, CalendarPeriod) : (DateTime?)null; } }

        /// <summary>Следующее показание счетчика для выполнения; null без показания или для календарной периодичности</summary>
        public decimal? NextCounterValue { get { return !IsCalendarPeriod ? CounterValue + Period : null; } }

        #endregion

        #region Конструкторы

        public PMS_JobHistoryCounterRecord() : base(EntitySetName) { }
        public PMS_JobHistoryCounterRecord(int id) : base(EntitySetName, id) { }
        internal PMS_JobHistoryCounterRecord(pms_JobHistoryCounterRecord entity) : base(EntitySetName, entity) { }
        internal PMS_JobHistoryCounterRecord(pms_JobHistoryCounterRecord entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Only the change info is included, so Counter and CounterType stay null after this
            // load. Single throws when no row has this id.
            _entity = _context.pms_JobHistoryCounterRecords.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            // Gives a new empty instance. The `as` cast yields null when T is not compatible.
            return new PMS_JobHistoryCounterRecord() as T;
        }

        #endregion

        /// <summary>
        /// The date the calendar period after lastDate: years, then months, then days (31.01 and one
        /// month give the last day of February).
        /// </summary>
        public static DateTime CalculateNextDate(DateTime lastDate, IDateSpan period)
        {
            // DateSpan.AddTo does the arithmetic; this overload only passes the period first and
            // the date second.
            return DateSpan.AddTo(period, lastDate);
        }

        /// <summary>The date the calendar period of the job period after lastDate</summary>
        public static DateTime CalculateNextDate(DateTime lastDate, PMS_JobPeriod period)
        {
            // Only the calendar part of the job period is used; any counter part is ignored.
            return CalculateNextDate(lastDate, period.CalendarPeriod);
        }

        /// <summary>
        /// Значения периодичностей записи журнала работ, with the counters (and their last
        /// readings) and the counter types when asked.
        /// </summary>
        public static ObservableCollection<PMS_JobHistoryCounterRecord> GetForJobHistoryRecord(PMS_JobHistoryRecord record, bool loadCounterValues, bool loadCounterTypes)
        {
            // Navigation rows must be included here, because the Counter and CounterType getters
            // wrap only references that were loaded with the row.
            using (MainContext context = CreateCurrentContext())
            {
                // Copied to a local so the query captures a plain int rather than the record
                // object.
                int id = record.Id;
                ObjectQuery<pms_JobHistoryCounterRecord> query = context.pms_JobHistoryCounterRecords.Include(ChangeInfoRecord.EntityName);
                if (loadCounterValues) query = query.Include(PMS_Counter.EntityName);
                // The counter type is included both directly and through the counter. This covers
                // a value that references a type as well as one that references a counter.
                if (loadCounterTypes) query = query.Include(PMS_CounterType.EntityName).Include(string.Format("{0}.{1}", PMS_Counter.EntityName, PMS_CounterType.EntityName));
                // ToList runs the query first, so the wrappers are built in memory.
                var list = new ObservableCollection<PMS_JobHistoryCounterRecord>(query.Where(item => item.IdJobHistoryRecord == id).ToList()
                    .Select(item => new PMS_JobHistoryCounterRecord(item)));
                // Counter is non-null only for counter-based values whose counter was included, so
                // calendar values are skipped here.
                if (loadCounterValues)
                    foreach (PMS_JobHistoryCounterRecord item in list)
                        if (item.Counter != null) item.Counter.LoadLastLogRecord();
                return list;
            }
        }
    }
}
