/*
 * Wraps one pms_JobPeriod row as an editable period of a job, either counted on an object counter
 * (Period and Notification are counter amounts) or calendar (year, month and day spans). When
 * IdTJobPeriod is set and the template period is loaded, the getters for values, spans, kind and
 * special unit read the template, while the setters still write the row's own columns. The
 * template, counter and job wrappers are built lazily and only from navigation references that a
 * query included, which is why FullInfoQuery pulls in all of them. On add, AddInTransact first
 * inserts a new object counter, then ProcessingBeforSaving clears the values of the other kind,
 * then the base insert runs. The static queries return rows or wrappers for a job or a template
 * period, disposing their own context unless the caller supplies one or asks to keep it.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Периодичность работы каталога: по счетчику объекта (IdObjCounter; Period и Notification в
    /// единицах счетчика) или календарная (годы, месяцы, дни). A period made from a template period
    /// (IdTJobPeriod) takes its values from it.
    /// </summary>
    public class PMS_JobPeriod : PMS_EntityObeyTemplate<pms_JobPeriod>, PMS_ICouldHaveOldCopy, IPMS_JobPeriodEntity, IPMS_JobNotifyEntity
    {
        /// <summary>
        /// Passed to every base constructor below as the entity set these rows belong to.
        /// </summary>
        internal static string EntitySetName { get { return "pms_JobPeriods"; } }
        internal static string EntityName { get { return "pms_JobPeriod"; } }

        /// <summary>
        /// Cached wrapper of the template period: filled by the TJobPeriod setter, or by its getter
        /// when the reference was loaded.
        /// </summary>
        private PMS_TJobPeriod _TJobPeriod;
        /// <summary>
        /// Cached object counter wrapper; a non-null value, even one not yet saved (Id 0), makes an
        /// own period a counter period.
        /// </summary>
        private PMS_Object_Counter _RefObject_Counter;
        private PMS_Job _Job;
        /// <summary>
        /// Ship given by the caller, used only while no job row is loaded and no Job wrapper is
        /// set.
        /// </summary>
        private int? _IdShip;
        /// <summary>
        /// Created on first use and bound by delegates to the row's year, month and day columns, so
        /// edits through it change the row and raise the usual notifications.
        /// </summary>
        private PMS_JobDatePeriod _CalendarPeriodBySelf;
        private PMS_JobDateNotification _CalendarNotificationBySelf;

        #region Свойства

        public int IdJob { get { return _entity.IdJob; } set { _entity.IdJob = value; RaisePropertyChanged(() => IdJob); } }

        /// <summary>Счетчик объекта; null - календарная периодичность (или макет счетчика ещё не задан)</summary>
        public int? IdObjCounter { get { return _entity.IdObjCounter; } set { _entity.IdObjCounter = value; RaisePropertyChanged(() => IdObjCounter); } }

        /// <summary>
        /// Any value here switches the period to template mode (IsUseTemplate), whether or not the
        /// template row is loaded.
        /// </summary>
        public int? IdTJobPeriod { get { return _entity.IdTJobPeriod; } set { _entity.IdTJobPeriod = value; RaisePropertyChanged(() => IdTJobPeriod); } }

        /// <summary>Судно работы (из загруженной работы, иначе заданное)</summary>
        public override int? IdShip
        {
            // Order of precedence: ship of the loaded job row, then of the Job wrapper, then the
            // value set here; the setter therefore has no visible effect once a job is loaded or
            // assigned.
            get { return _entity.pms_JobReference.IsLoaded && _entity.pms_Job != null ? _entity.pms_Job.IdShip : (_Job != null ? _Job.IdShip : _IdShip); }
            set { _IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public decimal? Period
        {
            // In template mode with the template loaded the template's value wins; if IdTJobPeriod
            // is set but the template is not loaded, the own column is returned instead.
            get { return IsUseTemplate && TJobPeriod != null ? TJobPeriod.Period : _entity.Period; }
            // Writes the own column even in template mode, so after setting 5 on a loaded template
            // period whose value is 10, Period still reads 10.
            set { PeriodBySelf = value; RaisePropertyChanged(() => Period); }
        }

        public decimal? PeriodBySelf { get { return _entity.Period; } set { _entity.Period = value; RaisePropertyChanged(() => PeriodBySelf); } }

        public decimal? Notification
        {
            get { return IsUseTemplate && TJobPeriod != null ? TJobPeriod.Notification : _entity.Notification; }
            set { NotificationBySelf = value; RaisePropertyChanged(() => Notification); }
        }

        public decimal? NotificationBySelf { get { return _entity.Notification; } set { _entity.Notification = value; RaisePropertyChanged(() => NotificationBySelf); } }

        public int? Period_year { get { return _entity.Period_year; } set { _entity.Period_year = value; RaisePropertyChanged(() => Period_year); } }
        public int? Period_month { get { return _entity.Period_month; } set { _entity.Period_month = value; RaisePropertyChanged(() => Period_month); } }
        public int? Period_day { get { return _entity.Period_day; } set { _entity.Period_day = value; RaisePropertyChanged(() => Period_day); } }
        public int? Notification_year { get { return _entity.Notification_year; } set { _entity.Notification_year = value; RaisePropertyChanged(() => Notification_year); } }
        public int? Notification_month { get { return _entity.Notification_month; } set { _entity.Notification_month = value; RaisePropertyChanged(() => Notification_month); } }
        public int? Notification_day { get { return _entity.Notification_day; } set { _entity.Notification_day = value; RaisePropertyChanged(() => Notification_day); } }

        /// <summary>Собственная календарная периодичность</summary>
        public PMS_JobDatePeriod CalendarPeriodBySelf
        {
            get
            {
                // Built once; the lambdas read and write this entity's properties, so the object
                // never holds its own copy of the spans.
                return _CalendarPeriodBySelf ?? (_CalendarPeriodBySelf = new PMS_JobDatePeriod(
                    () => Period_year, v => Period_year = v, () => Period_month, v => Period_month = v, () => Period_day, v => Period_day = v));
            }
        }

        /// <summary>Собственное календарное упреждение оповещения</summary>
        public PMS_JobDateNotification CalendarNotificationBySelf
        {
            get
            {
                return _CalendarNotificationBySelf ?? (_CalendarNotificationBySelf = new PMS_JobDateNotification(
                    () => Notification_year, v => Notification_year = v, () => Notification_month, v => Notification_month = v, () => Notification_day, v => Notification_day = v));
            }
        }

        /// <summary>Календарная периодичность: шаблона, если период создан по шаблону, иначе своя</summary>
        public PMS_JobDatePeriod CalendarPeriod { get { return IsUseTemplate && TJobPeriod != null ? TJobPeriod.CalendarPeriod : CalendarPeriodBySelf; } }

        public PMS_JobDateNotification CalendarNotification { get { return IsUseTemplate && TJobPeriod != null ? TJobPeriod.CalendarNotification : CalendarNotificationBySelf; } }

        /// <summary>
        /// A template period tells by its counter type; an own one is a counter period when it has
        /// an object counter (loaded or set).
        /// </summary>
        public bool IsCalendarPeriod
        {
            get
            {
                if (IsUseTemplate && TJobPeriod != null) return TJobPeriod.IsCalendarPeriod;
                // An own period is calendar only with no counter id and no counter wrapper; for
                // example, a freshly assigned new counter (Id 0, IdObjCounter still null) already
                // makes this false.
                return !IdObjCounter.HasValue && _RefObject_Counter == null;
            }
        }

        public PMS_TJobPeriod TJobPeriod
        {
            get
            {
                // Returns null when the template reference was not included in the query, even
                // though IdTJobPeriod has a value; the value getters then fall back to own
                // columns.
                if (_TJobPeriod == null && IdTJobPeriod.HasValue && _entity.pms_TJobPeriodReference.IsLoaded && _entity.pms_TJobPeriod != null)
                    _TJobPeriod = new PMS_TJobPeriod(_entity.pms_TJobPeriod);
                return _TJobPeriod;
            }
            // The id is copied only for a saved template (Id != 0); assigning null leaves
            // IdTJobPeriod unchanged, so template mode stays on.
            set { _TJobPeriod = value; if (value != null && value.Id != 0) IdTJobPeriod = value.Id; RaisePropertyChanged(() => TJobPeriod); }
        }

        /// <summary>Счетчик объекта, по которому идет периодичность</summary>
        public PMS_Object_Counter RefObject_Counter
        {
            get
            {
                if (_RefObject_Counter == null && IdObjCounter.HasValue && _entity.pms_Object_CounterReference.IsLoaded && _entity.pms_Object_Counter != null)
                    _RefObject_Counter = new PMS_Object_Counter(_entity.pms_Object_Counter);
                return _RefObject_Counter;
            }
            // IsCalendarPeriod is raised too because assigning a counter can turn an own calendar
            // period into a counter period.
            set { _RefObject_Counter = value; if (value != null && value.Id != 0) IdObjCounter = value.Id; RaisePropertyChanged(() => RefObject_Counter); RaisePropertyChanged(() => IsCalendarPeriod); }
        }

        public PMS_Job Job
        {
            get
            {
                if (_Job == null && _entity.pms_JobReference.IsLoaded && _entity.pms_Job != null)
                    _Job = new PMS_Job(_entity.pms_Job);
                return _Job;
            }
            // As with the template, IdJob is taken only from a saved job; a new job (Id 0) leaves
            // IdJob as it is.
            set { _Job = value; if (value != null && value.Id != 0) IdJob = value.Id; RaisePropertyChanged(() => Job); }
        }

        /// <summary>Особая единица значения счетчика (часы:минуты...)</summary>
        public SpecialUnitValue? SpecialUnit
        {
            get
            {
                if (IsUseTemplate && TJobPeriod != null) return TJobPeriod.SpecialUnit;
                // For an own period the unit comes from the counter type of the loaded object
                // counter; null for a calendar period or when counter or type was not loaded.
                return RefObject_Counter != null && RefObject_Counter.CounterType != null ? RefObject_Counter.CounterType.SpecialUnit : null;
            }
        }

        public override bool IsUseTemplate { get { return IdTJobPeriod.HasValue; } }
        public override PMS_TEntity TEntity { get { return TJobPeriod; } }
        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.JobPeriod; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        #endregion

        #region Конструкторы

        public PMS_JobPeriod() : base(EntitySetName) { }
        public PMS_JobPeriod(int id) : base(EntitySetName, id) { }
        internal PMS_JobPeriod(pms_JobPeriod entity) : base(EntitySetName, entity) { }
        internal PMS_JobPeriod(pms_JobPeriod entity, MainContext context) : base(EntitySetName, entity, context) { }
        /// <summary>Для наследников слоя UI: entity - строка pms_JobPeriod, полученная getAllForJob</summary>
        protected PMS_JobPeriod(object entity) : this((pms_JobPeriod)entity) { }
        protected PMS_JobPeriod(object entity, MainContext context) : this((pms_JobPeriod)entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            // Loads the row by id with every reference the getters need; Single throws when no row
            // or more than one matches.
            _context = CreateCurrentContext();
            _entity = FullInfoQuery(_context).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_JobPeriod() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // Adds IdJob to the copy built by the base so the copy stays tied to the same job.
            PMS_JobPeriod imitator = (PMS_JobPeriod)base.CreateSelfImitator();
            imitator.IdJob = IdJob;
            return imitator;
        }

        static ObjectQuery<pms_JobPeriod> FullInfoQuery(MainContext context)
        {
            // Includes change info, the template with its counter type, and the object counter
            // with its counter and counter type, which is what TJobPeriod, RefObject_Counter and
            // SpecialUnit read.
            return context.pms_JobPeriods.Include(ChangeInfoRecord.EntityName)
                .Include(string.Format("{0}.{1}", PMS_TJobPeriod.EntityName, PMS_CounterType.EntityName))
                .Include(string.Format("{0}.{1}", PMS_Object_Counter.EntityName, PMS_Counter.EntityName))
                .Include(string.Format("{0}.{1}", PMS_Object_Counter.EntityName, PMS_CounterType.EntityName));
        }

        #endregion

        #region Старая копия

        public PMS_IOldCopy GetCurrnetOldCopy()
        {
            return PMS_JobPeriod_OldCopy.GetOldCopy(this);
        }

        #endregion

        /// <summary>
        /// Before saving: a set object counter gives its Id, and an own period keeps only the values
        /// of its kind (numbers for a counter period, spans for a calendar one).
        /// </summary>
        public void ProcessingBeforSaving()
        {
            // Picks up the id of an already saved counter that was assigned through
            // RefObject_Counter.
            if (_RefObject_Counter != null && _RefObject_Counter.Id != 0) IdObjCounter = _RefObject_Counter.Id;
            // Template periods keep their own columns untouched, because their values are read
            // from the template.
            if (IsUseTemplate) return;
            // Only the kind in use keeps values: a counter period with a leftover Period_year of 1
            // gets all six span columns set to null, and a calendar period loses Period and
            // Notification.
            if (IsCalendarPeriod)
            {
                PeriodBySelf = null;
                NotificationBySelf = null;
            }
            else
            {
                Period_year = Period_month = Period_day = null;
                Notification_year = Notification_month = Notification_day = null;
            }
        }

        /// <summary>
        /// A counter period whose object counter is new is added with it, so the period gets the
        /// counter's Id.
        /// </summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // A new counter (Id 0) is inserted first in the same transaction so it has an Id that
            // the period's IdObjCounter can reference.
            if (_RefObject_Counter != null && _RefObject_Counter.Id == 0)
            {
                _RefObject_Counter.AddInTransact(ref listUsedContext);
                IdObjCounter = _RefObject_Counter.Id;
            }
            // Runs after the counter insert so that IdObjCounter is already set when the values of
            // the other kind are cleared.
            ProcessingBeforSaving();
            base.AddInTransact(ref listUsedContext);
        }

        #region Выборки

        /// <summary>
        /// Строки периодичностей работы для наследников слоя UI: with full info, with the template
        /// period and the object counter (its counter and type); with a context the rows stay in it.
        /// </summary>
        public static List<object> getAllForJob(PMS_Job job, bool loadFullInfo, MainContext context)
        {
            // A caller's context is borrowed and left open, so the rows stay attached to it; a
            // context created here is disposed in finally.
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                int id = job.Id;
                // Without full info only change info and the bare template are included, so the
                // object counter and counter types stay unloaded.
                ObjectQuery<pms_JobPeriod> query = loadFullInfo ? FullInfoQuery(ctx) : ctx.pms_JobPeriods.Include(ChangeInfoRecord.EntityName).Include(PMS_TJobPeriod.EntityName);
                // ToList runs the query before any disposal; the rows are returned as objects for
                // the UI subclasses to wrap.
                return query.Where(item => item.IdJob == id).ToList().Cast<object>().ToList();
            }
            finally
            {
                if (context == null) ctx.Dispose();
            }
        }

        /// <summary>Строки периодичностей работы со счетчиком объекта и его типом</summary>
        public static List<object> getAllForJobWithCounterType(PMS_Job job)
        {
            // Same as full info but without the object counter's Counter, giving only what
            // SpecialUnit needs.
            using (MainContext context = CreateCurrentContext())
            {
                int id = job.Id;
                return context.pms_JobPeriods.Include(ChangeInfoRecord.EntityName)
                    .Include(string.Format("{0}.{1}", PMS_TJobPeriod.EntityName, PMS_CounterType.EntityName))
                    .Include(string.Format("{0}.{1}", PMS_Object_Counter.EntityName, PMS_CounterType.EntityName))
                    .Where(item => item.IdJob == id).ToList().Cast<object>().ToList();
            }
        }

        /// <summary>
        /// Периодичности работы: with the template period, the object counter and change info as
        /// asked; in the given context, else detached.
        /// </summary>
        public static List<PMS_JobPeriod> GetForJob(PMS_Job job, bool loadTemplate, bool loadCounters, bool loadChangeInfo, MainContext context)
        {
            // A borrowed context stays open and the wrappers are bound to it; otherwise the
            // wrappers are detached and the own context is disposed.
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                int id = job.Id;
                ObjectQuery<pms_JobPeriod> query = ctx.pms_JobPeriods;
                if (loadChangeInfo) query = query.Include(ChangeInfoRecord.EntityName);
                // Each flag adds its include paths independently; with all false only the bare
                // rows are loaded.
                if (loadTemplate) query = query.Include(string.Format("{0}.{1}", PMS_TJobPeriod.EntityName, PMS_CounterType.EntityName));
                if (loadCounters) query = query.Include(string.Format("{0}.{1}", PMS_Object_Counter.EntityName, PMS_Counter.EntityName))
                        .Include(string.Format("{0}.{1}", PMS_Object_Counter.EntityName, PMS_CounterType.EntityName));
                return query.Where(item => item.IdJob == id).ToList()
                    .Select(item => context != null ? new PMS_JobPeriod(item, context) : new PMS_JobPeriod(item)).ToList();
            }
            finally
            {
                if (context == null) ctx.Dispose();
            }
        }

        /// <summary>Периодичности работ каталога, созданные по периодичности шаблонной работы</summary>
        public static List<PMS_JobPeriod> GetPeriodsUsedThisTPeriod(PMS_TJobPeriod tPeriod, bool inCommonContext)
        {
            // The context is always created here; with inCommonContext the wrappers share it and
            // it is left open, otherwise it is disposed after the rows are read.
            MainContext context = CreateCurrentContext();
            int id = tPeriod.Id;
            // The job is included so IdShip can be read from the loaded job row.
            List<PMS_JobPeriod> list = context.pms_JobPeriods.Include(ChangeInfoRecord.EntityName).Include(PMS_Job.EntityName)
                .Where(item => item.IdTJobPeriod == id).ToList()
                .Select(item => inCommonContext ? new PMS_JobPeriod(item, context) : new PMS_JobPeriod(item)).ToList();
            if (!inCommonContext) context.Dispose();
            return list;
        }

        #endregion
    }
}
