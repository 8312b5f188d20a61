/*
 * Wraps one pms_Job row: a job of a ship's catalogue object. While IdTJob is set, the template job
 * supplies description, instructions, type, rank, norm and flags, and the job's own columns count
 * only once it is free of a template. CalculateStatus computes status in memory from the last
 * history record and the periods, after LoadStatusInfo or the UI row queries have loaded them.
 * Execute, Pospone, Restart, Stop, add, save and delete each run inside one ExecuteInTransaction
 * and pass its list of used contexts to the plan, period, spare, file and history helpers.
 * Template creation and freeing keep jobs and template jobs in step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Работа каталога судна над объектом: описание, тип, ответственные, периодичности, запасные
    /// части и файлы. A job made by a template job (IdTJob) takes from it the description,
    /// instructions, type, rank, norm and flags. A started job is planned and executed; its status
    /// comes from its last history record and its periods.
    /// </summary>
    public class PMS_Job : PMS_EntityObeyTemplate<pms_Job>, PMS_IRequiredAcceptByCompanyInFact, PMS_IManagedByModifyProposeItems, PMS_ICouldHaveOldCopy
    {
        internal static string EntitySetName { get { return "pms_Jobs"; } }
        internal static string EntityName { get { return "pms_Job"; } }

        /// <summary>
        /// Caches of wrappers built from loaded references. The IdTJob, IdJobType,
        /// IdResponsibleRank and IdResponsible setters clear the matching cache, so a stale wrapper
        /// is not returned after the id changes.
        /// </summary>
        private PMS_TJob _TJob;
        private PMS_Object _Object;
        private PMS_JobType _JobType;
        private Rank _ResponsibleRank;
        private Person _Responsible;
        private PMS_JobHistoryRecord _LastHistoryRecord;
        /// <summary>
        /// Null until CalculateStatus or a caller sets it.
        /// </summary>
        private JobStatus? _Status;

        #region Свойства записи

        /// <summary>
        /// IdObject's setter leaves a cached Object in place.
        /// </summary>
        public int IdObject { get { return _entity.IdObject; } set { _entity.IdObject = value; RaisePropertyChanged(() => IdObject); } }
        /// <summary>
        /// Changing the template id also changes IsUseTemplate, so both are notified, and the
        /// cached template is dropped.
        /// </summary>
        public int? IdTJob { get { return _entity.IdTJob; } set { _entity.IdTJob = value; _TJob = null; RaisePropertyChanged(() => IdTJob); RaisePropertyChanged(() => IsUseTemplate); } }
        public override int? IdShip { get { return _entity.IdShip; } set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); } }

        public string Description
        {
            // The template value wins only while IdTJob is set and the template is loaded. If
            // IdTJob is set but TJob was not loaded, the job's own column is returned instead.
            get { return IsUseTemplate && TJob != null ? TJob.Description : _entity.Description; }
            // The setter always writes the job's own column, so while a loaded template is used
            // the getter keeps returning the template value. The same holds for every
            // template-aware property below.
            set { _entity.Description = value; RaisePropertyChanged(() => Description); }
        }

        public string InstructionRef
        {
            get { return IsUseTemplate && TJob != null ? TJob.InstructionRef : _entity.InstructionRef; }
            set { _entity.InstructionRef = value; RaisePropertyChanged(() => InstructionRef); }
        }

        public string Instruction
        {
            get { return IsUseTemplate && TJob != null ? TJob.Instruction : _entity.Instruction; }
            set { _entity.Instruction = value; RaisePropertyChanged(() => Instruction); }
        }

        public string AdditionalInfo
        {
            get { return IsUseTemplate && TJob != null ? TJob.AdditionalInfo : _entity.AdditionalInfo; }
            set { _entity.AdditionalInfo = value; RaisePropertyChanged(() => AdditionalInfo); }
        }

        /// <summary>Примечание судна (своё у каждой работы)</summary>
        public string Note { get { return _entity.Note; } set { _entity.Note = value; RaisePropertyChanged(() => Note); } }

        /// <summary>
        /// Template-aware like Description: the template's rank id while a loaded template is used,
        /// else the job's own.
        /// </summary>
        public int? IdResponsibleRank
        {
            get { return IsUseTemplate && TJob != null ? TJob.IdResponsibleRank : _entity.IdResponsibleRank; }
            // Writes only the own column and clears the cached ResponsibleRank so it is rebuilt
            // from the row.
            set { _entity.IdResponsibleRank = value; _ResponsibleRank = null; RaisePropertyChanged(() => IdResponsibleRank); }
        }

        public int? NormPerformance
        {
            get { return IsUseTemplate && TJob != null ? TJob.NormPerformance : _entity.NormPerformance; }
            set { _entity.NormPerformance = value; RaisePropertyChanged(() => NormPerformance); }
        }

        public int? IdJobType
        {
            get { return IsUseTemplate && TJob != null ? TJob.IdJobType : _entity.IdJobType; }
            // Clears the cached JobType along with the own column.
            set { _entity.IdJobType = value; _JobType = null; RaisePropertyChanged(() => IdJobType); }
        }

        public bool? IsOneTime
        {
            get { return IsUseTemplate && TJob != null ? TJob.IsOneTime : _entity.IsOneTime; }
            set { _entity.IsOneTime = value; RaisePropertyChanged(() => IsOneTime); }
        }

        public bool? IsSupervised
        {
            get { return IsUseTemplate && TJob != null ? TJob.IsSupervised : _entity.IsSupervised; }
            set { _entity.IsSupervised = value; RaisePropertyChanged(() => IsSupervised); }
        }

        public bool? IsInMonitoring
        {
            get { return IsUseTemplate && TJob != null ? TJob.IsInMonitoring : _entity.IsInMonitoring; }
            set { _entity.IsInMonitoring = value; RaisePropertyChanged(() => IsInMonitoring); }
        }

        public string ShortNameForMonitoring
        {
            get { return IsUseTemplate && TJob != null ? TJob.ShortNameForMonitoring : _entity.ShortNameForMonitoring; }
            set { _entity.ShortNameForMonitoring = value; RaisePropertyChanged(() => ShortNameForMonitoring); }
        }

        /// <summary>Ответственный член экипажа</summary>
        public int? IdResponsible { get { return _entity.IdResponsible; } set { _entity.IdResponsible = value; _Responsible = null; RaisePropertyChanged(() => IdResponsible); } }

        /// <summary>Работа запущена (планируется и выполняется)</summary>
        public bool IsStarted { get { return _entity.IsStarted; } set { _entity.IsStarted = value; RaisePropertyChanged(() => IsStarted); } }

        #endregion

        #region Ссылки

        /// <summary>
        /// Using a template means only that IdTJob has a value, whether or not the template itself
        /// was loaded.
        /// </summary>
        public override bool IsUseTemplate { get { return IdTJob.HasValue; } }
        public override PMS_TEntity TEntity { get { return TJob; } }

        public PMS_TJob TJob
        {
            get
            {
                // Built only from a reference loaded with the row; reading TJob never queries the
                // database.
                if (_TJob == null && IdTJob.HasValue && _entity.pms_TJobReference.IsLoaded && _entity.pms_TJob != null)
                    _TJob = new PMS_TJob(_entity.pms_TJob);
                return _TJob;
            }
            // A saved template job's id is written straight to the row, bypassing IdTJob, whose
            // setter would clear the cache just set. An unsaved template (Id 0) is cached without
            // changing the id.
            set { _TJob = value; if (value != null && value.Id != 0) _entity.IdTJob = value.Id; RaisePropertyChanged(() => TJob); }
        }

        public PMS_Object Object
        {
            get
            {
                // Like TJob, built only from a preloaded reference.
                if (_Object == null && _entity.pms_ObjectReference.IsLoaded && _entity.pms_Object != null)
                    _Object = new PMS_Object(_entity.pms_Object);
                return _Object;
            }
            // An unsaved object (Id 0) is cached without changing IdObject.
            set { _Object = value; if (value != null && value.Id != 0) IdObject = value.Id; RaisePropertyChanged(() => Object); }
        }

        /// <summary>Собственный тип работы (у работы по шаблону - тип шаблона в TJob.JobType)</summary>
        public PMS_JobType JobType
        {
            get
            {
                // Reads the row's own IdJobType column, not the template-aware property, so a job
                // using a template gets its own type here.
                if (_JobType == null && _entity.IdJobType.HasValue && _entity.pms_JobTypeReference.IsLoaded && _entity.pms_JobType != null)
                    _JobType = new PMS_JobType(_entity.pms_JobType);
                return _JobType;
            }
            // Setting null also clears the own type id in the row.
            set { _JobType = value; _entity.IdJobType = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => JobType); }
        }

        /// <summary>Собственная должность ответственного (у работы по шаблону - в TJob.ResponsibleRank)</summary>
        public Rank ResponsibleRank
        {
            get
            {
                // Checks the row's own rank id, not the template-aware IdResponsibleRank.
                if (_ResponsibleRank == null && _entity.IdResponsibleRank.HasValue && _entity.C_RankReference.IsLoaded && _entity.C_Rank != null)
                    _ResponsibleRank = new Rank(_entity.C_Rank);
                return _ResponsibleRank;
            }
            set { _ResponsibleRank = value; _entity.IdResponsibleRank = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => ResponsibleRank); }
        }

        /// <summary>Действующая должность ответственного: шаблона у работы по шаблону, иначе своя</summary>
        public Rank ActualResponsibleRank { get { return IsUseTemplate && TJob != null ? TJob.ResponsibleRank : ResponsibleRank; } }

        /// <summary>Работа замены (по действующему типу работы)</summary>
        public bool IsReplacement
        {
            get
            {
                // The template's type is used while a loaded template is in use; otherwise the
                // job's own type. A job with no type at all is not a replacement.
                PMS_JobType type = IsUseTemplate && TJob != null ? TJob.JobType : JobType;
                return type != null && type.IsReplacement;
            }
        }

        public Person Responsible
        {
            get
            {
                // The responsible person is always the job's own, with no template fallback.
                if (_Responsible == null && IdResponsible.HasValue && _entity.C_PersonReference.IsLoaded && _entity.C_Person != null)
                    _Responsible = new Person(_entity.C_Person);
                return _Responsible;
            }
            set { _Responsible = value; _entity.IdResponsible = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => Responsible); }
        }

        /// <summary>
        /// The lists are filled by loaders such as LoadStatusInfo and LoadRequiredSpare. Null means
        /// not loaded: CalculateStatus then gives None, and the add methods skip that part.
        /// </summary>
        public List<PMS_JobPeriod> Periods { get; set; }
        public List<PMS_Job_Spare> Spares { get; set; }
        public List<PMS_Job_File> Files { get; set; }

        #endregion

        #region Состояние выполнения

        /// <summary>Последняя запись журнала работы (загружается или задается)</summary>
        public PMS_JobHistoryRecord LastHistoryRecord
        {
            // Not loaded by the getter; LoadStatusInfo or a caller must set it.
            get { return _LastHistoryRecord; }
            set { _LastHistoryRecord = value; RaisePropertyChanged(() => LastHistoryRecord); }
        }

        /// <summary>Статус работы, рассчитанный CalculateStatus; null - не рассчитан</summary>
        public JobStatus? Status { get { return _Status; } set { _Status = value; RaisePropertyChanged(() => Status); } }

        /// <summary>Первый актуальный пункт плана (после DefineActualPlan)</summary>
        public PMS_JobPlan ActualPlan { get; private set; }

        /// <summary>Есть ли актуальный пункт плана; null - не определялось (DefineActualPlan)</summary>
        public bool? IsPlanExisted { get; private set; }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Job; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        #endregion

        #region Конструкторы

        public PMS_Job() : base(EntitySetName) { }
        public PMS_Job(int id) : base(EntitySetName, id) { }
        internal PMS_Job(pms_Job entity) : base(EntitySetName, entity) { }
        internal PMS_Job(pms_Job entity, MainContext context) : base(EntitySetName, entity, context) { }
        /// <summary>Для наследников слоя UI: entity - строка pms_Job, полученная выборками get...</summary>
        protected PMS_Job(object entity) : this((pms_Job)entity) { }

        /// <summary>Та же работа (строка, загруженные ссылки и списки), для наследников слоя UI</summary>
        protected PMS_Job(PMS_Job job) : base(EntitySetName, job._entity, job._currentContext)
        {
            _TJob = job._TJob;
            _Object = job._Object;
            _LastHistoryRecord = job._LastHistoryRecord;
            _Status = job._Status;
            ChangeInfo = job.ChangeInfo;
            Periods = job.Periods;
            Spares = job.Spares;
            Files = job.Files;
            OldCopy = job.OldCopy;
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // FullInfo includes the template with its type and rank, so the template-aware getters
            // and IsReplacement work after loading by id.
            _entity = FullInfo(_context).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_Job() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The imitator carries IdObject and IsStarted on top of what the base copies;
            // changeStartedInTransact sets IsStarted on it and saves it.
            PMS_Job imitator = (PMS_Job)base.CreateSelfImitator();
            imitator.IdObject = IdObject;
            imitator.IsStarted = IsStarted;
            return imitator;
        }

        internal static ObjectQuery<pms_Job> FullInfo(MainContext context)
        {
            // Include paths: change info, template with its type and rank, own type, own rank,
            // responsible person and object. These are the references the lazy getters above look
            // for.
            return context.pms_Jobs.Include(ChangeInfoRecord.EntityName)
                .Include(string.Format("{0}.{1}", PMS_TJob.EntityName, PMS_JobType.EntityName))
                .Include(string.Format("{0}.{1}", PMS_TJob.EntityName, Rank.EntityName))
                .Include(PMS_JobType.EntityName).Include(Rank.EntityName).Include(Person.EntityName)
                .Include(PMS_Object.EntityName);
        }

        #endregion

        #region Старая копия

        public PMS_IOldCopy GetCurrnetOldCopy()
        {
            return PMS_Job_OldCopy.GetOldCopy(this);
        }

        #endregion

        #region Загрузка

        /// <summary>Потребные запасные части работы (confirmed only), with their store items when asked</summary>
        public void LoadRequiredSpare(bool withStoreItem)
        {
            // Two loaders: by job id with store items, or by the job itself without them.
            Spares = withStoreItem ? PMS_Job_Spare.GetWithComfirmStatesForJobWithStoreItem(Id) : PMS_Job_Spare.GetAllForJob(this, true, false, true);
            RaisePropertyChanged(() => Spares);
        }

        /// <summary>Находит первый актуальный пункт плана работы</summary>
        public void DefineActualPlan()
        {
            // A job not yet saved (Id 0) gets no plan and IsPlanExisted false without a query;
            // both properties are notified either way.
            ActualPlan = Id != 0 ? PMS_JobPlan.GetFirstActualForJob(Id, false, false, null) : null;
            IsPlanExisted = ActualPlan != null;
            RaisePropertyChanged(() => ActualPlan);
            RaisePropertyChanged(() => IsPlanExisted);
        }

        /// <summary>Есть ли у работы записи журнала</summary>
        public bool HasHistory()
        {
            // An unsaved job has no history, and no query is made for it.
            return Id != 0 && PMS_JobHistoryRecord.HasForJob(Id);
        }

        #endregion

        #region Статус

        /// <summary>
        /// Status of one period at checkDate: Overdue once the due date (or reading) is reached,
        /// Notification from the notification date (or reading) on, else None.
        /// </summary>
        public static JobStatus StatusOfPeriod(DateTime checkDate, DateTime? dueDate, DateTime? notificationDate, decimal? currentValue, decimal? dueValue, decimal? notificationValue)
        {
            // Checks run in this order: due date, due reading, notification date, notification
            // reading. The first hit decides, so Overdue beats Notification, and dates compare by
            // day only. Example: due 10 May and notify 1 May give Notification when checked on 5
            // May and Overdue when checked on 10 May.
            if (dueDate.HasValue && checkDate.Date >= dueDate.Value.Date) return JobStatus.Overdue;
            // Reading checks need both the current value and the limit; a null in either skips
            // that check.
            if (currentValue.HasValue && dueValue.HasValue && currentValue.Value >= dueValue.Value) return JobStatus.Overdue;
            if (notificationDate.HasValue && checkDate.Date >= notificationDate.Value.Date) return JobStatus.Notification;
            if (currentValue.HasValue && notificationValue.HasValue && currentValue.Value >= notificationValue.Value) return JobStatus.Notification;
            return JobStatus.None;
        }

        /// <summary>The more urgent of two statuses (Overdue first, then Notification)</summary>
        static JobStatus mostUrgent(JobStatus a, JobStatus b)
        {
            // Overdue outranks Notification, which outranks None; any other value in either
            // argument, such as Postponed, counts as None here.
            return a == JobStatus.Overdue || b == JobStatus.Overdue ? JobStatus.Overdue
                : (a == JobStatus.Notification || b == JobStatus.Notification ? JobStatus.Notification : JobStatus.None);
        }

        /// <summary>
        /// Рассчитывает статус работы на дату (сегодня, если не задана) по последней записи
        /// журнала (с её значениями периодичностей) и периодичностям (со счетчиками): a stopped
        /// job is Stopped, a postponed one Postponed until the date postponed to has come; otherwise
        /// the most urgent status of its periods, counted from the last record.
        /// </summary>
        public void CalculateStatus(DateTime? checkDate)
        {
            // The time part is dropped, so status is decided per day.
            DateTime date = (checkDate ?? DateTime.Today).Date;
            // Checked before any loaded data, so a stopped job needs neither periods nor history.
            if (!IsStarted) { Status = JobStatus.Stopped; return; }
            PMS_JobHistoryRecord last = LastHistoryRecord;
            // A missing history record, counter values or periods give None rather than an error;
            // LoadStatusInfo supplies them.
            if (last == null || last.HistoryCounterRecords == null || Periods == null) { Status = JobStatus.None; return; }

            JobStatus status = JobStatus.None;
            foreach (PMS_JobHistoryCounterRecord record in last.HistoryCounterRecords)
            {
                // The record type is the same on every pass. For a postponed record, each value is
                // judged only by its date postponed to, and periods are not consulted.
                if (last.RecordType == JobHistRecordType.Postponed)
                {
                    // One value still within its postponed date makes the whole job Postponed at
                    // once. Example: postponed to 20 June gives Postponed when checked on 20 June
                    // and Overdue when checked on 21 June.
                    if (record.DateValue_PostponedTo.HasValue && date <= record.DateValue_PostponedTo.Value.Date) { Status = JobStatus.Postponed; return; }
                    // Once past the date, a value that had a postponed date counts as Overdue; one
                    // without a date counts as None.
                    status = mostUrgent(status, record.DateValue_PostponedTo.HasValue ? JobStatus.Overdue : JobStatus.None);
                    continue;
                }
                // A calendar value matches the first calendar period. A counter value matches the
                // first counter period whose object counter has the same counter type. Values with
                // no match are skipped.
                PMS_JobPeriod period = record.IsCalendarPeriod
                    ? Periods.FirstOrDefault(item => item.IsCalendarPeriod)
                    : Periods.FirstOrDefault(item => !item.IsCalendarPeriod && item.RefObject_Counter != null && item.RefObject_Counter.IdCounterType == record.IdCounterType);
                if (period == null) continue;
                if (record.IsCalendarPeriod && record.DateValue.HasValue)
                {
                    // Due date is the last execution date advanced by the calendar period; the
                    // notification date is the due date moved back by the calendar notification
                    // span.
                    DateTime due = PMS_JobHistoryCounterRecord.CalculateNextDate(record.DateValue.Value, period.CalendarPeriod);
                    DateTime notify = DateSpan.SubtractFrom(period.CalendarNotification, due);
                    status = mostUrgent(status, StatusOfPeriod(date, due, notify, null, null, null));
                }
                else if (!record.IsCalendarPeriod && record.CounterValue.HasValue && period.Period.HasValue
                    && period.RefObject_Counter != null && period.RefObject_Counter.Counter != null)
                {
                    // Due reading is the reading at last execution plus the period; the
                    // notification reading is due minus the notification, or minus 0 when unset.
                    // Example: executed at 1200 with period 500 and notification 50 gives due 1700
                    // and notify 1650; a current reading of 1660 gives Notification, and 1700
                    // gives Overdue.
                    decimal due = record.CounterValue.Value + period.Period.Value;
                    decimal notify = due - (period.Notification ?? 0);
                    status = mostUrgent(status, StatusOfPeriod(date, null, null, period.RefObject_Counter.Counter.Value, due, notify));
                }
            }
            // The most urgent status over all values; None when every value was skipped.
            Status = status;
        }

        /// <summary>
        /// Число просроченных и отсроченных запущенных работ судна на дату в разделах пользователя.
        /// </summary>
        public static void CalculateJobStatusStatistics(int? shipId, DateTime checkdate, int idUser, out int countOverdueJobStatus, out int countPosponedJobStatus)
        {
            // The user's partitions are read in a short context of their own before the job query
            // opens another.
            List<int> partitions;
            using (MainContext context = CreateCurrentContext())
                partitions = context.pms_User_Partitions.Where(item => item.IdUser == idUser).Select(item => item.IdPartition).ToList();
            countOverdueJobStatus = 0;
            countPosponedJobStatus = 0;
            // Only started jobs are taken, in objects without a partition or in the user's
            // partitions, across all types and ranks; each job is then handled in turn.
            foreach (PMS_Job job in getAllStatusForShipForAvaiblePartitions(shipId, partitions, true, true, false).Cast<pms_Job>().Select(item => new PMS_Job(item)))
            {
                // Each job loads its own periods, counters and last record before its status is
                // computed for checkdate.
                job.LoadStatusInfo();
                job.CalculateStatus(checkdate);
                // Only Overdue and Postponed are counted; Notification, None and Stopped jobs add
                // nothing.
                if (job.Status == JobStatus.Overdue) countOverdueJobStatus++;
                else if (job.Status == JobStatus.Postponed) countPosponedJobStatus++;
            }
        }

        /// <summary>Периодичности (со счетчиками) и последняя запись журнала (со значениями), для расчета статуса</summary>
        internal void LoadStatusInfo()
        {
            // Each counter found on a period gets its last log record loaded before status is
            // computed.
            Periods = PMS_JobPeriod.GetForJob(this, true, true, false, null);
            foreach (PMS_JobPeriod period in Periods)
                if (period.RefObject_Counter != null && period.RefObject_Counter.Counter != null)
                    period.RefObject_Counter.Counter.LoadLastLogRecord();
            // Only Executed, Postponed and Restart records can be the last record. A stopped job
            // never reaches the record in CalculateStatus, because IsStarted is checked first.
            object last = PMS_JobHistoryRecord.getLastHistRecordForJobByTypes(Id,
                new List<JobHistRecordType> { JobHistRecordType.Executed, JobHistRecordType.Postponed, JobHistRecordType.Restart }, true);
            LastHistoryRecord = last != null ? new PMS_JobHistoryRecord((pms_JobHistoryRecord)last) : null;
            // Fills HistoryCounterRecords, which CalculateStatus reads; with no record the status
            // is None.
            if (LastHistoryRecord != null) LastHistoryRecord.DefineHistoryCounterRecordsProperty();
        }

        #endregion

        #region Выполнение, отсрочка, перезапуск, остановка

        /// <summary>
        /// Выполняет работу: the plan (a new one is added) gets the Executed result and loses its
        /// store reserves; the record is added with its period values; its store consumptions are
        /// made, those the store can not give are left out and reported through
        /// impossibilitySpareConsumption; the requisition item, if any, is tied to the plan. One
        /// transaction; true when all was done.
        /// </summary>
        public static bool Execute(PMS_JobHistoryRecord record, PMS_JobPlan plan, out bool impossibilitySpareConsumption, PMS_JobOrderItem jobOrderItem)
        {
            // Set inside the transaction lambda and read once it returns.
            bool impossible = false;
            ExecuteInTransaction(list =>
            {
                // The plan takes Executed and the job order item before it is added or saved, so
                // both are written with it.
                plan.Result = JobPlanResult.Executed;
                if (jobOrderItem != null) plan.IdJobOrderItem = jobOrderItem.Id;
                // A new plan (Id 0) is simply added. An existing one is attached if needed, has
                // its change info updated, is saved, and then loses its store reserves.
                if (plan.Id == 0) plan.AddInTransact(ref list);
                else
                {
                    if (plan.GetContext() == null) plan.AttachEntityToNewContext();
                    ChangingEntityManager.UpdateChangeInfo(plan.ChangeInfo);
                    plan.SaveInTransact(ref list);
                    list.Add(new UsedContext(plan.GetContext(), true));
                    plan.DeleteJobPlanReservesInTransact(ref list);
                }
                // The record is tied to the plan's Id, which exists only after the add or save
                // above.
                record.IdJobPlan = plan.Id;
                record.RecordType = JobHistRecordType.Executed;
                record.AddWithContentInTransact(ref list);

                if (record.StoreInventoryRecords != null)
                    foreach (PMS_StoreInventoryRecord consumption in record.StoreInventoryRecords)
                    {
                        // Each store item is loaded by id in its own context, so the quantity
                        // compared is the stored one.
                        PMS_StoreItem storeItem = new PMS_StoreItem(consumption.IdStoreItem);
                        // A consumption larger than the stock is skipped and that context
                        // disposed; the other consumptions still go through. Example: the store
                        // holds 3 and the consumption asks for 5, so it is skipped and Execute
                        // returns false.
                        if (storeItem.Number < consumption.Number) { impossible = true; storeItem.DisposeContext(); continue; }
                        consumption.IdJobHistoryRecord = record.Id;
                        // Consumptions lacking change info get it as new entities before the store
                        // item records them.
                        if (consumption.ChangeInfo == null) ChangingEntityManager.SetChangeInfoForNewEntity(consumption);
                        storeItem.DoConsumptionInTransact(consumption.Number, consumption, ref list);
                        list.Add(new UsedContext(storeItem.GetContext(), true));
                    }
            });
            // False means at least one consumption was skipped, while the other steps were still
            // done in the transaction.
            impossibilitySpareConsumption = impossible;
            return !impossible;
        }

        static void deletePlansInTransact(List<PMS_JobPlan> plans, ref List<UsedContext> listUsedContext)
        {
            // Null or empty lists cause no call.
            if (plans != null && plans.Count > 0)
                PMS_JobPlan.DeleteNotExtportedPlanListInTransact(plans, ref listUsedContext);
        }

        /// <summary>
        /// Отсрочка: the record is added; the given plans are removed, the plans dated before the
        /// date postponed to become not executed, and a new plan for that date is added if given.
        /// </summary>
        public static void Pospone(PMS_JobHistoryRecord record, PMS_JobPlan newPlan, List<PMS_JobPlan> plansForDeleting, List<PMS_JobPlan> alreadyExecutedPlanList, DateTime postponeTo)
        {
            ExecuteInTransaction(list =>
            {
                // Only calendar values without a postponed date of their own get postponeTo;
                // counter values and values already carrying a date keep theirs.
                record.RecordType = JobHistRecordType.Postponed;
                if (record.HistoryCounterRecords != null)
                    foreach (PMS_JobHistoryCounterRecord counterRecord in record.HistoryCounterRecords.Where(item => item.IsCalendarPeriod && !item.DateValue_PostponedTo.HasValue))
                        counterRecord.DateValue_PostponedTo = postponeTo;
                // The record is added before any plan changes, all in the same transaction.
                record.AddWithContentInTransact(ref list);
                deletePlansInTransact(plansForDeleting, ref list);
                // Every plan in this list is marked NotExecuted and saved, attached to a new
                // context first if it has none.
                if (alreadyExecutedPlanList != null)
                    foreach (PMS_JobPlan plan in alreadyExecutedPlanList)
                    {
                        if (plan.GetContext() == null) plan.AttachEntityToNewContext();
                        plan.Result = JobPlanResult.NotExecuted;
                        ChangingEntityManager.UpdateChangeInfo(plan.ChangeInfo);
                        plan.SaveInTransact(ref list);
                        list.Add(new UsedContext(plan.GetContext(), true));
                    }
                // The new plan for the postponed date is added last, after old plans were removed.
                if (newPlan != null) newPlan.AddInTransact(ref list);
            });
        }

        static void changeStartedInTransact(PMS_Job job, bool isStarted, ref List<UsedContext> listUsedContext)
        {
            // IsStarted is written through an imitator in a fresh context, so the job wrapper's
            // own row is not modified here. The job's change info is then updated and saved in the
            // same list.
            PMS_Job imitator = (PMS_Job)job.CreateSelfImitator();
            imitator.AttachEntityToNewContext();
            imitator.IsStarted = isStarted;
            imitator.SaveInTransact(ref listUsedContext);
            listUsedContext.Add(new UsedContext(imitator.GetContext(), true));
            ChangingEntityManager.UpdateAndSaveChangeInfoInTransact(job, ref listUsedContext);
        }

        /// <summary>Перезапуск: the record is added, the given plans removed and the job is started</summary>
        public static void Restart(PMS_Job job, PMS_JobHistoryRecord record, List<PMS_JobPlan> plansForDeleting)
        {
            ExecuteInTransaction(list =>
            {
                record.RecordType = JobHistRecordType.Restart;
                record.AddWithContentInTransact(ref list);
                deletePlansInTransact(plansForDeleting, ref list);
                changeStartedInTransact(job, true, ref list);
            });
            // The in-memory flag is set only after the transaction call returns, so if that call
            // throws the flag keeps its old value.
            job.IsStarted = true;
        }

        /// <summary>Остановка: the record is added, the given plans removed and the job is stopped</summary>
        public static void Stop(PMS_Job job, PMS_JobHistoryRecord record, List<PMS_JobPlan> plansForDeleting)
        {
            ExecuteInTransaction(list =>
            {
                record.RecordType = JobHistRecordType.Stopped;
                record.AddWithContentInTransact(ref list);
                deletePlansInTransact(plansForDeleting, ref list);
                changeStartedInTransact(job, false, ref list);
            });
            // As in Restart, the wrapper's flag follows only after the transaction call.
            job.IsStarted = false;
        }

        #endregion

        #region Добавление и сохранение

        /// <summary>Работа добавляется с периодичностями, запасными частями и файлами</summary>
        internal void AddWithContentInTransact(ref List<UsedContext> listUsedContext)
        {
            // The job is added first so its Id exists; each period, spare and file is then given
            // that Id as owner before it is added.
            AddInTransact(ref listUsedContext);
            if (Periods != null)
                foreach (PMS_JobPeriod period in Periods)
                {
                    period.IdJob = Id;
                    period.AddInTransact(ref listUsedContext);
                }
            if (Spares != null)
                foreach (PMS_Job_Spare spare in Spares)
                {
                    spare.IdSpareOwner = Id;
                    spare.AddWithExistedSpareFromLibInTransact(ref listUsedContext);
                }
            if (Files != null)
                foreach (PMS_Job_File file in Files)
                {
                    file.IdFileOwner = Id;
                    file.AddWithExistedFileFromLibInTransact(ref listUsedContext);
                }
        }

        /// <summary>Добавляет работу с её периодичностями, запасными частями и файлами</summary>
        public void Add()
        {
            // The whole job with its lists goes through one transaction call.
            ExecuteInTransaction(list => AddWithContentInTransact(ref list));
        }

        /// <summary>Добавляет копии работ (each with its content) в одной транзакции</summary>
        public static void AddCopies(List<PMS_Job> jobs)
        {
            // All copies share one ExecuteInTransaction call and its list of used contexts.
            ExecuteInTransaction(list =>
            {
                foreach (PMS_Job job in jobs)
                    job.AddWithContentInTransact(ref list);
            });
        }

        /// <summary>
        /// Saves the job, adds and deletes its periods, in one transaction; true when anything was
        /// written.
        /// </summary>
        public bool Save(List<PMS_JobPeriod> periodsForAdding, List<PMS_JobPeriod> periodsForDeleting)
        {
            // Deletes run before the job is saved and adds after it. Each delete or add sets
            // wasSaved, and the job save adds its own result.
            bool wasSaved = false;
            ExecuteInTransaction(list =>
            {
                if (periodsForDeleting != null)
                    foreach (PMS_JobPeriod period in periodsForDeleting)
                    {
                        // Each period is deleted through an imitator.
                        period.DeleteWithImitatorInTransact(ref list);
                        wasSaved = true;
                    }
                // The |= keeps a true left by the deletes even when the job row itself had nothing
                // to save.
                wasSaved |= SaveInTransact(ref list);
                if (periodsForAdding != null)
                    foreach (PMS_JobPeriod period in periodsForAdding)
                    {
                        // New periods get the job's Id before being added.
                        period.IdJob = Id;
                        period.AddInTransact(ref list);
                        wasSaved = true;
                    }
            });
            return wasSaved;
        }

        #endregion

        #region Шаблоны

        /// <summary>
        /// Новая работа объекта по шаблонной работе: its periods are made by the template periods
        /// (counter periods on the object's counters of the type, a new mock-up counter where the
        /// object has none), its spares and files by the template links.
        /// </summary>
        internal static void CreateAndAddJobByTJobForObjectInTransact(PMS_TJob tJob, PMS_Object pmsObject, SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // The job takes the object's id and ship and the template's id. Its change info is set
            // before it is added, so its Id is known for the periods below.
            PMS_Job job = new PMS_Job { IdObject = pmsObject.Id, IdShip = pmsObject.IdShip, IdTJob = tJob.Id };
            // Caching the template lets the template-aware getters work on this new job at once.
            job.TJob = tJob;
            setChangeInfoForEntity(job);
            job.AddInTransact(ref listUsedContext);

            // Template periods and object counters are loaded only when the passed objects lack
            // them, so a caller handling many objects or jobs can preload them once.
            if (tJob.Periods == null) tJob.Periods = PMS_TJobPeriod.GetAllForTJob(tJob);
            if (pmsObject.ObjectCounters == null) pmsObject.ObjectCounters = PMS_Object_Counter.GetForObject(pmsObject);
            foreach (PMS_TJobPeriod tPeriod in tJob.Periods)
            {
                PMS_JobPeriod period = new PMS_JobPeriod { IdJob = job.Id, IdTJobPeriod = tPeriod.Id };
                if (!tPeriod.IsCalendarPeriod)
                {
                    // A counter period is tied to the object's counter of the same type. When the
                    // object has none, a new counter is added and put into ObjectCounters, so a
                    // later period of that type reuses it. Example: two template periods on one
                    // counter type create at most one counter.
                    PMS_Object_Counter objCounter = pmsObject.ObjectCounters.FirstOrDefault(item => item.IdCounterType == tPeriod.IdCounterType);
                    if (objCounter == null)
                    {
                        objCounter = new PMS_Object_Counter { IdObject = pmsObject.Id, IdCounterType = tPeriod.IdCounterType.Value };
                        setChangeInfoForEntity(objCounter);
                        objCounter.AddInTransact(ref listUsedContext);
                        pmsObject.ObjectCounters.Add(objCounter);
                    }
                    period.RefObject_Counter = objCounter;
                }
                // Every period, calendar or counter, gets change info and is added in the same
                // transaction.
                setChangeInfoForEntity(period);
                period.AddInTransact(ref listUsedContext);
            }

            // Spares and files follow the same load-if-missing rule; each template link yields one
            // catalogue link for this job.
            if (tJob.Spares == null) tJob.Spares = PMS_TJob_Spare.GetAllForTJob(tJob, false).ToList();
            foreach (PMS_TJob_Spare tSpare in tJob.Spares)
                PMS_Entity_Spare.CreateAndAddRefSpareForOwnerByTRefSpareInTransact(tSpare, job, setChangeInfoForEntity, ref listUsedContext);

            if (tJob.Files == null) tJob.Files = PMS_TJob_File.GetAllForTJob(tJob, false).Cast<PMS_TJob_File>().ToList();
            foreach (PMS_TJob_File tFile in tJob.Files)
                PMS_Entity_File.CreateAndAddRefFileForOwnerByTRefFileInTransact(tFile, job, setChangeInfoForEntity, ref listUsedContext);
        }

        /// <summary>
        /// Шаблонная работа объекта шаблона по этой работе: the template job takes the job's
        /// values, periods (counter periods by counter type), spares and files, and the job (saved
        /// by the caller in its context) uses it from then on.
        /// </summary>
        internal PMS_TJob CreateTJobForTObjlBaseOnCurrentJobInTransact(PMS_TObject tObj, UpdateChangeInfoForEntity updateChangeInfoForEntity, SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // The template job copies the job's effective values; for a job already using a
            // template these are the template's own values.
            PMS_TJob tJob = new PMS_TJob
            {
                IdTObject = tObj.Id,
                Description = Description,
                InstructionRef = InstructionRef,
                Instruction = Instruction,
                AdditionalInfo = AdditionalInfo,
                IdResponsibleRank = IdResponsibleRank,
                NormPerformance = NormPerformance,
                IdJobType = IdJobType,
                IsOneTime = IsOneTime,
                IsSupervised = IsSupervised,
                IsInMonitoring = IsInMonitoring,
                ShortNameForMonitoring = ShortNameForMonitoring,
            };
            setChangeInfoForEntity(tJob);
            // Added first so its Id exists for the template periods and links below.
            tJob.AddInTransact(ref listUsedContext);

            // Periods, spares and files each load into a context of their own. A context holding
            // rows is saved and added to the list; an empty one is disposed.
            MainContext periodContext = CreateCurrentContext();
            List<PMS_JobPeriod> periods = PMS_JobPeriod.GetForJob(this, false, true, true, periodContext);
            foreach (PMS_JobPeriod period in periods)
            {
                PMS_TJobPeriod tPeriod = new PMS_TJobPeriod
                {
                    IdTJob = tJob.Id,
                    IdCounterType = period.IsCalendarPeriod || period.RefObject_Counter == null ? (int?)null : period.RefObject_Counter.IdCounterType,
                    Period = period.Period,
                    Notification = period.Notification,
                };
                // The calendar period and notification are copied as years, months and days.
                tPeriod.CalendarPeriod.SetDateValues(period.CalendarPeriod.Value_inYears, period.CalendarPeriod.Value_inMonths, period.CalendarPeriod.Value_inDays);
                tPeriod.CalendarNotification.SetDateValues(period.CalendarNotification.Value_inYears, period.CalendarNotification.Value_inMonths, period.CalendarNotification.Value_inDays);
                setChangeInfoForEntity(tPeriod);
                tPeriod.AddInTransact(ref listUsedContext);
                // The job period now points at the new template period. The change sits in
                // periodContext and is saved below, after the loop.
                period.IdTJobPeriod = tPeriod.Id;
                updateChangeInfoForEntity(period, true);
            }
            if (periods.Count > 0)
            {
                periodContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(periodContext, true));
            }
            else periodContext.Dispose();

            MainContext spareContext = CreateCurrentContext();
            List<PMS_Job_Spare> spares = PMS_Job_Spare.GetAllForJob(this, true, true, true, spareContext);
            // Each spare link creates a template spare link for the new template job; changes to
            // the spare rows are saved with spareContext below.
            foreach (PMS_Job_Spare spare in spares)
                spare.CreateTRefSpareForTOwnerBaseOnCurrentRefInTransact(tJob, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext);
            if (spares.Count > 0)
            {
                spareContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(spareContext, true));
            }
            else spareContext.Dispose();

            MainContext fileContext = CreateCurrentContext();
            List<PMS_Job_File> files = PMS_Job_File.GetAllForJob(this, true, true, fileContext);
            // File links do the same through fileContext.
            foreach (PMS_Job_File file in files)
                file.CreateTRefFileForTOwnerBaseOnCurrentRefInTransact(tJob, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext);
            if (files.Count > 0)
            {
                fileContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(fileContext, true));
            }
            else fileContext.Dispose();

            // IdTJob is set before TJob because the IdTJob setter clears the cached template. The
            // own columns are then cleared, since the getters now read the template.
            IdTJob = tJob.Id;
            TJob = tJob;
            Description = null; InstructionRef = null; Instruction = null; AdditionalInfo = null;
            IdResponsibleRank = null; NormPerformance = null; IdJobType = null; IsOneTime = null; IsSupervised = null;
            IsInMonitoring = null; ShortNameForMonitoring = null;
            // Only change info is updated here; the caller saves the job row in its context.
            updateChangeInfoForEntity(this, true);
            return tJob;
        }

        /// <summary>Включает работу в шаблон объекта шаблона tObjOwner (the job then uses the new template job)</summary>
        public void IncludeToTemplate(PMS_TObject tObjOwner, UpdateChangeInfoForEntity updateChangeInfoForEntity, SetChangeInfoForEntity setChangeInfoForEntity)
        {
            ExecuteInTransaction(list =>
            {
                // The job is attached first so the changes made during template creation land in
                // its context and are saved by SaveInTransact afterwards.
                if (GetContext() == null) AttachEntityToNewContext();
                CreateTJobForTObjlBaseOnCurrentJobInTransact(tObjOwner, updateChangeInfoForEntity, setChangeInfoForEntity, ref list);
                SaveInTransact(ref list);
            });
        }

        /// <summary>
        /// Работы освобождаются от шаблона: they keep the template's values as their own; with
        /// withContent their periods, spares and files made by the template do the same.
        /// </summary>
        internal static void FreeJobsFromTemplInTransact(List<PMS_Job> jobs, bool withContent, UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            foreach (PMS_Job job in jobs)
            {
                // Attached to a new context when it has none, so the row changes below can be
                // saved.
                if (job.GetContext() == null) job.AttachEntityToNewContext();
                // Uses the cached template or loads it by id. With no template id nothing is
                // copied, but IdTJob is still cleared below.
                PMS_TJob tJob = job.TJob ?? (job.IdTJob.HasValue ? new PMS_TJob(job.IdTJob.Value) : null);
                if (tJob != null)
                {
                    // Written to the row directly, so no change notifications are raised for these
                    // fields.
                    job._entity.Description = tJob.Description;
                    job._entity.InstructionRef = tJob.InstructionRef;
                    job._entity.Instruction = tJob.Instruction;
                    job._entity.AdditionalInfo = tJob.AdditionalInfo;
                    job._entity.IdResponsibleRank = tJob.IdResponsibleRank;
                    job._entity.NormPerformance = tJob.NormPerformance;
                    job._entity.IdJobType = tJob.IdJobType;
                    job._entity.IsOneTime = tJob.IsOneTime;
                    job._entity.IsSupervised = tJob.IsSupervised;
                    job._entity.IsInMonitoring = tJob.IsInMonitoring;
                    job._entity.ShortNameForMonitoring = tJob.ShortNameForMonitoring;
                }
                if (withContent)
                {
                    // Only periods made by a template period are freed. Each copies the template's
                    // period, notification and calendar values as its own and drops IdTJobPeriod.
                    foreach (PMS_JobPeriod period in PMS_JobPeriod.GetForJob(job, true, false, true, null).Where(item => item.IsUseTemplate))
                    {
                        // Attached to a new context of its own, since GetForJob was called without
                        // one.
                        period.AttachEntityToNewContext();
                        PMS_TJobPeriod tPeriod = period.TJobPeriod;
                        if (tPeriod != null)
                        {
                            period.PeriodBySelf = tPeriod.Period;
                            period.NotificationBySelf = tPeriod.Notification;
                            period.CalendarPeriodBySelf.SetDateValues(tPeriod.Period_year, tPeriod.Period_month, tPeriod.Period_day);
                            period.CalendarNotificationBySelf.SetDateValues(tPeriod.Notification_year, tPeriod.Notification_month, tPeriod.Notification_day);
                        }
                        // Cleared even when the template period could not be read, so the period
                        // no longer uses a template.
                        period.IdTJobPeriod = null;
                        updateChangeInfoForEntity(period, true);
                        period.SaveInTransact(ref listUsedContext);
                        listUsedContext.Add(new UsedContext(period.GetContext(), true));
                    }
                    // Spare and file links made by template links are freed by their own helpers
                    // in the same list.
                    PMS_Entity_Spare.FreeRefSparesFromTemplInTransact(PMS_Job_Spare.GetOnlyTemplForJob(job).Cast<PMS_Entity_Spare>().ToList(), updateChangeInfoForEntity, ref listUsedContext);
                    PMS_Entity_File.FreeRefFilesFromTemplInTransact(PMS_Job_File.GetOnlyTemplForJob(job).Cast<PMS_Entity_File>().ToList(), updateChangeInfoForEntity, ref listUsedContext);
                }
                // IdTJob is cleared last, after the values were copied, so from then on the job
                // reads its own columns.
                job.IdTJob = null;
                updateChangeInfoForEntity(job, true);
                job.SaveInTransact(ref listUsedContext);
                listUsedContext.Add(new UsedContext(job.GetContext(), true));
            }
        }

        #endregion

        #region Удаление

        /// <summary>
        /// Удаляет работу с её периодичностями, запасными частями, файлами, пунктами плана (и их
        /// резервами), записями журнала и старой копией; store records of its executions stay, no
        /// longer tied to a record.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // History data is removed first, in one context that is saved at once. Store records
            // are untied from the job's history records, then counter values, record files,
            // records, period old copies and job old copies are deleted, children before parents.
            int id = Id;
            MainContext context = CreateCurrentContext();
            // Store inventory records stay and only lose their link to the history record.
            foreach (pms_StoreInventoryRecord inventory in context.pms_StoreInventoryRecords.Where(item => item.pms_JobHistoryRecord.IdJob == id))
                inventory.IdJobHistoryRecord = null;
            foreach (pms_JobHistoryCounterRecord counterRecord in context.pms_JobHistoryCounterRecords.Where(item => item.pms_JobHistoryRecord.IdJob == id).ToList())
                context.DeleteObject(counterRecord);
            foreach (pms_JobHistoryRecord_File file in context.pms_JobHistoryRecord_Files.Where(item => item.pms_JobHistoryRecord.IdJob == id).ToList())
                context.DeleteObject(file);
            foreach (pms_JobHistoryRecord record in context.pms_JobHistoryRecords.Where(item => item.IdJob == id).ToList())
                context.DeleteObject(record);
            foreach (pms_JobPeriod_OldCopy oldCopy in context.pms_JobPeriod_OldCopies.Where(item => item.pms_JobPeriod.IdJob == id).ToList())
                context.DeleteObject(oldCopy);
            foreach (pms_Job_OldCopy oldCopy in context.pms_Job_OldCopies.Where(item => item.IdJob == id).ToList())
                context.DeleteObject(oldCopy);
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));

            // Plans lose their store reserves before they are deleted.
            List<PMS_JobPlan> plans = PMS_JobPlan.GetAllForJob(this);
            foreach (PMS_JobPlan plan in plans)
            {
                plan.DeleteJobPlanReservesInTransact(ref listUsedContext);
                plan.DeleteWithImitatorInTransact(ref listUsedContext);
            }
            // Periods, spares and files follow; the job row itself goes last.
            foreach (PMS_JobPeriod period in PMS_JobPeriod.GetForJob(this, false, false, false, null))
                period.DeleteWithImitatorInTransact(ref listUsedContext);
            PMS_Entity_Spare.DeleteSpareListInTransact(PMS_Job_Spare.GetAllForJob(this, false, false, false).Cast<PMS_Entity_Spare>().ToList(), ref listUsedContext);
            PMS_Entity_File.DeleteFileListInTransact(PMS_Job_File.GetAllForJob(this, false, false).Cast<PMS_Entity_File>().ToList(), ref listUsedContext, true);

            // Attached if needed, so the base delete has a context to work through.
            if (GetContext() == null) AttachEntityToNewContext();
            base.DeleteInTransact(ref listUsedContext);
        }

        internal static void DeleteJobListInTransact(List<PMS_Job> jobs, ref List<UsedContext> listUsedContext)
        {
            // A null list does nothing.
            if (jobs == null) return;
            foreach (PMS_Job job in jobs)
                job.DeleteInTransact(ref listUsedContext);
        }

        /// <summary>Удаляет работу со всем её содержимым и журналом</summary>
        public void Delete()
        {
            // The job and everything tied to it go through one transaction call.
            ExecuteInTransaction(list => DeleteInTransact(ref list));
        }

        #endregion

        #region Выборки

        /// <summary>
        /// Работы судна (все суда, если не задано), прошедшие фильтры: разделы объектов (все
        /// доступные, без раздела или указанный), действующий тип работы и действующая должность
        /// ответственного (все, не заданные или указанные).
        /// </summary>
        internal static IQueryable<pms_Job> Filter(IQueryable<pms_Job> jobs, int? shipId, bool isLoadAllAvaiblePartitions, List<int> avaiblePartitions, PMS_Partition partition,
            bool isLoadAllJobTypes, PMS_JobType jobType, bool isLoadAllResponsibles, Rank responsible)
        {
            // A null shipId means all ships.
            if (shipId.HasValue) jobs = jobs.Where(item => item.IdShip == shipId);
            // The partition filter has three modes. All available: a null list means no
            // restriction, otherwise objects without a partition plus the listed partitions. No
            // partition: only objects without one. Otherwise: the one given partition.
            if (isLoadAllAvaiblePartitions)
            {
                if (avaiblePartitions != null)
                    jobs = jobs.Where(item => item.pms_Object.IdPartition == null || avaiblePartitions.Contains(item.pms_Object.IdPartition.Value));
            }
            else if (partition == null)
                jobs = jobs.Where(item => item.pms_Object.IdPartition == null);
            else
            {
                int idPartition = partition.Id;
                jobs = jobs.Where(item => item.pms_Object.IdPartition == idPartition);
            }
            if (!isLoadAllJobTypes)
            {
                // A null type or rank selects jobs whose effective value is unset. The effective
                // value is the template's column when IdTJob is set and the job's own otherwise.
                // Example: isLoadAllJobTypes false with jobType null returns only jobs without any
                // type.
                int? idType = jobType != null ? (int?)jobType.Id : null;
                jobs = jobs.Where(item => (item.IdTJob == null ? item.IdJobType : item.pms_TJob.IdJobType) == idType);
            }
            if (!isLoadAllResponsibles)
            {
                int? idRank = responsible != null ? (int?)responsible.Id : null;
                jobs = jobs.Where(item => (item.IdTJob == null ? item.IdResponsibleRank : item.pms_TJob.IdResponsibleRank) == idRank);
            }
            return jobs;
        }

        /// <summary>Работы объекта; with inCommonContext they stay in the given (or a new) context</summary>
        public static List<PMS_Job> GetForObject(PMS_Object obj, bool inCommonContext, bool loadTemplate, MainContext context = null)
        {
            // A context the caller passed in is never disposed here. A new one is disposed only
            // when the jobs are not meant to stay in it.
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                int id = obj.Id;
                ObjectQuery<pms_Job> query = ctx.pms_Jobs.Include(ChangeInfoRecord.EntityName);
                if (loadTemplate) query = query.Include(PMS_TJob.EntityName);
                // Each job gets the passed object, so Object needs no load.
                return query.Where(item => item.IdObject == id).ToList()
                    .Select(item => inCommonContext ? new PMS_Job(item, ctx) { Object = obj } : new PMS_Job(item) { Object = obj }).ToList();
            }
            finally
            {
                if (context == null && !inCommonContext) ctx.Dispose();
            }
        }

        /// <summary>Работы объекта, созданные по шаблону (with their template jobs)</summary>
        public static List<PMS_Job> GetOnlyTemplForObject(PMS_Object obj)
        {
            // Filters in memory after loading all the object's jobs with their templates.
            return GetForObject(obj, false, true).Where(item => item.IsUseTemplate).ToList();
        }

        /// <summary>
        /// Работы каталога, созданные по шаблонной работе; with loadObjectWithCounters with their
        /// objects and the objects' counters.
        /// </summary>
        public static List<PMS_Job> GetJobsUsedThisTJob(PMS_TJob tJob, bool loadObjectWithCounters, bool inCommonContext = false)
        {
            // With inCommonContext the context stays open for the returned jobs; otherwise it is
            // disposed once they are built.
            MainContext context = CreateCurrentContext();
            int id = tJob.Id;
            ObjectQuery<pms_Job> query = context.pms_Jobs.Include(ChangeInfoRecord.EntityName);
            if (loadObjectWithCounters) query = query.Include(string.Format("{0}.{1}", PMS_Object.EntityName, PMS_Object_Counter.EntitySetName));
            List<PMS_Job> jobs = new List<PMS_Job>();
            foreach (pms_Job entity in query.Where(item => item.IdTJob == id).ToList())
            {
                PMS_Job job = inCommonContext ? new PMS_Job(entity, context) : new PMS_Job(entity);
                // Each job gets the passed template, so TJob needs no load.
                job.TJob = tJob;
                // Counters are wrapped from the included rows, so ObjectCounters is filled without
                // another query.
                if (loadObjectWithCounters && job.Object != null)
                    job.Object.ObjectCounters = new ObservableCollection<PMS_Object_Counter>(entity.pms_Object.pms_Object_Counters.Select(item => new PMS_Object_Counter(item)));
                jobs.Add(job);
            }
            if (!inCommonContext) context.Dispose();
            return jobs;
        }

        public static bool IsExistJobsUsedThisTJob(PMS_TJob tJob)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = tJob.Id;
                return context.pms_Jobs.Any(item => item.IdTJob == id);
            }
        }

        /// <summary>Используется ли должность в работах</summary>
        public static bool HasRank(int idRank)
        {
            // Checks only the job's own rank column, not a rank that its template gives.
            using (MainContext context = CreateCurrentContext())
                return context.pms_Jobs.Any(item => item.IdResponsibleRank == idRank);
        }

        static IQueryable<pms_Job> forObjectByTypeAndResponsible(MainContext context, PMS_Object obj, bool isLoadAllJobTypes, PMS_JobType type, bool isLoadAllResponsibles, Rank responsible)
        {
            int id = obj.Id;
            // Passes every ship and every partition (shipId null, all partitions, null list), so
            // only the type and rank filters apply on top of the object.
            return Filter(FullInfo(context).Where(item => item.IdObject == id), null, true, null, null, isLoadAllJobTypes, type, isLoadAllResponsibles, responsible);
        }

        /// <summary>Строки работ объекта для наследников слоя UI, by type and responsible rank</summary>
        public static List<object> getAllForObjectByTypeAndByResponsible(PMS_Object obj, bool isLoadAllJobTypes, PMS_JobType type, bool isLoadAllResponsibles, Rank responsible)
        {
            // The rows are returned as objects, and the context is disposed before they reach the
            // caller.
            using (MainContext context = CreateCurrentContext())
                return forObjectByTypeAndResponsible(context, obj, isLoadAllJobTypes, type, isLoadAllResponsibles, responsible).ToList().Cast<object>().ToList();
        }

        /// <summary>
        /// Работы объекта (by type and responsible rank) для наследников слоя UI, with what their
        /// status needs: periods with counters and the last history record with its values.
        /// </summary>
        public static List<object> getAllStatusForObjectByTypeAndByResponsible(PMS_Object obj, bool isLoadAllJobTypes, PMS_JobType type, bool isLoadAllResponsibles, Rank responsible)
        {
            return withStatusInfo(getAllForObjectByTypeAndByResponsible(obj, isLoadAllJobTypes, type, isLoadAllResponsibles, responsible));
        }

        /// <summary>
        /// Each row becomes a job whose periods, counters and last record are loaded one job at a
        /// time; statuses are not computed here.
        /// </summary>
        static List<object> withStatusInfo(List<object> entities)
        {
            var jobs = new List<object>();
            foreach (pms_Job entity in entities.Cast<pms_Job>())
            {
                PMS_Job job = new PMS_Job(entity);
                job.LoadStatusInfo();
                jobs.Add(job);
            }
            return jobs;
        }

        /// <summary>
        /// Строки работ судна в доступных разделах для наследников слоя UI (only started ones when
        /// asked), with the responsible ranks when asked.
        /// </summary>
        public static List<object> getAllStatusForShipForAvaiblePartitions(int? shipId, List<int> avaiblePartitions, bool onlyStarted, bool loadLastHistoryRecord, bool loadRank)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Template and object are always included; ranks only with loadRank.
                ObjectQuery<pms_Job> query = context.pms_Jobs.Include(ChangeInfoRecord.EntityName).Include(PMS_TJob.EntityName).Include(PMS_Object.EntityName);
                if (loadRank) query = query.Include(Rank.EntityName).Include(string.Format("{0}.{1}", PMS_TJob.EntityName, Rank.EntityName));
                if (loadLastHistoryRecord) query = query.Include("pms_JobHistoryRecords");
                // Keeps the jobs in the available partitions plus those with none, of every type
                // and rank.
                IQueryable<pms_Job> jobs = Filter(query, shipId, true, avaiblePartitions, null, true, null, true, null);
                if (onlyStarted) jobs = jobs.Where(item => item.IsStarted);
                return jobs.ToList().Cast<object>().ToList();
            }
        }

        /// <summary>
        /// Запущенные работы судна без актуального плана (по фильтрам разделов, типа и должности),
        /// with what their status needs, для наследников слоя UI.
        /// </summary>
        public static List<object> getStatusWithOutPlanForShipByTypeAndByResponsibleAndByPartition(int? shipId, bool isLoadAllAvaiblePartitions, List<int> avaiblePartitions,
            PMS_Partition partition, bool isLoadAllJobTypes, PMS_JobType type, bool isLoadAllResponsibles, Rank responsible)
        {
            List<object> entities;
            using (MainContext context = CreateCurrentContext())
            {
                // A job counts as without a plan when none of its plans has the None result,
                // meaning it has no plans or every plan has another result.
                int none = (int)JobPlanResult.None;
                entities = Filter(FullInfo(context), shipId, isLoadAllAvaiblePartitions, avaiblePartitions, partition, isLoadAllJobTypes, type, isLoadAllResponsibles, responsible)
                    .Where(item => item.IsStarted && !item.pms_JobPlans.Any(plan => plan.Result == none)).ToList().Cast<object>().ToList();
            }
            // Status data is loaded after the query context is closed, one job at a time.
            return withStatusInfo(entities);
        }

        /// <summary>
        /// Строки работ объекта для наследников слоя UI: with the template and periods as asked,
        /// with the last history record, only confirmed (not waiting) and only used ones when asked.
        /// </summary>
        public static List<object> getAllForObject(PMS_Object obj, bool loadPeriods, bool loadTemplate, bool loadLastHistoryRecord, bool onlyWithConfirmedState, bool onlyUsed)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = obj.Id;
                // Change info, own type and own rank are always included; the template with its
                // type and rank, the periods and the history records only when asked.
                ObjectQuery<pms_Job> query = context.pms_Jobs.Include(ChangeInfoRecord.EntityName).Include(PMS_JobType.EntityName).Include(Rank.EntityName);
                if (loadTemplate) query = query.Include(string.Format("{0}.{1}", PMS_TJob.EntityName, PMS_JobType.EntityName)).Include(string.Format("{0}.{1}", PMS_TJob.EntityName, Rank.EntityName));
                if (loadPeriods) query = query.Include(PMS_JobPeriod.EntitySetName);
                if (loadLastHistoryRecord) query = query.Include("pms_JobHistoryRecords");
                IQueryable<pms_Job> jobs = query.Where(item => item.IdObject == id);
                if (onlyWithConfirmedState)
                {
                    // The enum is compared as an int inside the query.
                    int waiting = (int)UsualEntity.EntityState.Waiting;
                    jobs = jobs.Where(item => item.C_ChangeInfo.State != waiting);
                }
                // Jobs whose change info is marked IsNotUsed are dropped.
                if (onlyUsed) jobs = jobs.Where(item => !item.C_ChangeInfo.IsNotUsed);
                return jobs.ToList().Cast<object>().ToList();
            }
        }

        /// <summary>Работы судна, ожидающие принятия компанией (в разделах)</summary>
        public static ObservableCollection<PMS_Job> GetWaitingForShip(int? shipId, EntityItem<PMS_Partition> partition, List<int> availablePartitions)
        {
            var list = new ObservableCollection<PMS_Job>();
            using (MainContext context = CreateCurrentContext())
            {
                int waiting = (int)UsualEntity.EntityState.Waiting;
                IQueryable<pms_Job> jobs = FullInfo(context).Where(item => item.IdShip == shipId && item.C_ChangeInfo.State == waiting);
                // The partition item's type picks the filter as Filter does: All with the
                // available list, None for objects without a partition, Specific for the given id.
                switch (partition.Type)
                {
                    case TypeItem.All:
                        if (availablePartitions != null) jobs = jobs.Where(item => item.pms_Object.IdPartition == null || availablePartitions.Contains(item.pms_Object.IdPartition.Value));
                        break;
                    case TypeItem.None:
                        jobs = jobs.Where(item => item.pms_Object.IdPartition == null);
                        break;
                    case TypeItem.Specific:
                        int idPartition = partition.IdItem;
                        jobs = jobs.Where(item => item.pms_Object.IdPartition == idPartition);
                        break;
                }
                // The query runs here, while the context is still open.
                foreach (pms_Job entity in jobs)
                {
                    PMS_Job job = new PMS_Job(entity);
                    // Each waiting job has its export and import packages loaded, one load per
                    // job.
                    job.ChangeInfo.LoadExImPackages();
                    list.Add(job);
                }
            }
            return list;
        }

        public static int GetCountOfWaitingForShip(int? shipId, List<int> availablePartitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int waiting = (int)UsualEntity.EntityState.Waiting;
                IQueryable<pms_Job> jobs = context.pms_Jobs.Where(item => item.IdShip == shipId && item.C_ChangeInfo.State == waiting);
                // Same partition rule as the All case above; a null list counts jobs in every
                // partition.
                if (availablePartitions != null)
                    jobs = jobs.Where(item => item.pms_Object.IdPartition == null || availablePartitions.Contains(item.pms_Object.IdPartition.Value));
                return jobs.Count();
            }
        }

        #endregion

        public override string ToString()
        {
            // Returns the template-aware description, which may be null.
            return Description;
        }
    }
}
