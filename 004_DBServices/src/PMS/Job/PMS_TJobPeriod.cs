/*
 * Wraps one pms_TJobPeriod row, the period of a template job, as a change-notifying entity. A
 * period is either a counter period (IdCounterType set, with Period and Notification in counter
 * units) or a calendar one (IdCounterType null, with year, month and day fields). Every property
 * reads and writes the wrapped row directly. The counter type and change record are built lazily,
 * and only when their references were loaded, which createContextAndEntity and getAllForJob do
 * through Include. ProcessingBeforSaving nulls the fields of the kind not in use, and
 * GetAllForTJob wraps the rows of getAllForJob.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Периодичность шаблонной работы: по счетчику типа IdCounterType (Period и Notification в
    /// единицах счетчика) или календарная (без типа счетчика; годы, месяцы и дни).
    /// </summary>
    public class PMS_TJobPeriod : PMS_TEntity, IPMS_JobPeriodEntity, IPMS_JobNotifyEntity
    {
        internal static string EntitySetName { get { return "pms_TJobPeriods"; } }
        internal static string EntityName { get { return "pms_TJobPeriod"; } }

        /// <summary>
        /// Typed view of the base _entityObj; the cast throws if the base holds a row of another
        /// type.
        /// </summary>
        private pms_TJobPeriod _entity { get { return (pms_TJobPeriod)_entityObj; } set { _entityObj = value; } }

        /// <summary>
        /// Lazy caches: ChangeInfo and CounterType stay null until their references are loaded.
        /// </summary>
        private ChangeInfoRecord _ChangeInfo;
        private PMS_CounterType _CounterType;
        /// <summary>
        /// Built once and never reset: they hold getter and setter delegates over the year, month
        /// and day properties rather than copies of values.
        /// </summary>
        private PMS_JobDatePeriod _CalendarPeriod;
        private PMS_JobDateNotification _CalendarNotification;

        #region Свойства

        public override int Id { get { return _entity.Id; } set { _entity.Id = value; RaisePropertyChanged(() => Id); } }
        public override int IdChangeInfo { get { return _entity.IdChangeInfo; } set { _entity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); } }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // Built only when the reference was loaded, for example by Include. No load is
                // forced here, so otherwise null is returned and the check runs again on the next
                // call.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _entity.C_ChangeInfoReference.IsLoaded && _entity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        public int IdTJob { get { return _entity.IdTJob; } set { _entity.IdTJob = value; RaisePropertyChanged(() => IdTJob); } }

        /// <summary>Тип счетчика; null - календарная периодичность</summary>
        public int? IdCounterType { get { return _entity.IdCounterType; } set { _entity.IdCounterType = value; _CounterType = null; RaisePropertyChanged(() => IdCounterType); RaisePropertyChanged(() => IsCalendarPeriod); } }

        public decimal? Period { get { return _entity.Period; } set { _entity.Period = value; RaisePropertyChanged(() => Period); } }
        public decimal? Notification { get { return _entity.Notification; } set { _entity.Notification = value; RaisePropertyChanged(() => Notification); } }
        public int? Period_year { get { return _entity.Period_year; } set { _entity.Period_year = value; RaisePropertyChanged(() => Period_year); } }
        public int? Period_month { get { return _entity.Period_month; } set { _entity.Period_month = value; RaisePropertyChanged(() => Period_month); } }
        public int? Period_day { get { return _entity.Period_day; } set { _entity.Period_day = value; RaisePropertyChanged(() => Period_day); } }
        public int? Notification_year { get { return _entity.Notification_year; } set { _entity.Notification_year = value; RaisePropertyChanged(() => Notification_year); } }
        public int? Notification_month { get { return _entity.Notification_month; } set { _entity.Notification_month = value; RaisePropertyChanged(() => Notification_month); } }
        public int? Notification_day { get { return _entity.Notification_day; } set { _entity.Notification_day = value; RaisePropertyChanged(() => Notification_day); } }

        /// <summary>
        /// Has no setter; the IdCounterType setter raises this property's change.
        /// </summary>
        public bool IsCalendarPeriod { get { return !IdCounterType.HasValue; } }

        /// <summary>Календарная периодичность (годы, месяцы, дни)</summary>
        public PMS_JobDatePeriod CalendarPeriod
        {
            get
            {
                // The setter delegates write through Period_year, Period_month and Period_day, so
                // the row and its notifications match direct property writes.
                return _CalendarPeriod ?? (_CalendarPeriod = new PMS_JobDatePeriod(
                    () => Period_year, v => Period_year = v, () => Period_month, v => Period_month = v, () => Period_day, v => Period_day = v));
            }
        }

        /// <summary>Календарное упреждение оповещения (годы, месяцы, дни)</summary>
        public PMS_JobDateNotification CalendarNotification
        {
            get
            {
                return _CalendarNotification ?? (_CalendarNotification = new PMS_JobDateNotification(
                    () => Notification_year, v => Notification_year = v, () => Notification_month, v => Notification_month = v, () => Notification_day, v => Notification_day = v));
            }
        }

        public PMS_CounterType CounterType
        {
            get
            {
                // Same lazy rule as ChangeInfo: built only from a loaded pms_CounterType
                // reference.
                if (_CounterType == null && IdCounterType.HasValue && _entity.pms_CounterTypeReference.IsLoaded && _entity.pms_CounterType != null)
                    _CounterType = new PMS_CounterType(_entity.pms_CounterType);
                return _CounterType;
            }
            // Writes the row's IdCounterType directly rather than through the IdCounterType
            // setter, so only CounterType's change is raised. Setting null leaves IdCounterType as
            // it was.
            set { _CounterType = value; if (value != null) _entity.IdCounterType = value.Id; RaisePropertyChanged(() => CounterType); }
        }

        /// <summary>Особая единица значения счетчика (часы:минуты...)</summary>
        public SpecialUnitValue? SpecialUnit { get { return CounterType != null ? CounterType.SpecialUnit : null; } }

        #endregion

        #region Конструкторы

        /// <summary>
        /// New period with a fresh row of its own, so Id and IdTJob are 0 until set.
        /// </summary>
        public PMS_TJobPeriod() : base(EntitySetName) { _entity = new pms_TJobPeriod(); }
        public PMS_TJobPeriod(int id) : base(EntitySetName, id) { }
        internal PMS_TJobPeriod(pms_TJobPeriod entity) : base(EntitySetName, entity) { }
        internal PMS_TJobPeriod(pms_TJobPeriod entity, MainContext context) : base(EntitySetName, entity, context) { }
        /// <summary>Для наследников слоя UI: entity - строка pms_TJobPeriod, полученная getAllForJob</summary>
        protected PMS_TJobPeriod(object entity) : this((pms_TJobPeriod)entity) { }
        /// <summary>
        /// For UI-layer subclasses; the object must be a pms_TJobPeriod or the cast throws.
        /// </summary>
        protected PMS_TJobPeriod(object entity, MainContext context) : this((pms_TJobPeriod)entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Include fetches the change record and counter type in the same query, which the lazy
            // getters need. Single throws when no row has this id.
            _entity = _context.pms_TJobPeriods.Include(ChangeInfoRecord.EntityName).Include(PMS_CounterType.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            // The as-cast yields null when T cannot hold a PMS_TJobPeriod.
            return new PMS_TJobPeriod() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The base builds the imitator; the owning template job id is then copied from this
            // period.
            PMS_TJobPeriod imitator = (PMS_TJobPeriod)base.CreateSelfImitator();
            imitator.IdTJob = IdTJob;
            return imitator;
        }

        #endregion

        /// <summary>
        /// Counter periods keep only their numbers, calendar ones only their spans: the values of
        /// the other kind are cleared before saving.
        /// </summary>
        public void ProcessingBeforSaving()
        {
            // Example: a calendar period of 1y 0m 0d that still had Period = 500 from earlier
            // editing is saved with Period and Notification null.
            if (IsCalendarPeriod)
            {
                Period = null;
                Notification = null;
            }
            else
            {
                Period_year = Period_month = Period_day = null;
                Notification_year = Notification_month = Notification_day = null;
            }
        }

        /// <summary>Копия (новая, без работы), для копирования шаблонной работы</summary>
        public PMS_TJobPeriod CreateCopy()
        {
            // The copy has Id 0 and IdTJob 0, so it is a new row to attach to another template
            // job. No change info or counter type object is carried, only the id.
            PMS_TJobPeriod copy = new PMS_TJobPeriod { IdCounterType = IdCounterType, Period = Period, Notification = Notification };
            copy.Period_year = Period_year; copy.Period_month = Period_month; copy.Period_day = Period_day;
            copy.Notification_year = Notification_year; copy.Notification_month = Notification_month; copy.Notification_day = Notification_day;
            return copy;
        }

        #region Выборки

        /// <summary>
        /// Строки периодичностей шаблонной работы (с типом счетчика и записью об изменениях) для
        /// наследников слоя UI; with a context the rows stay in it.
        /// </summary>
        public static List<object> getAllForJob(PMS_TJob job, MainContext context = null)
        {
            // Uses the caller's context if one is given, otherwise a private one that the finally
            // block disposes.
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                int id = job.Id;
                // ToList runs the query before a private context is disposed. Cast<object> hands
                // the raw rows to UI subclasses, which pass them to the protected object
                // constructors.
                return ctx.pms_TJobPeriods.Include(ChangeInfoRecord.EntityName).Include(PMS_CounterType.EntityName)
                    .Where(item => item.IdTJob == id).ToList().Cast<object>().ToList();
            }
            finally
            {
                // A caller's context is left open, so the rows stay tracked by it.
                if (context == null) ctx.Dispose();
            }
        }

        /// <summary>Периодичности шаблонной работы</summary>
        public static List<PMS_TJobPeriod> GetAllForTJob(PMS_TJob job, MainContext context = null)
        {
            // With a context, each wrapper is bound to it. Without one, each wrapper gets a row
            // read through a context that is already disposed.
            return getAllForJob(job, context).Select(item => context != null ? new PMS_TJobPeriod((pms_TJobPeriod)item, context) : new PMS_TJobPeriod((pms_TJobPeriod)item)).ToList();
        }

        #endregion

        public override string ToString()
        {
            // Example: a calendar period of 1 year, no months and 6 days gives "1y 0m 6d". A
            // counter period of 500.5 gives Period formatted in the current culture.
            return IsCalendarPeriod ? string.Format("{0}y {1}m {2}d", Period_year ?? 0, Period_month ?? 0, Period_day ?? 0) : Convert.ToString(Period);
        }
    }
}
