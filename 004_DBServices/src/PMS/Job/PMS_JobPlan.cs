/*
 * Wraps one pms_JobPlan row: a job scheduled on a date, with an optional responsible person, a
 * result and an optional link to a requisition's job order item. A Result of None marks an actual
 * (open) item, and the actual, missed and per-day queries all filter on it and compare dates by
 * whole days, using a range from the start of the day up to the next day. Job, person, order item
 * and requisition wrappers are built lazily from loaded references only, so each query picks the
 * includes its caller needs. Deletion releases store reserves first, then either removes the row
 * or, for an exported item, keeps it marked Deleted so the change is exported as well. Static
 * queries open their own context and dispose it unless one is passed in or inCommonContext asks to
 * keep it.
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
    /// Пункт плана работ: работа на дату с ответственным и результатом (None - актуальный пункт
    /// плана, ещё не выполнен и не отменён); may be tied to a job order item of a requisition.
    /// </summary>
    public class PMS_JobPlan : PMS_ChangingEntity<pms_JobPlan>, PMS_IIsOwnedByShip, PMS_ICanExportToCompany
    {
        /// <summary>
        /// Passed to every base constructor as the entity set these rows belong to.
        /// </summary>
        internal static string EntitySetName { get { return "pms_JobPlans"; } }
        internal static string EntityName { get { return "pms_JobPlan"; } }

        /// <summary>
        /// Cached wrappers, filled either by a setter or lazily by a getter when the matching
        /// reference was included in the query.
        /// </summary>
        private PMS_Job _Job;
        private Person _Responsible;
        private PMS_JobOrderItem _JobOrderItem;
        private PMS_Requisition _Requisition;
        /// <summary>
        /// Ship given by the caller, used only while no job row is loaded and no Job wrapper is
        /// set.
        /// </summary>
        private int? _IdShip;

        #region Свойства

        public int IdJob { get { return _entity.IdJob; } set { _entity.IdJob = value; RaisePropertyChanged(() => IdJob); } }
        public DateTime PlanDate { get { return _entity.PlanDate; } set { _entity.PlanDate = value; RaisePropertyChanged(() => PlanDate); } }
        /// <summary>
        /// Stored as int in the row; IsActual is raised as well because it is derived from Result.
        /// </summary>
        public JobPlanResult Result { get { return (JobPlanResult)_entity.Result; } set { _entity.Result = (int)value; RaisePropertyChanged(() => Result); RaisePropertyChanged(() => IsActual); } }
        /// <summary>
        /// The cached person is dropped so that a stale Person is not returned for the new id.
        /// </summary>
        public int? IdResponsible { get { return _entity.IdResponsible; } set { _entity.IdResponsible = value; _Responsible = null; RaisePropertyChanged(() => IdResponsible); } }
        public int? IdJobOrderItem { get { return _entity.IdJobOrderItem; } set { _entity.IdJobOrderItem = value; RaisePropertyChanged(() => IdJobOrderItem); } }
        public string AdditionalInfo { get { return _entity.AdditionalInfo; } set { _entity.AdditionalInfo = value; RaisePropertyChanged(() => AdditionalInfo); } }

        /// <summary>Пункт плана актуален (ещё не выполнен и не отменён)</summary>
        public bool IsActual { get { return Result == JobPlanResult.None; } }

        public int? IdShip
        {
            // Order of precedence: ship of the loaded job row, then of the Job wrapper, then the
            // value set here.
            get { return _entity.pms_JobReference.IsLoaded && _entity.pms_Job != null ? _entity.pms_Job.IdShip : (_Job != null ? _Job.IdShip : _IdShip); }
            set { _IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public PMS_Job Job
        {
            get
            {
                if (_Job == null && _entity.pms_JobReference.IsLoaded && _entity.pms_Job != null)
                    _Job = new PMS_Job(_entity.pms_Job);
                return _Job;
            }
            // IdJob is taken only from a saved job (Id != 0).
            set { _Job = value; if (value != null && value.Id != 0) IdJob = value.Id; RaisePropertyChanged(() => Job); }
        }

        /// <summary>Описание работы пункта плана</summary>
        public string JobDescription { get { return Job != null ? Job.Description : null; } }

        /// <summary>Должность, ответственная за работу</summary>
        public Rank ResponsibleRank { get { return Job != null ? Job.ActualResponsibleRank : null; } }

        public Person Responsible
        {
            get
            {
                // Built only when the person reference was included, for example by FullInfo or by
                // getActualForJob with loadJob.
                if (_Responsible == null && IdResponsible.HasValue && _entity.C_PersonReference.IsLoaded && _entity.C_Person != null)
                    _Responsible = new Person(_entity.C_Person);
                return _Responsible;
            }
            // Writes the row column directly instead of going through IdResponsible, whose setter
            // would clear the _Responsible just assigned; null clears the id.
            set { _Responsible = value; _entity.IdResponsible = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => Responsible); }
        }

        public PMS_JobOrderItem JobOrderItem
        {
            get
            {
                if (_JobOrderItem == null && IdJobOrderItem.HasValue && _entity.pms_JobOrderItemReference.IsLoaded && _entity.pms_JobOrderItem != null)
                    _JobOrderItem = new PMS_JobOrderItem(_entity.pms_JobOrderItem);
                return _JobOrderItem;
            }
            // Writes the row column directly as well; null unlinks the plan from the requisition
            // item.
            set { _JobOrderItem = value; _entity.IdJobOrderItem = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => JobOrderItem); }
        }

        /// <summary>Заявка элемента заявки пункта плана (если загружена)</summary>
        public PMS_Requisition Requisition
        {
            get
            {
                // Needs two loaded levels, the order item and its requisition, as added by the
                // "pms_JobOrderItem.pms_Requisition" include in getActualForJob and getForPeriod.
                if (_Requisition == null && IdJobOrderItem.HasValue && _entity.pms_JobOrderItemReference.IsLoaded && _entity.pms_JobOrderItem != null
                    && _entity.pms_JobOrderItem.pms_RequisitionReference.IsLoaded && _entity.pms_JobOrderItem.pms_Requisition != null)
                    _Requisition = new PMS_Requisition(_entity.pms_JobOrderItem.pms_Requisition);
                return _Requisition;
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.JobPlan; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        #endregion

        #region Конструкторы

        public PMS_JobPlan() : base(EntitySetName) { }
        public PMS_JobPlan(int id) : base(EntitySetName, id) { }
        internal PMS_JobPlan(pms_JobPlan entity) : base(EntitySetName, entity) { }
        internal PMS_JobPlan(pms_JobPlan entity, MainContext context) : base(EntitySetName, entity, context) { }
        /// <summary>Для наследников слоя UI: entity - строка pms_JobPlan, полученная выборками get...</summary>
        protected PMS_JobPlan(object entity) : this((pms_JobPlan)entity) { }

        /// <summary>Копия пункта плана (те же строка и загруженные ссылки), для наследников слоя UI</summary>
        protected PMS_JobPlan(PMS_JobPlan plan) : base(EntitySetName, plan._entity, plan._currentContext)
        {
            _Job = plan._Job;
            _Responsible = plan._Responsible;
            ChangeInfo = plan.ChangeInfo;
        }

        protected override void createContextAndEntity(int id)
        {
            // Loads by id with job, template job, object and person; Single throws when no row or
            // more than one matches.
            _context = CreateCurrentContext();
            _entity = FullInfo(_context).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_JobPlan() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The copy carries job and date so it still identifies which plan item it stands for.
            PMS_JobPlan imitator = (PMS_JobPlan)base.CreateSelfImitator();
            imitator.IdJob = IdJob;
            imitator.PlanDate = PlanDate;
            return imitator;
        }

        static ObjectQuery<pms_JobPlan> FullInfo(MainContext context)
        {
            return context.pms_JobPlans.Include(ChangeInfoRecord.EntityName)
                .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_TJob.EntityName))
                .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_Object.EntityName))
                .Include(Person.EntityName);
        }

        #endregion

        #region Сохранение и удаление

        /// <summary>Добавляет пункты плана в одной транзакции</summary>
        public static void AddList(List<PMS_JobPlan> plans)
        {
            // Every plan is added inside one transaction, with the shared list of used contexts
            // passed to each AddInTransact.
            ExecuteInTransaction(list =>
            {
                foreach (PMS_JobPlan plan in plans)
                    plan.AddInTransact(ref list);
            });
        }

        /// <summary>Снимает резервы склада, сделанные для пункта плана</summary>
        internal void DeleteJobPlanReservesInTransact(ref List<UsedContext> listUsedContext)
        {
            // Each reserve is deleted through its imitator within the caller's transaction.
            foreach (PMS_StoreReserveForJobPlan reserve in PMS_StoreReserveForJobPlan.GetAllForJobPlan(this, false))
                reserve.DeleteWithImitatorInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Удаляет пункты плана с их резервами: a plan the company never got is deleted; one that was
        /// exported stays, marked Deleted, so the deletion reaches the company.
        /// </summary>
        internal static void DeleteNotExtportedPlanListInTransact(List<PMS_JobPlan> plans, ref List<UsedContext> listUsedContext)
        {
            foreach (PMS_JobPlan plan in plans)
            {
                // Reserves are released first in both branches, so a kept exported item has none
                // left either.
                plan.DeleteJobPlanReservesInTransact(ref listUsedContext);
                // The change record is loaded when missing, because the branch below updates it
                // for exported items.
                if (plan.ChangeInfo == null) plan.LoadChangeInfo();
                if (plan.HasBeenExported)
                {
                    // A detached plan is attached to a new context so that the result change can
                    // be saved.
                    if (plan.GetContext() == null) plan.AttachEntityToNewContext();
                    // An exported item is not removed; setting Deleted keeps the row so the
                    // deletion is exported too, and it drops out of the actual queries.
                    plan.Result = JobPlanResult.Deleted;
                    ChangingEntityManager.UpdateChangeInfo(plan.ChangeInfo);
                    plan.SaveInTransact(ref listUsedContext);
                    // The plan's context is added to the transaction's used contexts.
                    listUsedContext.Add(new UsedContext(plan.GetContext(), true));
                }
                else
                    plan.DeleteWithImitatorInTransact(ref listUsedContext);
            }
        }

        #endregion

        #region Выборки

        static IQueryable<pms_JobPlan> actualForJob(ObjectQuery<pms_JobPlan> plans, int idJob, DateTime? fromDate)
        {
            // The enum is turned into an int outside the query because the row column is an int.
            int none = (int)JobPlanResult.None;
            IQueryable<pms_JobPlan> query = plans.Where(item => item.IdJob == idJob && item.Result == none);
            if (fromDate.HasValue)
            {
                // Only the date part is used, so with fromDate 10 March 15:30 an item planned on
                // 10 March at 08:00 still counts.
                DateTime from = fromDate.Value.Date;
                query = query.Where(item => item.PlanDate >= from);
            }
            return query;
        }

        /// <summary>
        /// Актуальные пункты плана работы (с даты fromDate, если задана) по дате; without
        /// includeRelatedToRequisitions the plans tied to requisition items are left out.
        /// </summary>
        public static List<PMS_JobPlan> GetActualForJob(PMS_Job job, DateTime? fromDate = null, bool loadChangeInfo = false, bool inCommonContext = false, bool includeRelatedToRequisitions = true)
        {
            MainContext context = CreateCurrentContext();
            // With loadChangeInfo the change records come with the rows; the job itself is never
            // included because the caller's job is assigned below.
            IQueryable<pms_JobPlan> query = actualForJob(loadChangeInfo ? context.pms_JobPlans.Include(ChangeInfoRecord.EntityName) : context.pms_JobPlans, job.Id, fromDate);
            if (!includeRelatedToRequisitions) query = query.Where(item => item.IdJobOrderItem == null);
            // Each wrapper gets the passed job, so IdShip, JobDescription and ResponsibleRank work
            // without loading the job row.
            List<PMS_JobPlan> list = query.OrderBy(item => item.PlanDate).ToList()
                .Select(item => inCommonContext ? new PMS_JobPlan(item, context) { Job = job } : new PMS_JobPlan(item) { Job = job }).ToList();
            // With inCommonContext the wrappers share the context and it is left open.
            if (!inCommonContext) context.Dispose();
            return list;
        }

        /// <summary>
        /// Актуальные пункты плана работы для наследников слоя UI (объекты PMS_JobPlan), by date;
        /// with the job, the requisition item and change info as asked, in the given context if any.
        /// </summary>
        public static List<object> getActualForJob(int idJob, DateTime? fromDate, bool loadChangeInfo, bool loadJob, bool loadJobOrderItem, MainContext context)
        {
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                ObjectQuery<pms_JobPlan> query = ctx.pms_JobPlans;
                if (loadChangeInfo) query = query.Include(ChangeInfoRecord.EntityName);
                // loadJob brings the job with its template job and the responsible person.
                if (loadJob) query = query.Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_TJob.EntityName)).Include(Person.EntityName);
                // Loads the order item with its requisition, which the Requisition getter needs.
                if (loadJobOrderItem) query = query.Include(string.Format("{0}.{1}", "pms_JobOrderItem", "pms_Requisition"));
                int none = (int)JobPlanResult.None;
                IQueryable<pms_JobPlan> q = query.Where(item => item.IdJob == idJob && item.Result == none);
                if (fromDate.HasValue)
                {
                    DateTime from = fromDate.Value.Date;
                    q = q.Where(item => item.PlanDate >= from);
                }
                // Returns PMS_JobPlan wrappers boxed as objects, which lets GetFirstActualForJob
                // cast them back.
                return q.OrderBy(item => item.PlanDate).ToList()
                    .Select(item => (object)(context != null ? new PMS_JobPlan(item, context) : new PMS_JobPlan(item))).ToList();
            }
            finally
            {
                if (context == null) ctx.Dispose();
            }
        }

        /// <summary>Все пункты плана работы (с записями об изменениях)</summary>
        internal static List<PMS_JobPlan> GetAllForJob(PMS_Job job)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = job.Id;
                return context.pms_JobPlans.Include(ChangeInfoRecord.EntityName).Where(item => item.IdJob == id).ToList()
                    .Select(item => new PMS_JobPlan(item) { Job = job }).ToList();
            }
        }

        /// <summary>Первый по дате актуальный пункт плана работы; null when none</summary>
        public static PMS_JobPlan GetFirstActualForJob(int idJob, bool loadChangeInfo, bool loadJob, MainContext context)
        {
            // Reads all actual items of the job in date order and keeps the first; null when there
            // are none.
            return getActualForJob(idJob, null, loadChangeInfo, loadJob, false, context).Cast<PMS_JobPlan>().FirstOrDefault();
        }

        /// <summary>
        /// Whether the item is the earliest actual item of its job (only that one may be executed);
        /// firstPlanDate is the date of the earliest one.
        /// </summary>
        public bool IsFirstActualItem(out DateTime firstPlanDate)
        {
            // Example: the earliest actual item has Id 7 on 5 May and this item has Id 9, so the
            // result is false with firstPlanDate 5 May; with no actual items the result is true
            // and firstPlanDate is this item's own date.
            using (MainContext context = CreateCurrentContext())
            {
                PMS_JobPlan first = GetFirstActualForJob(IdJob, false, false, context);
                firstPlanDate = first != null ? first.PlanDate : PlanDate;
                return first == null || first.Id == Id;
            }
        }

        /// <summary>Записывает результат пункта плана</summary>
        public void SetResultState(JobPlanResult result)
        {
            // The result is stored and the plan is saved at once.
            Result = result;
            Save();
        }

        /// <summary>Есть ли актуальные пункты плана работы (с даты fromDate, если задана)</summary>
        public static bool HasActualForJob(PMS_Job job, DateTime? fromDate)
        {
            // Any runs as a database query, so no rows are loaded.
            using (MainContext context = CreateCurrentContext())
                return actualForJob(context.pms_JobPlans, job.Id, fromDate).Any();
        }

        /// <summary>
        /// Есть ли актуальные пункты плана работы, связанные с элементами заявок; with
        /// isInApplication only the requisitions already sent (Created, not closed).
        /// </summary>
        public static bool HasActualForJobAndRelatedToRequisitions(PMS_Job job, DateTime? fromDate, bool isInApplication)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Only actual items linked to a job order item are kept.
                IQueryable<pms_JobPlan> query = actualForJob(context.pms_JobPlans, job.Id, fromDate).Where(item => item.IdJobOrderItem != null);
                if (isInApplication)
                {
                    // Relies on the numeric order of RequisitionStatus: statuses from Created up
                    // to, but not including, ClosedByShip count as still in application.
                    int created = (int)RequisitionStatus.Created;
                    int closedByShip = (int)RequisitionStatus.ClosedByShip;
                    query = query.Where(item => item.pms_JobOrderItem.pms_Requisition.Status >= created && item.pms_JobOrderItem.pms_Requisition.Status < closedByShip);
                }
                return query.Any();
            }
        }

        /// <summary>Пункты плана судна, работы которых проходят фильтры</summary>
        static IQueryable<pms_JobPlan> forShip(MainContext context, ObjectQuery<pms_JobPlan> plans, int? shipId, bool isLoadAllAvaiblePartitions, List<int> avaiblePartitions, PMS_Partition partition,
            bool isLoadAllJobTypes, PMS_JobType jobType, bool isLoadAllResponsibles, Rank responsible)
        {
            // The filtered job ids stay a query and are composed into the plan query, so the
            // filter runs in the database in one statement.
            IQueryable<int> jobIds = PMS_Job.Filter(context.pms_Jobs, shipId, isLoadAllAvaiblePartitions, avaiblePartitions, partition,
                isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible).Select(item => item.Id);
            return plans.Where(item => jobIds.Contains(item.IdJob));
        }

        /// <summary>
        /// Строки пунктов плана судна с startDate по endDate (только startDate, если endDate не
        /// задана) для наследников слоя UI, by date; the jobs pass the partition, type and
        /// responsible filters.
        /// </summary>
        public static List<object> getForPeriod(int? shipId, DateTime startDate, DateTime? endDate, bool loadOnlyActualPlan, bool loadObjAndResponsInfo,
            bool loadRequiredSpare, bool loadRequisitionInfo, bool isLoadAllJobTypes, PMS_JobType jobType, bool isLoadAllResponsibles, Rank responsible,
            List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, PMS_Partition partition)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Change info and the job with its template job are always loaded; the flags below
                // add more includes.
                ObjectQuery<pms_JobPlan> plans = context.pms_JobPlans.Include(ChangeInfoRecord.EntityName)
                    .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_TJob.EntityName));
                if (loadObjAndResponsInfo)
                    plans = plans.Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_Object.EntityName))
                        .Include(string.Format("{0}.{1}", PMS_Job.EntityName, Rank.EntityName))
                        .Include(string.Format("{0}.{1}.{2}", PMS_Job.EntityName, PMS_TJob.EntityName, Rank.EntityName))
                        .Include(Person.EntityName);
                if (loadRequisitionInfo) plans = plans.Include(string.Format("{0}.{1}", "pms_JobOrderItem", "pms_Requisition"));
                if (loadRequiredSpare) plans = plans.Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_Job_Spare.EntitySetName));

                // Half-open range: with startDate 1 March 14:00 and no endDate it covers 1 March
                // 00:00 up to 2 March 00:00; with endDate 3 March it covers up to 4 March 00:00.
                DateTime from = startDate.Date, to = (endDate ?? startDate).Date.AddDays(1);
                IQueryable<pms_JobPlan> query = forShip(context, plans, shipId, isLoadAllAvaiblePartitions, avaiblePartitions, partition, isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible)
                    .Where(item => item.PlanDate >= from && item.PlanDate < to);
                // Either only actual items, or every result except Deleted, so executed and not
                // executed items stay visible.
                if (loadOnlyActualPlan)
                {
                    int none = (int)JobPlanResult.None;
                    query = query.Where(item => item.Result == none);
                }
                else
                {
                    int deleted = (int)JobPlanResult.Deleted;
                    query = query.Where(item => item.Result != deleted);
                }
                return query.OrderBy(item => item.PlanDate).ToList().Cast<object>().ToList();
            }
        }

        /// <summary>Строки пунктов плана работ, отмеченных для мониторинга, с startDate по endDate</summary>
        public static List<object> getMonitoringForPeriod(int? shipId, DateTime startDate, DateTime endDate, bool loadOnlyActualPlan, List<int> avaiblePartitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                ObjectQuery<pms_JobPlan> plans = context.pms_JobPlans.Include(ChangeInfoRecord.EntityName)
                    .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_TJob.EntityName))
                    .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_Object.EntityName));
                DateTime from = startDate.Date, to = endDate.Date.AddDays(1);
                // All partition, type and responsible flags are passed as true with null filters;
                // only the ship and avaiblePartitions are handed over.
                IQueryable<pms_JobPlan> query = forShip(context, plans, shipId, true, avaiblePartitions, null, true, null, true, null)
                    .Where(item => item.PlanDate >= from && item.PlanDate < to)
                    .Where(item => (item.pms_Job.IdTJob == null ? item.pms_Job.IsInMonitoring : item.pms_Job.pms_TJob.IsInMonitoring) == true);
                if (loadOnlyActualPlan)
                {
                    int none = (int)JobPlanResult.None;
                    query = query.Where(item => item.Result == none);
                }
                return query.OrderBy(item => item.PlanDate).ToList().Cast<object>().ToList();
            }
        }

        /// <summary>Строки пропущенных пунктов плана: актуальных, с датой до checkdate</summary>
        public static List<object> getMissedPlanItems(int? shipId, DateTime checkdate, bool isLoadAllJobTypes, PMS_JobType jobType, bool isLoadAllResponsibles, Rank responsible,
            List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, PMS_Partition partition)
        {
            using (MainContext context = CreateCurrentContext())
            {
                ObjectQuery<pms_JobPlan> plans = context.pms_JobPlans.Include(ChangeInfoRecord.EntityName)
                    .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_TJob.EntityName))
                    .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_Object.EntityName))
                    .Include(Person.EntityName);
                // Returned in date order as rows for the UI subclasses.
                return missed(forShip(context, plans, shipId, isLoadAllAvaiblePartitions, avaiblePartitions, partition, isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible), checkdate)
                    .OrderBy(item => item.PlanDate).ToList().Cast<object>().ToList();
            }
        }

        /// <summary>
        /// An item counts as missed when it is actual and its date is before checkdate's day; with
        /// checkdate 5 May 18:00, an item on 4 May is missed and one on 5 May is not.
        /// </summary>
        static IQueryable<pms_JobPlan> missed(IQueryable<pms_JobPlan> plans, DateTime checkdate)
        {
            int none = (int)JobPlanResult.None;
            DateTime day = checkdate.Date;
            return plans.Where(item => item.Result == none && item.PlanDate < day);
        }

        /// <summary>Число пропущенных пунктов плана судна в доступных разделах</summary>
        public static int CountMissedPlanItems(int? shipId, List<int> avaiblePartitions, DateTime checkdate)
        {
            // Counts in the database over the ship's plans with the partition filters only.
            using (MainContext context = CreateCurrentContext())
                return missed(forShip(context, context.pms_JobPlans, shipId, true, avaiblePartitions, null, true, null, true, null), checkdate).Count();
        }

        /// <summary>Число выполненных и невыполненных пунктов плана судна на день</summary>
        public static void GetExecutedPlanCountForDay(int? shipId, DateTime day, bool isLoadAllAvaiblePartitions, List<int> avaiblePartitions, PMS_Partition partition,
            bool isLoadAllJobTypes, PMS_JobType jobType, bool isLoadAllResponsibles, Rank responsible, out int executeCount, out int nonExecuteCount)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Covers the whole given day, from its midnight up to the next midnight.
                DateTime from = day.Date, to = day.Date.AddDays(1);
                IQueryable<pms_JobPlan> query = forShip(context, context.pms_JobPlans, shipId, isLoadAllAvaiblePartitions, avaiblePartitions, partition, isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible)
                    .Where(item => item.PlanDate >= from && item.PlanDate < to);
                int executed = (int)JobPlanResult.Executed, notExecuted = (int)JobPlanResult.NotExecuted;
                // Two separate count queries; items with any other result, such as None or
                // Deleted, are in neither count.
                executeCount = query.Count(item => item.Result == executed);
                nonExecuteCount = query.Count(item => item.Result == notExecuted);
            }
        }

        #endregion

        public override string ToString()
        {
            // The date is formatted in short-date form of the current culture; the description is
            // empty when the job is not available.
            return string.Format("{0:d} {1}", PlanDate, JobDescription);
        }
    }
}
