/*
 * Wraps one requisition row, of either the spare-part kind or the job kind, as a change-tracked
 * entity: its columns are notifying properties, and its items, files and inner info are in-memory
 * lists. Static readers load requisitions in one of two ways. The first returns lists in which
 * item counts per status and a has-changes flag come from a single projection query; the second
 * returns one requisition with its files and the items matching its Kind. The Add/Save complex
 * methods run under one transaction scope: the requisition is written first, then items, ship
 * spares and inner infos, then files. Every context gathered in the shared listUsedContext accepts
 * changes only after the scope completes, and is disposed in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Objects.SqlClient;
using BaseLib;
using DBServices.EDM;
using DBServices.UsualEntity;
using System.Transactions;
namespace DBServices.PMS.Requisition
{
    /// <summary>
    /// Представляет объект заявки
    /// </summary>
    public class PMS_Requisition : ChangingEntity<pms_Requisition>
    {
        /// <summary>
        /// Entity set name passed to every base constructor, so the base class resolves this
        /// wrapper against the pms_Requisitions set.
        /// </summary>
        internal static string EntitySetName
        {
            get { return "pms_Requisitions"; }
        }

        /// <summary>
        /// Entity type name kept beside the set name, following the pattern other wrappers use with
        /// Include calls.
        /// </summary>
        internal static string EntityName
        {
            get { return "pms_Requisition"; }
        }

        #region Свойства
        /// <summary>
        /// Free-text description; the setter writes straight into the underlying entity and then
        /// raises change notification for bindings.
        /// </summary>
        public string Description
        {
            get
            {
                return _entity.Description;
            }
            set 
            {
                _entity.Description = value;
                RaisePropertyChanged(() => Description);
            }
        }
        /// <summary>
        /// Port text stored on the entity as is; no validation is done here.
        /// </summary>
        public string Port
        {
            get
            {
                return _entity.Port;
            }
            set
            {
                _entity.Port = value;
                RaisePropertyChanged(() => Port);
            }
        }
        /// <summary>
        /// Kind is stored as an int column and cast both ways. It decides which item collection,
        /// queries and save path apply: Spare uses Items and the spare methods, and any other value
        /// is handled by the job branches.
        /// </summary>
        public RequisitionKind Kind
        {
            get
            {
                return (RequisitionKind)_entity.Kind;
            }
            set
            {
                _entity.Kind = (int)value;
                RaisePropertyChanged(() => Kind);
            }
        }
        /// <summary>
        /// Requisition date, stored without conversion.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return _entity.Date;
            }
            set 
            {
                _entity.Date = value;
                RaisePropertyChanged(() => Date);
            }
        }
        /// <summary>
        /// Status is stored as an int and cast to RequisitionStatus. Its numeric order matters,
        /// because GetByIdWithItems loads inventory info only when Status &gt;= Created. The list
        /// and count queries split requisitions on ClosedByShip.
        /// </summary>
        public RequisitionStatus Status
        {
            get
            {
                return (RequisitionStatus)_entity.Status;
            }
            set
            {
                _entity.Status = (int)value;
                RaisePropertyChanged(() => Status);
            }
        }

        /// <summary>
        /// Ship id; nullable, and the static readers treat a null ship argument as no ship filter.
        /// </summary>
        public int? IdShip
        {
            get
            {
                return _entity.IdShip;
            }
            set
            {
                _entity.IdShip = value;
                RaisePropertyChanged(() => IdShip);
            }
        }
        /// <summary>
        /// Department id is a required int, unlike type and destination, so the Department getter
        /// needs no id check before reading the reference.
        /// </summary>
        public int IdRequisitionDepartment
        {
            get
            {
                return _entity.IdRequisitionDepartment;
            }
            set
            {
                _entity.IdRequisitionDepartment = value;
                RaisePropertyChanged(() => IdRequisitionDepartment);
            }
        }
        /// <summary>
        /// Optional type id; the Type getter reads the reference only when this is set.
        /// </summary>
        public int? IdRequisitionType
        {
            get
            {
                return _entity.IdRequisitionType;
            }
            set
            {
                _entity.IdRequisitionType = value;
                RaisePropertyChanged(() => IdRequisitionType);
            }
        }
        /// <summary>
        /// Optional destination id; the Destination getter reads the reference only when this is
        /// set.
        /// </summary>
        public int? IdRequisitionDestination
        {
            get
            {
                return _entity.IdRequisitionDestination;
            }
            set
            {
                _entity.IdRequisitionDestination = value;
                RaisePropertyChanged(() => IdRequisitionDestination);
            }
        }
        /// <summary>
        /// Urgency flag copied to and from the entity.
        /// </summary>
        public bool IsUrgent
        {
            get
            {
                return _entity.IsUrgent;
            }
            set
            {
                _entity.IsUrgent = value;
                RaisePropertyChanged(() => IsUrgent);
            }
        }
        /// <summary>
        /// Optional deadline for performing the requisition.
        /// </summary>
        public DateTime? PerformToDate
        {
            get
            {
                return _entity.PerformToDate;
            }
            set 
            {
                _entity.PerformToDate = value;
                RaisePropertyChanged(() => PerformToDate);
            }
        }
        /// <summary>
        /// Date of closing. PrepareRequisitionForClosing sets it to DateTime.Today, and the
        /// closed-list date range filters on it.
        /// </summary>
        public DateTime? ClosedDate
        {
            get
            {
                return _entity.ClosedDate;
            }
            set
            {
                _entity.ClosedDate = value;
                RaisePropertyChanged(() => ClosedDate);
            }
        }
        /// <summary>
        /// Comment text addressed to the ship side, stored as is.
        /// </summary>
        public string CommentForShip
        {
            get
            {
                return _entity.CommentForShip;
            }
            set
            {
                _entity.CommentForShip = value;
                RaisePropertyChanged(() => CommentForShip);
            }
        }
        /// <summary>
        /// Flag telling whether the company side created the requisition; stored without further
        /// logic here.
        /// </summary>
        public bool CreatedByCompany
        {
            get
            {
                return _entity.CreatedByCompany;
            }
            set
            {
                _entity.CreatedByCompany = value;
                RaisePropertyChanged(() => CreatedByCompany);
            }
        }

        /// <summary>
        /// Inner info is not loaded lazily. It is null unless GetByIdWithItems loads it
        /// (needLoadInnerInfo) or a caller assigns it. An instance with Id 0 counts as new and is
        /// inserted during Add/Save.
        /// </summary>
        PMS_Requisition_InnerInfo _innerInfo;
        /// <summary>
        /// Внутренняя информация компании
        /// </summary>
        public PMS_Requisition_InnerInfo InnerInfo
        {
            get 
            {
                return _innerInfo;
            }
            set 
            {
                _innerInfo = value;
            }
        }

        /// <summary>
        /// Cached wrapper for the department. It stays null until the getter finds the entity
        /// reference loaded.
        /// </summary>
        PMS_RequisitionDepartment _Department = null;
        /// <summary>
        /// Lazy wrapper. On first read it wraps the entity's department only if the EF reference is
        /// already loaded, for example through the Include in GetByIdWithItems. It never triggers a
        /// load itself, so an unloaded reference yields null.
        /// </summary>
        public PMS_RequisitionDepartment Department
        {
            get
            {
                // Assigns through the property rather than the field, so building the wrapper also
                // raises change notification.
                if(_Department == null && _entity.pms_RequisitionDepartmentReference.IsLoaded)
                    Department = new PMS_RequisitionDepartment(_entity.pms_RequisitionDepartment);
                return _Department;
            }
            set
            {
                _Department = value;
                RaisePropertyChanged(() => Department);
            }
        }

        /// <summary>
        /// Cached wrapper for the requisition type, filled lazily by the getter.
        /// </summary>
        PMS_RequisitionType _Type = null;
        public PMS_RequisitionType Type
        {
            get 
            {
                // All three checks are needed: a null IdRequisitionType means there is no type at
                // all, and an unloaded reference must not be read. Either case returns null.
                if(_Type == null && IdRequisitionType != null && _entity.pms_RequisitionTypeReference.IsLoaded)
                    Type = new PMS_RequisitionType(_entity.pms_RequisitionType);
                return _Type;
            }
            set 
            {
                _Type = value;
                RaisePropertyChanged(() => Type);
            }
        }

        /// <summary>
        /// Cached wrapper for the destination, filled lazily by the getter.
        /// </summary>
        PMS_RequisitionDestination _Destination = null;
        public PMS_RequisitionDestination Destination
        {
            get 
            {
                // Same guard as Type: the wrapper is built only when a destination id exists and
                // the EF reference is already loaded.
                if (_Destination == null && IdRequisitionDestination != null && _entity.pms_RequisitionDestinationReference.IsLoaded)
                    Destination = new PMS_RequisitionDestination(_entity.pms_RequisitionDestination);
                return _Destination;
            }
            set 
            {
                _Destination = value;
                RaisePropertyChanged(() => Destination);
            }
        }

        /// <summary>
        /// Filled only by getAllWithItemsCount from the projection query; on instances from other
        /// paths it stays 0.
        /// </summary>
        int _itemCount;
        /// <summary>
        /// Кол-во записей в заявке
        /// </summary>
        public int ItemCount
        {
            get 
            {
                return _itemCount;
            }
            private set 
            {
                _itemCount = value;
            }
        }
        /// <summary>
        /// Counts items whose status is Delivery, Confirmed or Closed. It is 0 unless the caller
        /// asked for it, and the closed-list reader does not ask.
        /// </summary>
        int _confirmedItemCount;
        /// <summary>
        /// Кол-во подтвержденных записей в заявке
        /// </summary>
        public int ConfirmedItemCount
        {
            get 
            {
                return _confirmedItemCount;
            }
            private set 
            {
                _confirmedItemCount = value;
            }
        }
        /// <summary>
        /// Counts items with status Rejected; filled by both list readers.
        /// </summary>
        int _rejectedItemCount;
        /// <summary>
        /// Кол-во отмененных записей в заявке
        /// </summary>
        public int RejectedItemCount
        {
            get 
            {
                return _rejectedItemCount;
            }
            private set 
            {
                _rejectedItemCount = value;
            }
        }
        /// <summary>
        /// Counts items whose status is Confirmed or Closed, a subset of the confirmed count. With
        /// item statuses Delivery, Confirmed, Closed and Rejected it is 2, while the confirmed
        /// count is 3.
        /// </summary>
        int _deliveriedItemCount;
        /// <summary>
        /// Кол-во доставленных записей в заявке
        /// </summary>
        public int DeliveriedItemCount
        {
            get 
            {
                return _deliveriedItemCount;
            }
            private set 
            {
                _deliveriedItemCount = value;
            }
        }
        /// <summary>
        /// Counts items with status Closed; filled by both list readers.
        /// </summary>
        int _closedItemCount;
        /// <summary>
        /// Кол-во закрытых записей в заявке
        /// </summary>
        public int ClosedItemCount
        {
            get 
            {
                return _closedItemCount;
            }
            private set 
            {
                _closedItemCount = value;
            }
        }
        /// <summary>
        /// Set from the list query. It is true when the requisition's own change info, any of its
        /// items, any requisition file or any item file has IsOldCopyNonEmpty set. Only the
        /// active-list reader computes it; otherwise it is false.
        /// </summary>
        bool _childrenHasChanges;
        /// <summary>
        /// Определяет, есть ли у детей (айтемов или файлов) новые записи. Нужно только во вью.
        /// </summary>
        public bool ChildrenHasChanges
        {
            get 
            {
                return _childrenHasChanges;
            }
            set 
            {
                _childrenHasChanges = value;
            }
        }
        /// <summary>
        /// Spare items of the requisition. GetByIdWithItems fills this list only for non-job kinds,
        /// so for a job requisition it stays null.
        /// </summary>
        List<PMS_SpareOrderItem> _Items = null;
        /// <summary>
        /// Записи запасных частей, входящих в заявку
        /// </summary>
        public List<PMS_SpareOrderItem> Items
        {
            get 
            {
                return _Items;
            }
            set 
            {
                _Items = value;
                RaisePropertyChanged(() => Items);
            }
        }
        /// <summary>
        /// Job items of the requisition. It is filled only when Kind is Job and is otherwise null.
        /// </summary>
        List<PMS_JobOrderItem> _ItemsJob = null;
        /// <summary>
        /// Работы, входящие в заявку
        /// </summary>
        public List<PMS_JobOrderItem> ItemsJob
        {
            get
            {
                return _ItemsJob;
            }
            set
            {
                _ItemsJob = value;
                RaisePropertyChanged(() => ItemsJob);
            }
        }

        /// <summary>
        /// Requisition-level files. GetByIdWithItems always creates this list, even when it is
        /// empty, so callers of that method can iterate it without a null check.
        /// </summary>
        List<PMS_RequisitionFileInfo> _Files = null;
        /// <summary>
        /// Файлы, прикрепленные к заявке
        /// </summary>
        public List<PMS_RequisitionFileInfo> Files
        {
            get 
            {
                return _Files;
            }
            set
            {
                _Files = value;
                RaisePropertyChanged(() => Files);
            }
        }

        /// <summary>
        /// The same variant is returned whatever the Kind, so job requisitions report it too.
        /// </summary>
        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.SpareRequisition; }
        }

        /// <summary>
        /// Определение зависимости объекта от типа менеджера и типа экспорта/импорта
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            // Builds a new descriptor on every read, covering both manager types and two-way
            // export/import.
            get 
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true);
            }
        }
        #endregion

        #region Конструкторы
        /// <summary>
        /// New unsaved requisition for the entity set; the base constructor prepares it.
        /// </summary>
        public PMS_Requisition()
            : base(EntitySetName)
        {
        }
        /// <summary>
        /// Loads an existing requisition by id through the base class, which ends up in
        /// createContextAndEntity.
        /// </summary>
        public PMS_Requisition(int id)
            : base(EntitySetName, id)
        {
        }
        /// <summary>
        /// Wraps an already loaded entity without binding it to a context; the list readers use
        /// this.
        /// </summary>
        internal PMS_Requisition(pms_Requisition entity)
            : base(EntitySetName, entity)
        {
        }
        /// <summary>
        /// Wraps an entity together with the context it came from; GetByIdWithItems uses this in
        /// edit mode so later saves reuse that context.
        /// </summary>
        internal PMS_Requisition(pms_Requisition entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }
        #endregion

        /// <summary>
        /// Opens its own context, loads the row with its change info eagerly, and keeps that
        /// context in _context.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = dbEntity.CreateContext();
            // Single throws when no row or more than one row has this id, so a stale id fails here
            // rather than returning null.
            _entity = _context.pms_Requisitions.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        /// <summary>
        /// Fresh instance that carries over only Kind. That one value is enough for the job/spare
        /// branching that the new object goes through.
        /// </summary>
        internal override ChangingEntity<pms_Requisition> GetNewChangingIC_EntityObject()
        {
            // Kind is copied because GetQueriesFor... and DeleteInTransact choose their queries by
            // it.
            return new PMS_Requisition() { Kind = Kind };
        }

        /// <summary>
        /// Returns the queries for the child records whose change info is collected alongside the
        /// requisition. The requisition's inner info is always included, then either spare items
        /// and their inner infos or job items and their inner infos, depending on Kind.
        /// </summary>
        protected internal override List<IQueryable<IC_LogRecordWithChangeInfo>> GetQueriesForEntitiesForCreatingViewTransformerChangeInfo(MainContext context)
        {
            // The list is built per call; the queries are not executed here.
            List<IQueryable<IC_LogRecordWithChangeInfo>> res = new List<IQueryable<IC_LogRecordWithChangeInfo>>();
            // The inner-info query is added for both kinds.
            res.Add(context.pms_Requisition_InnerInfos.Where(i => i.IdRequisition == Id));
            // Any Kind other than Spare falls through to the job queries.
            if (Kind == RequisitionKind.Spare)
            {
                res.Add(context.pms_SpareOrderItems.Where(i => i.IdRequisition == Id));
                res.Add(context.pms_SpareOrderItem_InnerInfos.Where(i => i.pms_SpareOrderItem.IdRequisition == Id));
            }
            else
            {
                // The job branch adds job items and their inner infos, joined through the item's
                // IdRequisition.
                res.Add(context.pms_JobOrderItems.Where(i => i.IdRequisition == Id));
                res.Add(context.pms_JobOrderItem_InnerInfos.Where(i => i.pms_JobOrderItem.IdRequisition == Id));
            }
            return res;
        }

        #region Service methods

        /// <summary>
        /// Inserts new spare items and requisition files under the caller's transaction. The
        /// requisition must already have its Id, because every child is stamped with it. Either
        /// list may be null, which skips that part.
        /// </summary>
        internal void AddItemsFilesInTransact(List<PMS_SpareOrderItem> items, List<PMS_RequisitionFileInfo> files,  ref List<UsedContext> listUsedContext)
        {
            // Only when Module_IsTypeCompany is set: an inner info with Id 0 is linked to this
            // requisition and inserted before any item.
            if(AppManager.CommonInfo.Module_IsTypeCompany && InnerInfo != null && InnerInfo.Id == 0)
            {
                InnerInfo.IdRequisition = Id;
                InnerInfo.AddInTransact(ref listUsedContext);
            }

            // The items are processed in list order; order matters for the ship-spare reuse below.
            if (items != null)
                foreach(var item in items)
                {
                    // An item has no ship spare when IdSpare_Ship is null or 0. Only items with a
                    // SpareLib can get one, and only when Module_IsTypeCompany is set.
                    if(AppManager.CommonInfo.Module_IsTypeCompany && (item.IdSpare_Ship == null || item.IdSpare_Ship == 0) && item.SpareLib != null)
                    {
                        // The query is lazy and reruns for each item, so it sees ids assigned
                        // earlier in this loop. Example: items A and B both use SpareLib 7 and
                        // neither has a ship spare. A creates ship spare 42, then B finds A with
                        // IdSpare_Ship 42 and reuses it.
                        var ship_spare_iter = items.Where(i => i.SpareLib != null && i.SpareLib.Id == item.SpareLib.Id && i.IdSpare_Ship != null && i.IdSpare_Ship != 0);
                        // Any matching item will do; the first one in list order supplies the id.
                        var first_ship_spare = ship_spare_iter.FirstOrDefault();
                        if (first_ship_spare != null)
                            item.IdSpare_Ship = first_ship_spare.IdSpare_Ship;
                        else
                        {
                            // No item in the batch has a ship spare for this SpareLib yet, so one
                            // is created for IdShip and inserted with its content. Its Id is then
                            // copied onto the item.
                            item.Spare_Ship = PMS_Spare_Ship.CreateSpareForShipFromSpareLib(item.SpareLib, IdShip, true, ChangingEntityManager.SetChangeInfoForNewEntity);
                            item.Spare_Ship.AddWithContentInTransact(ref listUsedContext);
                            item.IdSpare_Ship = item.Spare_Ship.Id;
                        }
                    }
                    // The requisition id is stamped just before insert, so caller-supplied values
                    // are overwritten.
                    item.IdRequisition = Id;
                    item.AddInTransact(ref listUsedContext);
                    // The company branch reads item.InnerInfo without a null check, so every item
                    // needs an InnerInfo when Module_IsTypeCompany is set.
                    if (AppManager.CommonInfo.Module_IsTypeCompany)
                    {
                        // Runs after item.AddInTransact, so the inner info is linked to the item's
                        // id as it stands after the insert.
                        item.InnerInfo.IdSpareOrderItem = item.Id;
                        item.InnerInfo.AddInTransact(ref listUsedContext);
                    }
                }
            // Requisition files are linked through IdOwner to this requisition, then inserted.
            if (files != null)
                foreach (var file in files)
                {
                    file.IdOwner = Id;
                    file.AddInTransact(ref listUsedContext);
                }
        }

        /// <summary>
        /// Inserts files belonging to individual spare items. Each key item must already be saved
        /// with a non-zero Id, so this runs after AddItemsFilesInTransact.
        /// </summary>
        internal void AddFilesForSpareItemsInTransact(List<KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>> itemFilesForAdding, ref List<UsedContext> listUsedContext)
        {
            if (itemFilesForAdding != null)
                foreach(var itemFile in itemFilesForAdding)
                    foreach (var file in itemFile.Value)
                    {
                        // The check sits inside the file loop, so a key item with Id 0 and an
                        // empty file list passes silently. A null file list throws
                        // NullReferenceException.
                        if (itemFile.Key.Id == 0)
                            throw new Exception("Inner exeption: try to add file for not existed spare item!");
                        file.IdOwner = itemFile.Key.Id;
                        file.AddInTransact(ref listUsedContext);
                    }
        }

        /// <summary>
        /// Job counterpart of the item-file insert: each file is owned by a saved job item's Id,
        /// with the same Id 0 guard.
        /// </summary>
        internal void AddFilesForJobItemsInTransact(List<KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>> itemFilesForAdding, ref List<UsedContext> listUsedContext)
        {
            if (itemFilesForAdding != null)
                foreach (var itemFile in itemFilesForAdding)
                    foreach (var file in itemFile.Value)
                    {
                        // As with spare items, the guard fires only when the item actually has
                        // files to add.
                        if (itemFile.Key.Id == 0)
                            throw new Exception("Inner exeption: try to add file for not existed spare item!");
                        file.IdOwner = itemFile.Key.Id;
                        file.AddInTransact(ref listUsedContext);
                }
        }



        /// <summary>
        /// Inserts job items, each followed by its job plan, then requisition files. Every item
        /// must carry a non-null JobPlan.
        /// </summary>
        internal void AddItemsFilesInTransactJob(List<PMS_JobOrderItem> items, List<PMS_RequisitionFileInfo> files, ref List<UsedContext> listUsedContext)
        {
            if (items != null)
            {
                foreach (var item in items)
                {
                    // The plan is captured before the item insert and is written only after it.
                    var plan = item.JobPlan;
                    item.IdRequisition = Id;
                    item.AddInTransact(ref listUsedContext);
                    // The plan is linked to item.Id as it stands after the item insert, which is
                    // why the plan is added second.
                    plan.IdJobOrderItem = item.Id;
                    plan.AddInTransact(ref listUsedContext);     
                }
            }
            if (files != null)
                foreach (var file in files)
                {
                    file.IdOwner = Id;
                    file.AddInTransact(ref listUsedContext);
                }
        }

        /// <summary>
        /// Inserts the requisition's inner info only if it exists and is still new (Id 0).
        /// wasChanged is set only in that case and is left untouched otherwise.
        /// </summary>
        private void AddInnerInfoInTransact(ref bool wasChanged, ref List<UsedContext> listUsedContext)
        {
            if (InnerInfo != null && InnerInfo.Id == 0)
            {
                InnerInfo.IdRequisition = Id;
                InnerInfo.AddInTransact(ref listUsedContext);
                wasChanged = true;
            }
        }

        /// <summary>
        /// Prepares file data for requisition files, spare item files and job item files, then
        /// delegates to the base save. The result is the base result, so file preparation on its
        /// own does not count as a change.
        /// </summary>
        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            // Requisition-level files are prepared first.
            if (Files != null)
                foreach (var file in Files)
                    file.PrepareFileDataBeforSaving();

            // Items without a file list are skipped, so items whose files were never loaded are
            // not touched.
            if (Items != null)
                foreach (var file in Items.Where(i => i.Files != null).SelectMany(i => i.Files))
                    file.PrepareFileDataBeforSaving();

            if (ItemsJob != null)
                foreach (var file in ItemsJob.Where(i => i.Files != null).SelectMany(i => i.Files))
                    file.PrepareFileDataBeforSaving();

            // The change flag comes solely from the base save of the requisition.
            return base.SaveInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Marks spare items and files for deletion inside the transaction. For each item, its
        /// inner info, its files and then the item itself are checked. Requisition-level and
        /// item-level files passed separately also get a removing command tied to IdShip before
        /// their own check.
        /// </summary>
        internal void CheckForDeleteItemsFilesInTransact(List<PMS_SpareOrderItem> items, List<PMS_RequisitionFileInfo> files, List<PMS_SpareOrderItemFileInfo> itemFiles, ref List<UsedContext> listUsedContext)
        {
            if (items != null)
                foreach (var item in items)
                {
                    // Only an inner info that is already saved (Id > 0) is checked for deletion;
                    // an unsaved one has no row.
                    if (item.InnerInfo != null && item.InnerInfo.Id > 0)
                        item.InnerInfo.CheckForDelete();
                    // Files are loaded on demand so the item's files are checked before the item
                    // itself.
                    if (item.Files == null)
                        item.LoadFiles(true);
                    if (item.Files != null)
                        foreach (var file in item.Files)
                            file.CheckForDelete();
                    // The item itself is checked last, after its inner info and files.
                    item.CheckForDelete();
                }
         
            // For each requisition file, a removing command is added when required, then the file
            // is checked for deletion.
            if (files != null)
                foreach (var file in files)
                {
                    // The removing command uses IdShip, so the deletion is tied to this
                    // requisition's ship.
                    RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<PMS_RequisitionFileInfo>(file, false, IdShip, ref listUsedContext);
                    file.CheckForDelete();
                }

            // Item files deleted on their own get the same removing command and deletion check as
            // requisition files.
            if (itemFiles != null)
                foreach (var file in itemFiles)
                {
                    RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<PMS_SpareOrderItemFileInfo>(file, false, IdShip, ref listUsedContext);
                    file.CheckForDelete();
                }
        }

        /// <summary>
        /// Job counterpart of the deletion check. Before each job item's files and the item itself
        /// are checked, its plan is checked and a removing command is added using this
        /// requisition's context.
        /// </summary>
        internal void CheckForDeleteItemsInTransactJob(List<PMS_JobOrderItem> items, List<PMS_RequisitionFileInfo> files, List<PMS_JobOrderItemFileInfo> itemFiles, ref List<UsedContext> listUsedContext)
        {
            if (items != null)
            {
                foreach (var item in items)
                {
                    // JobPlan is read without a null check, so each item to delete needs a plan.
                    item.JobPlan.CheckForDelete_AddRemoveCommand(ref listUsedContext, _context);
                    if (item.Files == null)
                        item.LoadFiles(true);
                    if (item.Files != null)
                        foreach (var file in item.Files)
                            file.CheckForDelete();
                    item.CheckForDelete();
                }
            }


            // Requisition files get a removing command when required, then a deletion check,
            // exactly as in the spare path.
            if (files != null)
                foreach (var file in files)
                {
                    RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<PMS_RequisitionFileInfo>(file, false, IdShip, ref listUsedContext);
                    file.CheckForDelete();
                }

            if (itemFiles != null)
                foreach (var file in itemFiles)
                {
                    RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<PMS_JobOrderItemFileInfo>(file, false, IdShip, ref listUsedContext);
                    file.CheckForDelete();
                }
        }

        /// <summary>
        /// Deletes children before the requisition row: requisition files first, then the
        /// kind-specific records, and finally the base delete. Each child is fetched fresh by this
        /// requisition's Id, so in-memory lists do not affect what is deleted.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // The files are queried from the database by requisition Id instead of using the Files
            // property.
            var files = PMS_RequisitionFileInfo.GetFilesForRequisition(Id);
            foreach (var file in files)
                file.DeleteWithImitatorInTransact(ref listUsedContext);

            // In the spare branch, requisition inner infos are deleted first, then each item's
            // inner infos, files and finally the item.
            if (Kind == RequisitionKind.Spare)
            {
                // This returns a sequence, so every inner-info row linked to the requisition is
                // removed.
                var innerInfo = PMS_Requisition_InnerInfo.GetInnerInfoForRequisition(Id);
                foreach (var info in innerInfo)
                    info.DeleteWithImitatorInTransact(ref listUsedContext);
                // For each spare item, its inner info and files are removed before the item row
                // itself.
                var items = PMS_SpareOrderItem.GetItemsForRequisition(Id);
                foreach (var item in items)
                {
                    var itemInfo = PMS_SpareOrderItem_InnerInfo.GetInnerInfoForRequisition(item.Id);
                    foreach (var info in itemInfo)
                        info.DeleteWithImitatorInTransact(ref listUsedContext);
                    // LoadFiles(false) fills item.Files before the loop reads it.
                    item.LoadFiles(false);
                    foreach (var itemFile in item.Files)
                        itemFile.DeleteWithImitatorInTransact(ref listUsedContext);
                    item.DeleteWithImitatorInTransact(ref listUsedContext);
                }
            }
            else
            {
                // Receives the job plans found alongside the items.
                List<PMS_JobPlan> plans;
                // One call returns the job items and, through the out parameter, their plans.
                var items = PMS_JobOrderItem.GetItemsForRequisition(Id, out plans);
                // Plans are deleted in one batch call, and only when at least one exists.
                if(plans.Count > 0)
                    PMS_JobPlan.DeleteNotExtportedPlanListInTransact(plans, ref listUsedContext);

                // Each job item's files are removed before the item row.
                foreach (var item in items)
                {
                    item.LoadFiles(false);
                    foreach (var itemFile in item.Files)
                        itemFile.DeleteWithImitatorInTransact(ref listUsedContext);
                    item.DeleteWithImitatorInTransact(ref listUsedContext);
                }
            }

            // The base delete of the requisition row runs last, after all dependent rows are gone.
            base.DeleteInTransact(ref listUsedContext);
        }

        
        
        /// <summary>
        /// Builds one projection query per call, so every count comes back in the same round trip
        /// as the requisition row. Each need* flag turns a sub-count on; when it is off, the value
        /// is the constant 0 or false. The context is disposed on return, so the resulting wrappers
        /// are not bound to it.
        /// </summary>
        private static List<PMS_Requisition> getAllWithItemsCount(int? idShip, RequisitionKind requisitionKind, bool getActual, int? idDepartment, bool needLoadChangeInfo, bool needCountConfirmedItem = false, bool needCountRejectedItem = false, bool needCountDeliveryItem = false, bool needCountClosedItem = false, bool needCountHasChanges = false, DateTime? dateFrom = null, DateTime? dateTo = null)
        {
            List<PMS_Requisition> res = new List<PMS_Requisition>();
            using (var bll = dbEntity.CreateContext())
            {
                IQueryable<pms_Requisition> qRequisitions;
                // Change info is eager-loaded only when asked; the projection below still reads
                // C_ChangeInfo for the ChangeInfo record.
                qRequisitions = needLoadChangeInfo ? bll.pms_Requisitions.Include(ChangeInfoRecord.EntityName) : bll.pms_Requisitions;
               
                // A null ship id leaves the query unfiltered, covering every ship.
                if (idShip != null)
                    qRequisitions = qRequisitions.Where(item => item.IdShip == idShip);


                // Kind is compared as its int value, matching how the column stores it.
                qRequisitions = qRequisitions.Where(item => item.Kind == (int)requisitionKind);

                // getActual true keeps every status except ClosedByShip; false keeps only
                // ClosedByShip. The two calls therefore split requisitions into disjoint sets.
                if (getActual)
                    qRequisitions = qRequisitions.Where(i => i.Status != (int)RequisitionStatus.ClosedByShip);
                else
                    qRequisitions = qRequisitions.Where(i => i.Status == (int)RequisitionStatus.ClosedByShip);

                // The date range applies only when both bounds are given, and it includes both
                // ends. With dateFrom given and dateTo null, no date filter is applied.
                if (dateFrom != null && dateTo != null)
                {
                    qRequisitions = qRequisitions.Where(item => item.ClosedDate >= dateFrom && item.ClosedDate <= dateTo);
                }

                // Department filtering is optional and uses the non-nullable department id.
                if (idDepartment != null)
                    qRequisitions = qRequisitions.Where(i => i.IdRequisitionDepartment == idDepartment.Value);

                // The projections differ only in which item collection and file collection they
                // count.
                if (requisitionKind == RequisitionKind.Spare)
                {
                    // Department, type and destination are selected beside the entity so they are
                    // fetched in the same query. The counts use fixed status sets: confirmed
                    // covers Delivery, Confirmed and Closed; delivered covers Confirmed and
                    // Closed; rejected and closed match one status each.
                    var qResult = qRequisitions.Select(i =>
                                                            new
                                                            {
                                                                entity = i,
                                                                changeInfo = i.C_ChangeInfo,
                                                                department = i.pms_RequisitionDepartment,
                                                                type = i.pms_RequisitionType,
                                                                destination = i.pms_RequisitionDestination,
                                                                allItemsCount = i.pms_SpareOrderItems.Count,
                                                                confirmedItemsCount = needCountConfirmedItem ? i.pms_SpareOrderItems.Where(j => j.Status == (int)OrderItemStatus.Delivery || j.Status == (int)OrderItemStatus.Confirmed || j.Status == (int)OrderItemStatus.Closed).Count() : 0,
                                                                rejectedItemsCount = needCountRejectedItem ? i.pms_SpareOrderItems.Where(j => j.Status == (int)OrderItemStatus.Rejected).Count() : 0,
                                                                deliveriedItemsCount = needCountDeliveryItem ? i.pms_SpareOrderItems.Where(j => j.Status == (int)OrderItemStatus.Confirmed || j.Status == (int)OrderItemStatus.Closed).Count() : 0,
                                                                closedItemsCount = needCountClosedItem ? i.pms_SpareOrderItems.Where(j => j.Status == (int)OrderItemStatus.Closed).Count() : 0,
                                                                hasChanges = needCountHasChanges ? (i.C_ChangeInfo.IsOldCopyNonEmpty || i.pms_SpareOrderItems.Where(j => j.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 || i.pms_Requisition_Files.Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 || i.pms_SpareOrderItems.SelectMany(j => j.pms_SpareOrderItem_Files).Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0) : false
                                                            });
                    // Executes the query and wraps each row, copying the computed counts into the
                    // private setters, which nothing else writes.
                    foreach (var item in qResult)
                    {
                        var newPreRequisition = new PMS_Requisition(item.entity);
                        newPreRequisition.ItemCount = item.allItemsCount;
                        newPreRequisition.ConfirmedItemCount = item.confirmedItemsCount;
                        newPreRequisition.RejectedItemCount = item.rejectedItemsCount;
                        newPreRequisition.DeliveriedItemCount = item.deliveriedItemsCount;
                        newPreRequisition.ClosedItemCount = item.closedItemsCount;
                        newPreRequisition.ChildrenHasChanges = item.hasChanges;
                        newPreRequisition.ChangeInfo = new ChangeInfoRecord(item.changeInfo);
                        res.Add(newPreRequisition);
                    }
                }
                else
                {
                    // Job version of the same projection, counting pms_JobOrderItems and job item
                    // files instead.
                    var qResult = qRequisitions.Select(i =>
                                                            new
                                                            {
                                                                entity = i,
                                                                changeInfo = i.C_ChangeInfo,
                                                                department = i.pms_RequisitionDepartment,
                                                                type = i.pms_RequisitionType,
                                                                destination = i.pms_RequisitionDestination,
                                                                allItemsCount = i.pms_JobOrderItems.Count,
                                                                confirmedItemsCount = needCountConfirmedItem ? i.pms_JobOrderItems.Where(j => j.Status == (int)OrderItemStatus.Delivery || j.Status == (int)OrderItemStatus.Confirmed || j.Status == (int)OrderItemStatus.Closed).Count() : 0,
                                                                rejectedItemsCount = needCountRejectedItem ? i.pms_JobOrderItems.Where(j => j.Status == (int)OrderItemStatus.Rejected).Count() : 0,
                                                                deliveriedItemsCount = needCountDeliveryItem ? i.pms_JobOrderItems.Where(j => j.Status == (int)OrderItemStatus.Confirmed || j.Status == (int)OrderItemStatus.Closed).Count() : 0,
                                                                closedItemsCount = needCountClosedItem ? i.pms_JobOrderItems.Where(j => j.Status == (int)OrderItemStatus.Closed).Count() : 0,
                                                                hasChanges = needCountHasChanges ? (i.C_ChangeInfo.IsOldCopyNonEmpty || i.pms_JobOrderItems.Where(j => j.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 || i.pms_Requisition_Files.Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 || i.pms_JobOrderItems.SelectMany(j => j.pms_JobOrderItem_Files).Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0) : false
                                                            });
                    // Same mapping as the spare branch, filling counts, change info and the
                    // children-changed flag.
                    foreach (var item in qResult)
                    {
                        var newPreRequisition = new PMS_Requisition(item.entity);
                        newPreRequisition.ItemCount = item.allItemsCount;
                        newPreRequisition.ConfirmedItemCount = item.confirmedItemsCount;
                        newPreRequisition.RejectedItemCount = item.rejectedItemsCount;
                        newPreRequisition.DeliveriedItemCount = item.deliveriedItemsCount;
                        newPreRequisition.ClosedItemCount = item.closedItemsCount;
                        newPreRequisition.ChangeInfo = new ChangeInfoRecord(item.changeInfo);
                        newPreRequisition.ChildrenHasChanges = item.hasChanges;
                        res.Add(newPreRequisition);
                    }
                }
                // The result list may be empty when nothing matches; it is never null.
                return res;
            }
        }

        /// <summary>
        /// Получает всех активных заявок на корабль. Заодно получает кол-во записей (ещё не закрытых) во всех заявках.
        /// </summary>
        /// <param name="idShip">id корабля</param>
        /// <returns>список активных заявок на корабль</returns>
        public static List<PMS_Requisition> GetAllActiveWithItemsCountForShip(RequisitionKind requisitionKind, int? idShip = null)
        {
            // Reads requisitions that are not ClosedByShip, for any department, with change info
            // eager-loaded and every count and the has-changes flag computed.
            return getAllWithItemsCount(idShip, requisitionKind, true, null, true, true, true, true, true, true);
        }

        /// <summary>
        /// Получает все закрытые заявки на корабль. Заодно получает кол-во записей в всех заявках за определённый период.
        /// </summary>
        /// <param name="idShip"></param>
        /// <returns></returns>
        public static List<PMS_Requisition> GetAllClosedWithItemsCountForShip(int? idDepartment, RequisitionKind requisitionKind, int? idShip = null, DateTime? dateFrom = null, DateTime? dateTo = null)
        {
            // Reads ClosedByShip requisitions, optionally by department and ClosedDate range. Only
            // the rejected and closed counts are computed, so ConfirmedItemCount,
            // DeliveriedItemCount and ChildrenHasChanges stay at their defaults.
            return getAllWithItemsCount(idShip, requisitionKind, false, idDepartment, false, false, true, false, true, false, dateFrom, dateTo);
        }

        /// <summary>
        /// Выбирает конкретную запись из БД со всеми элементами (postionItems).
        /// </summary>
        /// <param name="id">id заявки</param>
        /// <returns></returns>
        public static PMS_Requisition GetByIdWithItems(int id, bool needLoadReferences, bool needLoadInnerInfo, bool needloadInventoryInfo, bool needloadChangeInfo, bool needLoadObject, bool useForEdit)
        {
            // One context serves every query below. It is disposed at the end only when useForEdit
            // is false.
            MainContext bll = dbEntity.CreateContext();

            // The base query is extended with Include calls according to the flags.
            ObjectQuery<pms_Requisition> qRequisition = bll.pms_Requisitions;
            if (needloadChangeInfo)
                qRequisition = qRequisition.Include(ChangeInfoRecord.EntityName);
            if (needLoadReferences)
                qRequisition = qRequisition.Include(PMS_RequisitionDepartment.EntityName).
                                            Include(PMS_RequisitionType.EntityName).
                                            Include(PMS_RequisitionDestination.EntityName);
            // Returns null when no row has this id; SingleOrDefault still throws if several rows
            // match.
            var requisition = qRequisition.SingleOrDefault(i => i.Id == id);
            if (requisition == null)
                return null;

            PMS_Requisition result;
            // In edit mode the wrappers keep the context so later saves run through it; otherwise
            // the requisition is wrapped without a context.
            if (useForEdit)
                result = new PMS_Requisition(requisition, bll);
            else
                result = new PMS_Requisition(requisition);



            // Inner info is loaded only when asked. A requisition without an inner-info row keeps
            // InnerInfo null.
            if (needLoadInnerInfo)
            {
                var innerInfo = bll.pms_Requisition_InnerInfos.SingleOrDefault(i => i.IdRequisition == id);
                if (innerInfo != null)
                    result.InnerInfo = useForEdit ? new PMS_Requisition_InnerInfo(innerInfo, bll) : new PMS_Requisition_InnerInfo(innerInfo);
            }

            // Files is always reset to a new list, so an empty list means no files rather than not
            // loaded.
            result.Files = new List<PMS_RequisitionFileInfo>();
            // The file's change info is selected in the same query, so it is fetched together with
            // the file.
            var files = bll.pms_Requisition_Files.Where(i => i.IdRequisition == id).Select(i => new { file = i.pms_FileInfo, fileChangeInfo = i.pms_FileInfo.C_ChangeInfo });
            foreach (var file in files)
            {
                result.Files.Add(new PMS_RequisitionFileInfo(file.file, bll));
            }


            // Only the collection matching Kind is filled; the other one stays null.
            if (result.Kind == RequisitionKind.Job)
            {
                result.ItemsJob = new List<PMS_JobOrderItem>();
                var jobItems = PMS_JobOrderItem.GetItemsForRequisitionInContextWithCountFiles(id, bll, useForEdit, needLoadInnerInfo, needloadChangeInfo);
                foreach (var ji in jobItems)
                    result.ItemsJob.Add(ji);
            }
            else
            {
                // Spare path: items come with inner info, inventory info, object and change info
                // according to the flags.
                result.Items = new List<PMS_SpareOrderItem>();
                // Inventory info is requested only when the status is Created or later in enum
                // order. For an earlier status it is skipped even if needloadInventoryInfo is
                // true.
                var items = PMS_SpareOrderItem.GetItemsForRequisitionInContextWithCountFiles(id, bll, useForEdit, needLoadInnerInfo,
                    needloadInventoryInfo && result.Status >= RequisitionStatus.Created, needLoadObject, needloadChangeInfo);
                foreach (var item in items)
                    result.Items.Add(item);
            }

            // With useForEdit true the context stays open for the returned object's later saves.
            if(!useForEdit)
                bll.Dispose();
            return result;
        }


        /// <summary>
        /// Counts requisitions of the given kind whose status is not ClosedByShip, optionally
        /// restricted to one ship; a null idShip counts across all ships.
        /// </summary>
        public static int GetNotClosedByCompanyCount(RequisitionKind requisitionKind, int? idShip)
        {
            using(var bll = dbEntity.CreateContext())
            {
                IQueryable<pms_Requisition> qAllReq =  bll.pms_Requisitions;
                //Для кораблей берем только свои заявки
                if (idShip != null)
                    qAllReq = qAllReq.Where(item => item.IdShip == idShip);
                // Runs as a single COUNT query; the Kind cast is part of the query expression.
                return qAllReq.Where(i => (RequisitionKind)i.Kind == requisitionKind && i.Status != (int)RequisitionStatus.ClosedByShip).Count();
            }
        }

        /// <summary>
        /// Counts requisitions of the kind that are not ClosedByShip and have any pending change
        /// flag, using the same four conditions as the ChildrenHasChanges projection.
        /// </summary>
        public static int GetWithChangesCount(RequisitionKind requisitionKind, int? idShip)
        {
            using (var bll = dbEntity.CreateContext())
            {
                IQueryable<pms_Requisition> qAllReq = bll.pms_Requisitions;
                //Для кораблей берем только свои заявки
                if (idShip != null)
                    qAllReq = qAllReq.Where(item => item.IdShip == idShip);
                // The ClosedByShip requisitions are removed before the change test, so closed ones
                // never count.
                qAllReq = qAllReq.Where(i => (RequisitionKind)i.Kind == requisitionKind && i.Status != (int)RequisitionStatus.ClosedByShip);
                // The spare and job branches differ only in the item and item-file collections
                // tested.
                if(requisitionKind == RequisitionKind.Spare)
                    return qAllReq.Where(i => 
                                             i.C_ChangeInfo.IsOldCopyNonEmpty || 
                                             i.pms_SpareOrderItems.Where(j => j.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 ||
                                             i.pms_Requisition_Files.Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 ||
                                             i.pms_SpareOrderItems.SelectMany(j => j.pms_SpareOrderItem_Files).Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0)
                                      .Count();
                else
                    return qAllReq.Where(i =>
                                             i.C_ChangeInfo.IsOldCopyNonEmpty ||
                                             i.pms_JobOrderItems.Where(j => j.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 ||
                                             i.pms_Requisition_Files.Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0 ||
                                             i.pms_JobOrderItems.SelectMany(j => j.pms_JobOrderItem_Files).Where(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty).Count() > 0)
                                      .Count();
            }
        }
        /// <summary>
        /// Определяет, была ли добавлена записи spare, job хотябы раз как выгруженные. С использованием метода MarkAsLastTimeExported
        /// </summary>
        /// <returns></returns>
        public bool WasAnyRequisitionItemsEverImported()
        {
            // Opens its own short-lived context and checks the items of this requisition by Id.
            using (var db = dbEntity.CreateContext())
            {
                // Returns true as soon as any item of the matching kind has a non-null ImportDate
                // in its change info; default(DateTime?) is null. A requisition with no items
                // returns false.
                if(this.Kind == RequisitionKind.Job)
                    return db.pms_JobOrderItems.Where(i => i.IdRequisition == Id).Any(i => i.C_ChangeInfo.ImportDate != default(DateTime?));
                else
                    return db.pms_SpareOrderItems.Where(i => i.IdRequisition == Id).Any(i => i.C_ChangeInfo.ImportDate != default(DateTime?));
            }
        }

        /// <summary>
        /// Производит атомарный комплексный транзакционный метод OMF.Добавление записи.
        /// Для спар.
        /// </summary>
        public virtual void AddComplex(List<PMS_SpareOrderItem> items,
                                               List<PMS_RequisitionFileInfo> files,
                                               List<KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>> itemFiles)
        {
            // The requisition, its items and its files are all written under one transaction
            // scope. If any step throws, Complete is skipped and the scope rolls back on dispose.
            using (var scope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    // The requisition is inserted first so that its Id exists for the children.
                    AddInTransact(ref listUsedContext);
                    AddItemsFilesInTransact(items, files, ref listUsedContext);
                    // Item files go last because they need the ids of the items inserted just
                    // before.
                    AddFilesForSpareItemsInTransact(itemFiles, ref listUsedContext);

                    // Complete is called only after all inserts succeed, and AcceptAllChanges runs
                    // only after that. A failure therefore leaves the tracked changes pending in
                    // each context.
                    scope.Complete();

                    // After the commit, every context that took part resets its tracked state.
                    foreach (var useContext in listUsedContext)
                        useContext.Context.AcceptAllChanges();
                }
                finally
                {
                    // The finally block releases the contexts whether the scope succeeded or
                    // threw.
                    foreach (var useContext in listUsedContext)
                        useContext.DisposeContextOnRequest();
                }
            }
        }

        /// <summary>
        /// Job counterpart of AddComplex, with the same order: requisition, job items with plans
        /// and requisition files, then item files, all in one scope.
        /// </summary>
        public virtual void AddComplexJob( List<PMS_JobOrderItem> items,
                                                        List<PMS_RequisitionFileInfo> files,
                                                        List<KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>> itemFiles)
        {
            using (var scope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    AddInTransact(ref listUsedContext);
                    AddItemsFilesInTransactJob(items, files, ref listUsedContext);
                    AddFilesForJobItemsInTransact(itemFiles, ref listUsedContext);

                    scope.Complete();

                    foreach (var useContext in listUsedContext)
                        useContext.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var useContext in listUsedContext)
                        useContext.DisposeContextOnRequest();
                }
            }
        }

        /// <summary>
        /// Производит атомарный комплексный транзакционный метод OMF.Сохранение записи. Для спар
        /// </summary>
        public virtual bool SaveComplex(List<PMS_SpareOrderItem> itemsForAdding,
                                               List<PMS_SpareOrderItem> itemsForDeleting,
                                               List<PMS_RequisitionFileInfo> filesForAdding,
                                               List<PMS_RequisitionFileInfo> filesForDeleting,
                                               List<KeyValuePair<PMS_SpareOrderItem, List<PMS_SpareOrderItemFileInfo>>> itemFilesForAdding,
                                               List<PMS_SpareOrderItemFileInfo> itemFilesForDeleting)
        {
            // Runs before the transaction: removes deleted items and item files from the in-memory
            // lists and refreshes change info on everything that remains.
            PrepareSpareRequisitionBeforeSaving(itemsForDeleting, itemFilesForDeleting);
            PrepareCommonInfoRequisitionBeforeSaving(filesForDeleting);
            // Accumulates from every step; the method returns true if anything was inserted,
            // deleted through the base save, or reported changed.
            bool wasChanged = false;
            using (var scope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    // Only when Module_IsCompany is set are missing inner infos and ship spares
                    // created. Items must be non-null here because it is iterated without a check.
                    if (AppManager.CommonInfo.Module_IsCompany)
                    {
                        AddInnerInfoInTransact(ref wasChanged, ref listUsedContext);
                        // Each in-memory item with a new (Id 0) inner info gets it linked to the
                        // item's current id and inserted.
                        foreach (var item in Items.Where(i => i.InnerInfo != null && i.InnerInfo.Id == 0))
                        {
                            item.InnerInfo.IdSpareOrderItem = item.Id;
                            item.InnerInfo.AddInTransact(ref listUsedContext);
                            wasChanged = true;
                        }

                        // Every item lacking a ship spare but having a SpareLib gets its own newly
                        // created ship spare for IdShip. Each one is inserted before its id is
                        // copied to the item.
                        foreach (var item in Items.Where(i => (i.IdSpare_Ship == null || i.IdSpare_Ship == 0) && i.SpareLib != null))
                        {
                            var spareShip = PMS_Spare_Ship.CreateSpareForShipFromSpareLib(item.SpareLib, IdShip, true, ChangingEntityManager.SetChangeInfoForNewEntity);
                            spareShip.AddWithContentInTransact(ref listUsedContext);
                            item.IdSpare_Ship = spareShip.Id;
                            wasChanged = true;
                        }
                    }
                    // Deletion checks run before the main save so the removals are part of the
                    // same save.
                    CheckForDeleteItemsFilesInTransact(itemsForDeleting, filesForDeleting, itemFilesForDeleting, ref listUsedContext);

                    // The base save result is OR-ed in, so an earlier true is kept.
                    wasChanged |= SaveInTransact(ref listUsedContext);

                    // New items and files are inserted after the save, using the requisition's
                    // existing Id.
                    AddItemsFilesInTransact(itemsForAdding, filesForAdding, ref listUsedContext);
                    AddFilesForSpareItemsInTransact(itemFilesForAdding, ref listUsedContext);
                    // Any non-empty adding list counts as a change. With empty lists and no other
                    // change, the result stays false.
                    if (itemsForAdding != null)
                        wasChanged |= itemsForAdding.Count > 0;
                    if (filesForAdding != null)
                        wasChanged |= filesForAdding.Count > 0;
                    if (itemFilesForAdding != null)
                        wasChanged |= itemFilesForAdding.Count > 0;

                    // The commit happens only after every step above succeeded; AcceptAllChanges
                    // follows it.
                    scope.Complete();

                    foreach (var useContext in listUsedContext)
                        useContext.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var useContext in listUsedContext)
                        useContext.DisposeContextOnRequest();
                }

            }
            return wasChanged;
        }

        /// <summary>
        /// Job counterpart of SaveComplex. It also marks the plans of rejected items as deleted
        /// and, for itemsForModify, saves a fresh change-info imitator per plan through
        /// updateChangeInfoMethod. ItemsJob must be non-null, and every item must have a JobPlan.
        /// </summary>
        public virtual bool SaveComplexJob(List<PMS_JobOrderItem> itemsForAdding,
                                               List<PMS_JobOrderItem> itemsForDeleting,
                                                List<PMS_JobOrderItem> itemsForModify,
                                               List<PMS_RequisitionFileInfo> filesForAdding,
                                               List<PMS_RequisitionFileInfo> filesForDeleting,
                                               List<KeyValuePair<PMS_JobOrderItem, List<PMS_JobOrderItemFileInfo>>> itemFilesForAdding,
                                               List<PMS_JobOrderItemFileInfo> itemFilesForDeleting, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoMethod)
        {
            // Trims deleted job items and item files from the lists and refreshes change info
            // before the transaction opens.
            PrepareJobRequisitionBeforeSaving(itemsForDeleting, itemFilesForDeleting);
            PrepareCommonInfoRequisitionBeforeSaving(filesForDeleting);
            bool wasChanged = false;
            using (var scope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    if (AppManager.CommonInfo.Module_IsCompany)
                    {
                        AddInnerInfoInTransact(ref wasChanged, ref listUsedContext);
                        foreach (var item in ItemsJob.Where(i => i.InnerInfo != null && i.InnerInfo.Id == 0))
                        {
                            item.InnerInfo.IdJobOrderItem = item.Id;
                            item.InnerInfo.AddInTransact(ref listUsedContext);
                            wasChanged = true;
                        }
                    }
                    
                    // This runs whether or not the company module is set. Each item with status
                    // Rejected whose plan is not yet Deleted has its plan set to Deleted and gets
                    // a removing command for IdShip stamped with the current time. Already deleted
                    // plans are skipped, so repeated saves add no duplicate commands.
                    foreach (var plan in ItemsJob.Where(i => i.JobPlan.Result != JobPlanResult.Deleted && i.Status.HasValue && i.Status.Value == OrderItemStatus.Rejected))
                    {
                        plan.JobPlan.Result = JobPlanResult.Deleted;
                        // The command is created on the plan first and then queued into the
                        // transaction by the manager.
                        plan.JobPlan.CreateRemovingCommand(IdShip, DateTime.Now, false);
                        ChangingEntityManager.AddRemoveCommandInTransact(plan.JobPlan.RemoveCommand, ref listUsedContext);
                        wasChanged = true;
                    }

                    CheckForDeleteItemsInTransactJob(itemsForDeleting, filesForDeleting, itemFilesForDeleting, ref listUsedContext);

                    wasChanged |= SaveInTransact(ref listUsedContext);

                    AddItemsFilesInTransactJob(itemsForAdding, filesForAdding, ref listUsedContext);
                    AddFilesForJobItemsInTransact(itemFilesForAdding, ref listUsedContext);
                    if (itemsForAdding != null)
                        wasChanged |= itemsForAdding.Count > 0;
                    if (filesForAdding != null)
                        wasChanged |= filesForAdding.Count > 0;
                    if (itemFilesForAdding != null)
                        wasChanged |= itemFilesForAdding.Count > 0;

                    // Each modified item's plan gets a new change-info imitator attached to a new
                    // context. The caller's updateChangeInfoMethod updates it, and it is saved in
                    // the same transaction.
                    if(itemsForModify != null)
                        foreach (var item in itemsForModify)
                        {
                            // The imitator replaces the plan's ChangeInfo before the update method
                            // runs, so the update is applied to the imitator.
                            item.JobPlan.ChangeInfo = ChangingEntityManager.CreateChangeInfoImitator(item.JobPlan);
                            item.JobPlan.ChangeInfo.AttachEntityToNewContext();
                            updateChangeInfoMethod(item.JobPlan, true);
                            item.JobPlan.ChangeInfo.SaveInTransact(ref listUsedContext);
                        }

                    // The commit happens only after every plan update and insert has succeeded.
                    scope.Complete();

                    foreach (var useContext in listUsedContext)
                        useContext.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var useContext in listUsedContext)
                        useContext.DisposeContextOnRequest();
                }

            }
            return wasChanged;
        }

        /// <summary>
        /// Готовит заявку к сохранению. Для спар.
        /// </summary>
        private void PrepareSpareRequisitionBeforeSaving(List<PMS_SpareOrderItem> itemsForDeleting, List<PMS_SpareOrderItemFileInfo> itemFilesForDeleting)
        {
            // Does nothing when Items was never loaded.
            if (Items != null)
            {
                // Matching is by Id only. For example, deleting Ids {5, 8} from Items with Ids {5,
                // 6, 8} leaves {6}; an unsaved entry with Id 0 in the delete list would also
                // remove every unsaved item.
                if (itemsForDeleting != null)
                    Items.RemoveAll(f => itemsForDeleting.Select(i => i.Id).Contains(f.Id));
                // Change info is refreshed for every remaining item.
                foreach (var item in Items)
                {
                    item.UpdateChangeInfo();
                    // Only an inner info that is already saved gets its change info refreshed; new
                    // ones are inserted later in the transaction.
                    if (item.InnerInfo != null && item.InnerInfo.Id > 0)
                        item.InnerInfo.UpdateChangeInfo();
                    // Items whose files were never loaded are skipped.
                    if (item.Files != null)
                    {
                        // Deleted item files are dropped by Id before the remaining files are
                        // refreshed.
                        if(itemFilesForDeleting != null)
                            item.Files.RemoveAll(i => itemFilesForDeleting.Select(j => j.Id).Contains(i.Id));
                        foreach (var file in item.Files)
                            file.UpdateChangeInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Готовит заявку к сохранению. Для работ.
        /// </summary>
        private void PrepareJobRequisitionBeforeSaving(List<PMS_JobOrderItem> itemsForDeleting, List<PMS_JobOrderItemFileInfo> itemFilesForDeleting)
        {
            // Same trimming and refresh as the spare version, applied to ItemsJob.
            if (ItemsJob != null)
            {
                // Job items to delete are removed from ItemsJob by Id, with the same Id matching
                // as the spare version.
                if (itemsForDeleting != null)
                    ItemsJob.RemoveAll(f => itemsForDeleting.Select(i => i.Id).Contains(f.Id));
                foreach (var item in ItemsJob)
                {
                    item.UpdateChangeInfo();
                    if (item.InnerInfo != null && item.InnerInfo.Id > 0)
                        item.InnerInfo.UpdateChangeInfo();
                    if (item.Files != null)
                    {
                        if (itemFilesForDeleting != null)
                            item.Files.RemoveAll(i => itemFilesForDeleting.Select(j => j.Id).Contains(i.Id));
                        foreach (var file in item.Files)
                            file.UpdateChangeInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Готовит заявку к сохранению. Общая часть.
        /// </summary>
        private void PrepareCommonInfoRequisitionBeforeSaving(List<PMS_RequisitionFileInfo> filesForDeleting)
        {
            // The requisition's own change info is refreshed first, before its files and inner
            // info.
            UpdateChangeInfo();
            if (Files != null)
            {
                // Deleted requisition files are dropped from Files by Id so that only kept files
                // are refreshed.
                if (filesForDeleting != null)
                    Files.RemoveAll(f => filesForDeleting.Select(i => i.Id).Contains(f.Id));
                foreach (var file in Files)
                    file.UpdateChangeInfo();
            }
            // As with items, only a saved inner info has its change info refreshed.
            if (InnerInfo != null && InnerInfo.Id > 0)
                    InnerInfo.UpdateChangeInfo();
        }

        /// <summary>
        /// Creates an imitator of the requisition, attaches it to a new context, sets
        /// ClosedByCompany and saves it on its own. The status is set on the imitator, not on the
        /// object passed in.
        /// </summary>
        public static void MoveToHistory(PMS_Requisition requisition)
        {
            // The cast yields null if the imitator is not a PMS_Requisition, and the next line
            // would then throw.
            var imitator = requisition.CreateSelfImitator() as PMS_Requisition;
            imitator.AttachEntityToNewContext();
            // ClosedDate is left unchanged here, unlike in the ship-side close.
            imitator.Status = RequisitionStatus.ClosedByCompany;
            imitator.Save();
        }

        /// <summary>
        /// Ship-side close: builds the closing imitator and saves it immediately, outside any
        /// shared transaction.
        /// </summary>
        public static void Close(PMS_Requisition requisiton)
        {
            // The preparation step is separate so that other code in this assembly can obtain the
            // imitator and save it differently.
            var imitator = PrepareRequisitionForClosing(requisiton);
            imitator.Save();
        }

        /// <summary>
        /// Создает имитатор и выставляет ему статус Закрыт кораблем и дату закрытия.
        /// </summary>
        /// <param name="requisiton"></param>
        /// <returns></returns>
        internal static PMS_Requisition PrepareRequisitionForClosing(PMS_Requisition requisiton)
        {
            // The imitator gets its own new context, so the caller's object and context are not
            // the ones written.
            var result = requisiton.CreateSelfImitator() as PMS_Requisition;
            result.AttachEntityToNewContext();
            // ClosedByShip is the status that the active/closed list readers and both count
            // methods split on.
            result.Status = RequisitionStatus.ClosedByShip;
            // DateTime.Today has no time part, so a closed-list range ending on that day still
            // includes the requisition.
            result.ClosedDate = DateTime.Today;
            return result;
        }

        #endregion

        #region Methods for work with Watched
        /// <summary>
        /// value true calls SetNotWathced, which sets IsOldCopyNonEmpty; value false calls
        /// SetWatched, which clears the flag on the requisition and all its children. Those flags
        /// drive ChildrenHasChanges and GetWithChangesCount.
        /// </summary>
        public static void SetWatchedValue(PMS_Requisition requisition, bool value)
        {
            // The branches follow the flag as described: true sets IsOldCopyNonEmpty, false clears
            // it.
            if(value)
                SetNotWathced(requisition);
            else
                SetWatched(requisition);
        }

        /// <summary>
        /// Only the requisition's own change info is flagged, through an imitator loaded by
        /// IdChangeInfo. Because the change-count query tests the requisition's flag too, this
        /// alone makes the requisition count as changed.
        /// </summary>
        private static void SetNotWathced(PMS_Requisition requisition)
        {
            // The imitator is built from the change-info id alone, without loading the
            // requisition.
            var changeInfoImitator = ChangingEntityManager.CreateChangeInfoImitator(requisition.IdChangeInfo);
            changeInfoImitator.AttachEntityToNewContext();
            // The flag is set on the imitator and saved immediately, without a transaction scope.
            changeInfoImitator.IsOldCopyNonEmpty = true;
            changeInfoImitator.Save();
        }

        /// <summary>
        /// Reloads the requisition in edit mode with change info and no other extras, clears
        /// IsOldCopyNonEmpty on it, its files, its items and their files, and saves everything in
        /// one scope. A requisition removed in the meantime makes GetByIdWithItems return null, and
        /// the next access throws.
        /// </summary>
        private static void SetWatched(PMS_Requisition requisition)
        {
            // Получаем заявку со всеми файлами. Спариваем, у каждого файла дополнительно устанавливаем isOldCopyNotEmpty в false. Этим самим делается пометка, что данные объекты уже просмотрены.
            //Делаем транзакцию, обновляем файлы в заявке в таблице ChangeInfo. Делаем подтверждение, и все файлы в заявке обновляются с новым полем. Все! 
            var requisitionImitator = GetByIdWithItems(requisition.Id, false, false, false, true, false, true);
            using (var scope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    // The requisition's own flag is cleared before any child flag.
                    requisitionImitator.ChangeInfo.IsOldCopyNonEmpty = false;
                    foreach (var file in requisitionImitator.Files)
                    {
                        file.ChangeInfo.IsOldCopyNonEmpty = false;
                    }
                    // Only the collection matching Kind is filled by GetByIdWithItems, so the
                    // branch must follow Kind.
                    if (requisitionImitator.Kind == RequisitionKind.Spare)
                    {
                        foreach (var item in requisitionImitator.Items)
                        {
                            item.ChangeInfo.IsOldCopyNonEmpty = false;
                            // Item files are not loaded by GetByIdWithItems, so they are loaded
                            // here before their flags are cleared.
                            item.LoadFiles(true, true);
                            foreach (var file in item.Files)
                                file.ChangeInfo.IsOldCopyNonEmpty = false;
                        }
                    }
                    else
                    {
                        foreach (var item in requisitionImitator.ItemsJob)
                        {
                            item.ChangeInfo.IsOldCopyNonEmpty = false;
                            item.LoadFiles(true, true);
                            foreach (var file in item.Files)
                                file.ChangeInfo.IsOldCopyNonEmpty = false;
                        }
                    }

                    // A single save call on the reloaded requisition covers the whole write inside
                    // the scope.
                    requisitionImitator.SaveInTransact(ref listUsedContext);

                    // The commit comes only after the save; AcceptAllChanges runs after it and the
                    // contexts are released in finally.
                    scope.Complete();

                    foreach (var useContext in listUsedContext)
                        useContext.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var useContext in listUsedContext)
                        useContext.DisposeContextOnRequest();
                }
            }
        }
        #endregion
    }
}
