/*
 * Wraps one job order item row (status, quantities, notes, links to a job and a supply
 * requisition) as a change-tracked entity. Scalar properties write straight through to the
 * underlying row and raise change notifications. Other properties, such as the plan, due date,
 * close date, files and extended info, live only in the wrapper and are filled by the static
 * loaders or by LoadFiles. Loaders either dispose their context after reading, or keep it alive so
 * the returned objects can be edited and saved in it. Deleting an item first deletes its extended
 * info through the same list of used contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS.Requisition
{
    /// <summary>
    /// Элемент заявки на выполнение работ
    /// </summary>
    public class PMS_JobOrderItem : ChangingEntity<pms_JobOrderItem>
    {
        #region Свойства

        /// <summary>
        /// Set name passed to every base constructor below, so the base class works against the
        /// pms_JobOrderItems set.
        /// </summary>
        internal static string EntitySetName { get { return "pms_JobOrderItems"; } }
        internal static string EntityName    { get { return "pms_JobOrderItem"; } }
        /// <summary>
        /// Код статуса
        /// </summary>
        public OrderItemStatus? Status
        {
            get {
                // A null stored code maps to a null status. Any other integer is cast to the enum
                // without a range check, so an unknown code becomes an unnamed enum value.
                return !_entity.Status.HasValue ? new Nullable<OrderItemStatus>()
                    : !_entity.Status.HasValue ? new Nullable<OrderItemStatus>()
                    : (OrderItemStatus)_entity.Status.GetValueOrDefault(); 
            }
            set
            {
                // The reverse mapping: a null status stores null, otherwise the enum's integer
                // value is stored.
                _entity.Status = (!value.HasValue) ? new Nullable<int>() : (int)value.GetValueOrDefault();
                this.RaisePropertyChanged(() => Status);
            }
        }
        /// <summary>
        /// Задание на выполнение работ (первичный ключ)
        /// </summary>
        public int IdJob
        {
            get { return _entity.IdJob; }
            set
            {
                // Changes the foreign key only. A Job wrapper already built by the Job getter is
                // not refreshed by this.
                _entity.IdJob = value;
                this.RaisePropertyChanged(() => IdJob);
            }
        }
        /// <summary>
        /// Заявка на обеспечение материально - техническими ресурсами
        /// </summary>
        public int? IdRequisition
        {
            get { return _entity.IdRequisition; }
            set
            {
                // Changes the foreign key only. Any cached Requisition wrapper keeps pointing at
                // the old requisition until the reference is reloaded.
                _entity.IdRequisition = value;
                this.RaisePropertyChanged(() => IdRequisition);
            }
        }
        /// <summary>
        /// Количество
        /// </summary>
        public Decimal Number
        {
            get { return _entity.Number; }
            set
            {
                _entity.Number = value;
                this.RaisePropertyChanged(() => Number);
            }
        }
        /// <summary>
        /// Количество согласованное
        /// </summary>
        public Decimal? NumberConfirm
        {
            get { return _entity.NumberConfirm; }
            set
            {
                _entity.NumberConfirm = value;
                this.RaisePropertyChanged(() => NumberConfirm);
            }
        }
        /// <summary>
        /// Количество закрытое
        /// </summary>
        public Decimal? NumberClosed
        {
            get { return _entity.NumberClosed; }
            set
            {
                _entity.NumberClosed = value;
                this.RaisePropertyChanged(() => NumberClosed);
            }
        }
        /// <summary>
        /// Примечание
        /// </summary>
        public String Note
        {
            get { return _entity.Note; }
            set
            {
                _entity.Note = value;
                this.RaisePropertyChanged(() => Note);
            }
        }
        /// <summary>
        /// Порт, у причала
        /// </summary>
        public String Port
        {
            get { return _entity.Port; }
            set
            {
                _entity.Port = value;
                this.RaisePropertyChanged(() => Port);
            }
        }
        /// <summary>
        /// Комментарий для судна
        /// </summary>
        public String CommentForShip
        {
            get { return _entity.CommentForShip; }
            set
            {
                _entity.CommentForShip = value;
                this.RaisePropertyChanged(() => CommentForShip);
            }
        }
        /// <summary>
        /// Not part of the row. GetAllForJob fills it, and so does
        /// GetItemsForRequisitionInContextWithCountFiles when asked. It stays null when no extended
        /// info exists, which DeleteWithImitatorInTransact relies on.
        /// </summary>
        private PMS_JobOrderItem_InnerInfo _InnerInfo;
        /// <summary>
        /// Расширенная информация
        /// </summary>
        public PMS_JobOrderItem_InnerInfo InnerInfo
        {
            get { return _InnerInfo; }
            // Unlike the other setters, this raises no change notification.
            set { _InnerInfo = value; }
        }
        private PMS_Requisition _Requisition = null;
        /// <summary>
        /// Заявка на обеспечение материально - техническими ресурсами
        /// </summary>
        public PMS_Requisition Requisition
        {
            get {
                // A new wrapper is built on every read while the navigation reference is loaded.
                // When the reference is not loaded, or IdRequisition is null, the value last
                // assigned through the setter is returned instead, possibly null.
                if (IdRequisition.HasValue && _entity.pms_RequisitionReference.IsLoaded)
                    _Requisition = new PMS_Requisition(_entity.pms_Requisition);
                return _Requisition;
            }
            set 
            { 
                _Requisition = value;
                RaisePropertyChanged(() => this.Requisition);
            }
        }
        private PMS_Job _Job = null;
        /// <summary>
        /// Задание на выполнение работ
        /// </summary>
        public PMS_Job Job
        {
            get {
                // Same pattern as Requisition, except that only the loaded state of the reference
                // is checked. An unloaded reference yields the manually set value, or null.
                if (_entity.pms_JobReference.IsLoaded) _Job = new PMS_Job(_entity.pms_Job);
                return _Job;
            }
            set
            {
                _Job = value;
                this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Job"));
            }
        }
        /// <summary>
        /// Not stored in the row. The loaders copy it from the linked plan's PlanDate, so it stays
        /// null for items without a plan.
        /// </summary>
        private Nullable<DateTime> _PerformToDate = null;
        /// <summary>
        /// Требуемые сроки исполения
        /// </summary>
        public Nullable<DateTime> PerformToDate
        {
            get { return _PerformToDate; }
            set
            {
                _PerformToDate = value;
                this.RaisePropertyChanged(() => PerformToDate);
            }
        }
        /// <summary>
        /// The first plan linked to this item, set by the loaders. It is not saved through this
        /// property.
        /// </summary>
        private PMS_JobPlan _JobPlan = null;
        /// <summary>
        /// Планируемая актуальная работа для данной заявки
        /// </summary>
        public PMS_JobPlan JobPlan
        {
            get { return _JobPlan; }
            set
            {
                _JobPlan = value;
                this.RaisePropertyChanged(() => JobPlan);
            }
        }
        /// <summary>
        /// Null until LoadFiles runs. After that it holds one wrapper per linked file record.
        /// </summary>
        private List<PMS_JobOrderItemFileInfo> _Files = null;
        /// <summary>
        /// Файлы позиции заявки
        /// </summary>
        public List<PMS_JobOrderItemFileInfo> Files
        {
            get { return _Files; }
            set
            {
                _Files = value;
                this.RaisePropertyChanged(() => Files);
            }
        }
        /// <summary>
        /// Filled only by GetItemsForRequisitionInContextWithCountFiles, from a count query.
        /// LoadFiles does not update it.
        /// </summary>
        private Int32 _FilesCount;
        /// <summary>
        /// Возвращает кол-во файлов данной записи
        /// </summary>
        public Int32 FilesCount
        {
            get { return _FilesCount; }
            private set { _FilesCount = value; }
        }
        /// <summary>
        /// Filled only by GetItemsForRequisitionInContextWithCountFiles, for closed items that have
        /// a plan.
        /// </summary>
        private Nullable<DateTime> _DateClosed;
        /// <summary>
        /// Дата закрытия источника заявки
        /// </summary>
        public Nullable<DateTime> DateClosed
        {
            get { return _DateClosed; }
            set { _DateClosed = value; }
        }
        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.JobOrderItem; } }
        internal override ChangingEntitySpecificity Specificity
        {
            // Registers this entity with the Ship manager and two-way export/import.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }
        #endregion

        #region Создание экземпляра класса

        /// <summary>
        /// Создать экземпляр класса "Элемент заявки на выполнение работ"
        /// </summary>
        public PMS_JobOrderItem() : base(EntitySetName) { }
        /// <summary>
        /// Создать экземпляр класса "Элемент заявки на выполнение работ"
        /// </summary>
        /// <param name="id">идентификатор</param>
        public PMS_JobOrderItem(int id) : base(EntitySetName, id) { }
        /// <summary>
        /// Создать экземпляр класса "Элемент заявки на выполнение работ"
        /// </summary>
        /// <param name="entity">на основе объекта сущности</param>
        internal PMS_JobOrderItem(pms_JobOrderItem entity) : base(EntitySetName, entity) { }
        /// <summary>
        /// Создать экземпляр класса "Элемент заявки на выполнение работ"
        /// </summary>
        /// <param name="entity">со ссылкой на объект сущности</param>
        /// <param name="context">в указанном контексте</param>
        internal PMS_JobOrderItem(pms_JobOrderItem entity, MainContext context) : base(EntitySetName, entity, context) { }
        #endregion

        /// <summary>
        /// Создать контекст и объект сущности
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            // Creates a fresh context owned by this instance. Single throws if no row has the
            // given id, or if more than one does.
            _context = MainEntity.CreateCurrentContext();
            _entity = _context.pms_JobOrderItems.Single(item => item.Id == id);
        }

        internal override ChangingEntity<pms_JobOrderItem> GetNewChangingIC_EntityObject()
        {
            // Gives the base class an empty instance of the same type to work with.
            return new PMS_JobOrderItem();
        }

        /// <summary>
        /// Получить элементы заявки на обеспечение МТР указанного источника.
        /// </summary>
        /// <param name="idReq">Идентификатор источника</param>
        /// <param name="context">Контекст, в котором будут загружены сущности.</param>
        /// <param name="useForEdit">При загрузке использовать объекты контекста, что полезно при редактировании информации</param>
        internal static List<PMS_JobOrderItem> GetItemsForRequisitionInContextWithCountFiles(int idReq, MainContext context, bool useForEdit, 
            bool needLoadInnerInfo, bool needLoadChangeInfo)
        {
            // One database query gets each item of the requisition along with its plan, close
            // date, job chain, optional extended info and file count. This avoids a round trip per
            // item. Navigation values are selected beside the item itself.
            var joi = from i in context.pms_JobOrderItems
                      where i.IdRequisition == idReq
                      select new
                      {
                          Item = i,
                          JobPlan = i.pms_JobPlans.FirstOrDefault(),
                          DateClosed = (i.Status == (int)OrderItemStatus.Closed) ? (DateTime?)i.pms_JobPlans.SelectMany(p => p.pms_JobHistoryRecords).Select(r => r.ExecuteDate).FirstOrDefault() : (DateTime?)null,
                          Job = i.pms_Job,
                          TJob = i.pms_Job.pms_TJob,
                          JobType = i.pms_Job.pms_TJob.pms_JobType,
                          Object = i.pms_Job.pms_Object,
                          Partition = i.pms_Job.pms_Object.pms_Partition,
                          TObject = i.pms_Job.pms_Object.pms_TObject,
                          ChangeInfo = (needLoadChangeInfo) ? i.C_ChangeInfo : null,
                          InnerInfo = (needLoadInnerInfo) ? i.pms_JobOrderItem_InnerInfos.FirstOrDefault() : null,
                          FilesCount = i.pms_JobOrderItem_Files.Count
                      };
            List<PMS_JobOrderItem> list = new List<PMS_JobOrderItem>();
            // ToList runs the query once. The items are then built from the materialized rows.
            foreach (var pp in joi.ToList())
            {
                pms_JobOrderItem jitem = pp.Item;
                // With useForEdit, the wrapper is bound to the caller's context so that edits can
                // be saved there. Otherwise it is built from the entity alone.
                PMS_JobOrderItem item = (useForEdit) ? new PMS_JobOrderItem(jitem, context) : new PMS_JobOrderItem(jitem);
                item.FilesCount = pp.FilesCount;
                // PerformToDate and DateClosed are set only when a plan exists. Without a plan,
                // both stay null even for a closed item.
                if (pp.JobPlan != null)
                {
                    item.JobPlan = new PMS_JobPlan(pp.JobPlan);
                    item.PerformToDate = pp.JobPlan.PlanDate;
                    item.DateClosed = pp.DateClosed;
                }
                if (needLoadInnerInfo && pp.InnerInfo != null)
                {
                    // The extended info is bound to the same context as the item, so both can be
                    // saved or deleted together.
                    item.InnerInfo = (useForEdit) ? new PMS_JobOrderItem_InnerInfo(pp.InnerInfo, context) : new PMS_JobOrderItem_InnerInfo(pp.InnerInfo);
                }
                list.Add(item);
            }
            return list;
        }

        internal override void DeleteWithImitatorInTransact(ref List<UsedContext> listUsedContext)
        {
            // The extended info is deleted first, using the same list of used contexts as the
            // item. Both deletions then join one transaction.
            if(InnerInfo != null) InnerInfo.DeleteWithImitatorInTransact(ref listUsedContext);
            base.DeleteWithImitatorInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Возвращает запись, объект данных которой привязан к текущему контексту, со всеми необходимыми присоединёнными объектами.
        /// </summary>
        /// <param name="idItem">Идентификатор элемента.</param>
        public static PMS_JobOrderItem GetItemByIdForEdit(int idItem)
        {
            MainContext context = MainEntity.CreateCurrentContext();
            // The include paths are built by joining entity names with dots. They eager-load the
            // job with its object's partition and object type, the job's type chain, and the
            // plans, so all are usable without further queries.
            pms_JobOrderItem item = context.pms_JobOrderItems.Include(string.Format("{0}.{1}.{2}", PMS_Job.EntityName, PMS_Object.EntityName, PMS_Partition.EntityName))
                                                             .Include(string.Format("{0}.{1}.{2}", PMS_Job.EntityName, PMS_Object.EntityName, PMS_TObject.EntityName))
                                                             .Include(string.Format("{0}.{1}.{2}", PMS_Job.EntityName, PMS_TJob.EntityName, PMS_JobType.EntityName))
                                                             .Include(PMS_JobPlan.EntitySetName)
                                                             .Where(f => f.Id == idItem).SingleOrDefault();
            // A missing id yields null rather than an exception.
            if (item == null) return null;
            // The context is not disposed here. It stays bound to the returned item so the item
            // can be edited and saved in it.
            PMS_JobOrderItem ret = new PMS_JobOrderItem(item, context);
            // SingleOrDefault throws if the item has more than one plan. This differs from the
            // first-plan rule in GetItemsForRequisitionInContextWithCountFiles.
            pms_JobPlan plan = item.pms_JobPlans.SingleOrDefault();
            if (plan != null)
            {
                ret.JobPlan = new PMS_JobPlan(plan);
                ret.PerformToDate = plan.PlanDate;
            }
            return ret;
        }

        /// <summary>
        /// Возвращает элементы заявки на обеспечение материально - техническими ресурсами.
        /// </summary>
        /// <param name="idRequisition">Идентификатор заявки</param>
        /// <param name="jobPlans">Возвращает работы, планируемые для каждого из возвращённых элементов</param>
        public static List<PMS_JobOrderItem> GetItemsForRequisition(int idRequisition, out List<PMS_JobPlan> jobPlans)
        {
            List<PMS_JobOrderItem> ret = new List<PMS_JobOrderItem>();
            MainContext context = MainEntity.CreateCurrentContext();
            try
            {
                // Plans are included so that the loop below reads them from memory before the
                // context is disposed.
                List<pms_JobOrderItem> li = context.pms_JobOrderItems
                    .Include(PMS_JobPlan.EntitySetName)
                    .Where(f => f.IdRequisition == idRequisition).ToList();
                // jobPlans gets entries only for items that have a plan. For example, with three
                // items of which only the second has a plan, it holds one element, so its
                // positions do not line up with the returned items.
                jobPlans = new List<PMS_JobPlan>();
                foreach (var i in li)
                {
                    pms_JobPlan plan = i.pms_JobPlans.SingleOrDefault();
                    if (plan != null) jobPlans.Add(new PMS_JobPlan(plan));
                    // Built without a context, so these wrappers do not depend on the context
                    // disposed below.
                    ret.Add(new PMS_JobOrderItem(i));
                }
            }
            finally
            {
                // Disposed in finally, so the context is released even when the query or a plan
                // lookup throws. In that case the exception propagates.
                if (context != null) context.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Возвращает все элементы задания на выполнение работ.
        /// <param name="job">Задание на выполнение работ</param>
        /// </summary>
        public static List<PMS_JobOrderItem> GetAllForJob(PMS_Job job)
        {
            List<PMS_JobOrderItem> ret = new List<PMS_JobOrderItem>();
            MainContext context = MainEntity.CreateCurrentContext();
            try
            {
                // Extended info is included so the loop can read it without lazy loading.
                var res = context.pms_JobOrderItems.Include(PMS_JobOrderItem_InnerInfo.EntitySetName)
                    .Where(item => item.IdJob == job.Id);
                // The query runs while it is enumerated, which happens inside the try, before the
                // context is disposed.
                foreach (pms_JobOrderItem i in res)
                {
                    PMS_JobOrderItem item = new PMS_JobOrderItem(i);
                    // SingleOrDefault throws if an item has more than one extended info record.
                    pms_JobOrderItem_InnerInfo info = i.pms_JobOrderItem_InnerInfos.SingleOrDefault();
                    if (info != null) item.InnerInfo = new PMS_JobOrderItem_InnerInfo(info);
                    ret.Add(item);
                }
            }
            finally
            {
                if (context != null) context.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Загружает файлы
        /// </summary>
        /// <param name="useForEditInCurrentContext">При создании элементов списка, использовать для них объекты из текущего контекста</param>
        public bool LoadFiles(bool useForEditInCurrentContext, bool needLoadChangeInfo = false)
        {
            // An Id of zero or less marks an item without a stored row. Nothing is loaded, Files
            // is left unchanged, and false is returned.
            if (Id <= 0) return false;
            // Loading into the current context is impossible when this wrapper has none, so the
            // method returns false rather than creating a context.
            if (useForEditInCurrentContext && _currentContext == null) return false;
            List<DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo> ret = new List<PMS_JobOrderItemFileInfo>();
            // Either reuses the wrapper's current context, so the file wrappers can be edited and
            // saved along with the item, or creates a temporary one that is disposed at the end.
            MainContext context = (useForEditInCurrentContext) ? _currentContext : MainEntity.CreateCurrentContext();
            var res = from f in context.pms_JobOrderItem_Files
                      where f.IdJobOrderItem == this.Id
                      select new { file = f.pms_FileInfo, chInfo = (needLoadChangeInfo) ? f.pms_FileInfo.C_ChangeInfo : null };
            foreach (var i in res)
            {
                pms_FileInfo fileInDB = i.file;
                PMS_JobOrderItemFileInfo file = (useForEditInCurrentContext) ? new DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo(fileInDB, context)
                    : new DBServices.PMS.Requisition.PMS_JobOrderItemFileInfo(fileInDB);
                ret.Add(file);
            }
            // Replaces any earlier list and raises a change notification. When no files are
            // linked, the result is an empty list, not null.
            this.Files = ret;
            // Only a context created by this method is disposed. A borrowed current context stays
            // open for its owner.
            if (!useForEditInCurrentContext) context.Dispose();
            return true;
        }
    }
}
