/*
 * Wraps one spare order item row in a change-tracked object, exposing its columns as properties
 * that raise change notifications and building wrapper objects for related rows only when the
 * underlying Entity Framework reference is already loaded. Static read methods query a context and
 * wrap each row. Wrappers built with a context stay bound to it for editing, while those built
 * from a disposed context are read-only snapshots. Files are kept in a separate list that is
 * filled by LoadFiles or GetItemByIdForEdit and prepared by SaveInTransact. CloseItem saves the
 * item together with its inventory record, store reception and file changes in one transaction,
 * accepting context changes only after the transaction completes.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.PMS.FileInfo;

#endregion

namespace DBServices.PMS.Requisition
{
    public class PMS_SpareOrderItem : ChangingEntity<pms_SpareOrderItem>
    {
        /// <summary>
        /// Wrapper caches for related rows, filled lazily by the getters below or assigned by
        /// callers.
        /// </summary>
        private PMS_RequisitionDepartment _Department;
        private PMS_Requisition _Requisition;
        private PMS_Object _Object;
        private PMS_SpareLib _SpareLib;
        private PMS_Spare_Ship _Spare_Ship;
        /// <summary>
        /// Stays null until LoadFiles, GetItemByIdForEdit or a caller assigns it; SaveInTransact
        /// and CloseItem skip file work while it is null.
        /// </summary>
        private List<PMS_SpareOrderItemFileInfo> _Files;
        private PMS_SpareOrderItem_InnerInfo _innerInfo;
        private PMS_StoreInventoryRecord _inventoryRecord;
        /// <summary>
        /// Set only by GetItemsForRequisitionInContextWithCountFiles; LoadFiles does not update it.
        /// </summary>
        private int _filesCount;

        #region Properties

        internal static string EntitySetName { get { return "pms_SpareOrderItems"; } }

        internal static string EntityName { get { return "pms_SpareOrderItem"; } }

        /// <summary>
        /// Stored as a nullable int column and cast to and from the enum on each access.
        /// </summary>
        public OrderItemStatus? Status
        {
            get { return (OrderItemStatus?) _entity.Status; }
            set
            {
                _entity.Status = (int?) value;
                RaisePropertyChanged(() => Status);
            }
        }

        public int? IdSpare_Ship
        {
            get { return _entity.IdSpare_Ship; }
            set
            {
                _entity.IdSpare_Ship = value;
                RaisePropertyChanged(() => IdSpare_Ship);
            }
        }

        public string OtherSpareName
        {
            get { return _entity.OtherSpareName; }
            set
            {
                _entity.OtherSpareName = value;
                RaisePropertyChanged(() => OtherSpareName);
            }
        }

        /// <summary>
        /// Stored as a nullable int column and cast to and from the UnitValue enum.
        /// </summary>
        public UnitValue? OtherSpareUnit
        {
            get { return (UnitValue?)_entity.OtherSpareUnit; }
            set
            {
                _entity.OtherSpareUnit = (int?) value;
                RaisePropertyChanged(() => OtherSpareUnit);
            }
        }

        public decimal Number
        {
            get { return _entity.Number; }
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        public decimal? NumberConfirm
        {
            get { return _entity.NumberConfirm; }
            set
            {
                _entity.NumberConfirm = value;
                RaisePropertyChanged(() => NumberConfirm);
            }
        }

        public decimal? NumberReceipt
        {
            get { return _entity.NumberReceipt; }
            set
            {
                _entity.NumberReceipt = value;
                RaisePropertyChanged(() => NumberReceipt);
            }
        }

        public int? IdRequisition
        {
            get { return _entity.IdRequisition; }
            set
            {
                _entity.IdRequisition = value;
                RaisePropertyChanged(() => IdRequisition);
            }
        }

        public string Note
        {
            get { return _entity.Note; }
            set
            {
                _entity.Note = value;
                RaisePropertyChanged(() => Note);
            }
        }

        public string Port
        {
            get { return _entity.Port; }
            set
            {
                _entity.Port = value;
                RaisePropertyChanged(() => Port);
            }
        }

        public DateTime? DateReceipt
        {
            get { return _entity.DateReceipt; }
            set
            {
                _entity.DateReceipt = value;
                RaisePropertyChanged(() => DateReceipt);
            }
        }

        public int? IdRequisitionDepartment
        {
            get { return _entity.IdRequisitionDepartment; }
            set
            {
                _entity.IdRequisitionDepartment = value;
                RaisePropertyChanged(() => IdRequisitionDepartment);
            }
        }

        public string CommentForShip
        {
            get { return _entity.CommentForShip; }
            set
            {
                _entity.CommentForShip = value;
                RaisePropertyChanged(() => CommentForShip);
            }
        }

        /// <summary>
        /// Plain fields with no change notification; filled only when the list loader is asked for
        /// them, or by callers.
        /// </summary>
        public PMS_SpareOrderItem_InnerInfo InnerInfo
        {
            get { return _innerInfo; }
            set { _innerInfo = value; }
        }

        public PMS_StoreInventoryRecord InventoryRecord
        {
            get { return _inventoryRecord; }
            set { _inventoryRecord = value; }
        }

        public PMS_RequisitionDepartment Department
        {
            get
            {
                // Wraps the related row only once: when the id is set, nothing is cached yet and
                // the reference is loaded. Assigning through the property also raises the change
                // notification.
                if (IdRequisitionDepartment != null && _Department == null && _entity.pms_RequisitionDepartmentReference.IsLoaded)
                    Department = new PMS_RequisitionDepartment(_entity.pms_RequisitionDepartment);

                return _Department;
            }
            set
            {
                _Department = value;
                RaisePropertyChanged(() => Department);
            }
        }

        public PMS_Requisition Requisition
        {
            get
            {
                // There is no cache check here. While the reference is loaded, each read wraps the
                // entity again and replaces any value set through the setter.
                if (IdRequisition != null && _entity.pms_RequisitionReference.IsLoaded)
                    _Requisition = new PMS_Requisition(_entity.pms_Requisition);

                return _Requisition;
            }
            set { _Requisition = value; RaisePropertyChanged(() => Requisition);}
        }

        public PMS_Object Object
        {
            get
            {
                if (IdObject != null && _Object == null && _entity.pms_ObjectReference.IsLoaded)
                    _Object = new PMS_Object(_entity.pms_Object);

                return _Object;
            }
            set
            {
                _Object = value;
                RaisePropertyChanged(() => Object);
            }
        }

        public PMS_SpareLib SpareLib
        {
            get
            {
                // Both hops must be loaded: the ship spare reference and, under it, the library
                // reference. Otherwise the getter returns whatever is cached, which may be null.
                if (IdSpare_Ship != null && _SpareLib == null && _entity.pms_Spare_ShipReference.IsLoaded && _entity.pms_Spare_Ship.pms_SpareLibReference.IsLoaded)
                    _SpareLib = new PMS_SpareLib(_entity.pms_Spare_Ship.pms_SpareLib);

                return _SpareLib;
            }
            set { _SpareLib = value; RaisePropertyChanged(() => SpareLib); }
        }

        public PMS_Spare_Ship Spare_Ship
        {
            get
            {
                // Like Requisition, this rebuilds the wrapper on every read while the reference is
                // loaded.
                if (IdSpare_Ship != null && _entity.pms_Spare_ShipReference.IsLoaded)
                    _Spare_Ship = new PMS_Spare_Ship(_entity.pms_Spare_Ship);

                return _Spare_Ship;
            }
            set { _Spare_Ship = value; RaisePropertyChanged(() => Spare_Ship); }
        }

        public List<PMS_SpareOrderItemFileInfo> Files
        {
            get { return _Files; }
            set { _Files = value; RaisePropertyChanged(() => Files); }
        }

        public int FilesCount
        {
            get { return _filesCount; }
            // Private so that the count comes only from the database query in the list loader.
            private set { _filesCount = value; }
        }

        public int? IdObject
        {
            get { return _entity.IdObject; }
            set { _entity.IdObject = value;  RaisePropertyChanged(()=>IdObject);}
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.SpareOrderItem; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // A fresh instance is built on every read.
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both,
                                                     ChangingEntitySpecificity.ExportImportType.TwoWay, true);
            }
        }

        #endregion

        #region Constructors

        public PMS_SpareOrderItem() : base(EntitySetName) { }
        public PMS_SpareOrderItem(int id) : base(EntitySetName, id) { }
        internal PMS_SpareOrderItem(pms_SpareOrderItem entity) : base(EntitySetName, entity) { }
        internal PMS_SpareOrderItem(pms_SpareOrderItem entity, MainContext context) : base(EntitySetName, entity, context) { }

        #endregion

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row, or more than one row, has the id.
            _entity = _context.pms_SpareOrderItems.Single(item => item.Id == id);
        }

        internal override ChangingEntity<pms_SpareOrderItem> GetNewChangingIC_EntityObject()
        {
            return new PMS_SpareOrderItem();
        }

        #region Read methods

        /// <summary>
        /// Loads all items of a requisition in one query, with their related rows and a file count.
        /// The flags decide which optional data is fetched. With useForEdit, each wrapper is bound
        /// to the caller's context, which the caller owns; this method never disposes it.
        /// </summary>
        internal static List<PMS_SpareOrderItem> GetItemsForRequisitionInContextWithCountFiles(int idReq, MainContext context, bool useForEdit, bool needLoadInnerInfo, bool needloadInventoryInfo, bool needLoadObject, bool needLoadChangeInfo)
        {
            // Projecting related rows in the same query avoids a round trip per item. Members
            // guarded by a false flag become null, so they are not fetched. FilesCount is counted
            // in the database instead of loading the files.
            var query = context.pms_SpareOrderItems.Where(i => i.IdRequisition == idReq).Select
                (i => new
                {
                    Item = i,
                    Spare_Ship = i.pms_Spare_Ship,
                    SpareLib = i.pms_Spare_Ship.pms_SpareLib,
                    ManufacturerCatalog = i.pms_Spare_Ship.pms_SpareLib.pms_SpareManufacturerCatalog,
                    ChangeInfo = needLoadChangeInfo?i.C_ChangeInfo:null,
                    InnerInfo=needLoadInnerInfo? (i.pms_SpareOrderItem_InnerInfos.FirstOrDefault()) : null,
                    InventoryInfo=needloadInventoryInfo && !i.NumberReceipt.HasValue ? (i.pms_StoreInventoryRecords.FirstOrDefault()):null,
                    Object = needLoadObject ?  i.pms_Object : null,
                    TObject = needLoadObject ? i.pms_Object.pms_TObject : null,
                    FilesCount = i.pms_SpareOrderItem_Files.Count,
                });

            var result = query.ToList();

            var list = new List<PMS_SpareOrderItem>();

            foreach (var item in result)
            {
                var entity = item.Item;

                // Edit wrappers share the given context so they can be saved in it. The others are
                // detached from it.
                var spareOrderItem = useForEdit ? new PMS_SpareOrderItem(entity, context) : new PMS_SpareOrderItem(entity);

                spareOrderItem.FilesCount = item.FilesCount;

                // Only the first inner info row is used, and it follows the same edit or read-only
                // binding as the item.
                if (needLoadInnerInfo && item.InnerInfo != null)
                    spareOrderItem.InnerInfo = useForEdit ? new PMS_SpareOrderItem_InnerInfo(item.InnerInfo, context) : new PMS_SpareOrderItem_InnerInfo(item.InnerInfo);

                if (needloadInventoryInfo && item.InventoryInfo != null)
                    spareOrderItem.InventoryRecord = new PMS_StoreInventoryRecord(item.InventoryInfo);

                list.Add(spareOrderItem);
            }

            return list;
        }

        /// <summary>
        /// Prepares each file's data for saving before the base class saves the item. CloseItem
        /// calls this after removing deleted files from Files, so those files are not prepared.
        /// </summary>
        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            //prepare files
            if (Files != null)
                foreach (var item in Files)
                {
                    item.PrepareFileDataBeforSaving(true);
                }

            return base.SaveInTransact(ref listUsedContext);
        }

        public static PMS_SpareOrderItem GetItemByIdForEdit(int idItem, bool loadFiles)
        {
            // The context is not disposed here, because the returned wrapper stays bound to it for
            // editing.
            var context = CreateCurrentContext();

            // The include path is built from entity names: ship spare, then library, then
            // manufacturer catalog, plus the object reference, so the lazy getters find them
            // loaded.
            var query = context.pms_SpareOrderItems
                .Include(string.Format("{0}.{1}.{2}", PMS_Spare_Ship.EntityName, PMS_SpareLib.EntityName,PMS_SpareManufacturerCatalog.EntityName))
                .Include(PMS_Object.EntityName);

            // Also includes the file link rows and, through them, the file info rows.
            if(loadFiles)
                query = query.Include(string.Format("{0}.{1}",PMS_SpareOrderItemFileInfo.RefEntitySetName, PMS_OwnerFileInfo<pms_SpareOrderItem_File>.EntityName));

            var entity = query.Where(f => f.Id == idItem).Single();

            if (entity == null)
                return null;

            PMS_SpareOrderItem spareOrderItem = new PMS_SpareOrderItem(entity, context);

            // When loadFiles is false, Files stays null rather than empty.
            if (loadFiles)
                if (entity.pms_SpareOrderItem_Files.IsLoaded)
                {
                    var files = new List<PMS_SpareOrderItemFileInfo>();

                    foreach (var item in entity.pms_SpareOrderItem_Files)
                        files.Add(new PMS_SpareOrderItemFileInfo(item.pms_FileInfo, context));

                    spareOrderItem.Files = files;
                }

            return spareOrderItem;
        }

        public static List<PMS_SpareOrderItem> GetItemsForRequisition(int idRequisition)
        {
            var items = new List<PMS_SpareOrderItem>();

            // The context is disposed on leaving the block, so these wrappers are read-only
            // snapshots with no related references loaded.
            using (var context = CreateCurrentContext())
            {
                var resultItems = context.pms_SpareOrderItems.Where(f => f.IdRequisition == idRequisition).ToList();

                foreach (var item in resultItems)
                    items.Add(new PMS_SpareOrderItem(item));
            }

            return items;
        }

        internal static List<PMS_SpareOrderItem> GetItemsBySpare_Ship(int idSpareShip)
        {
            var items = new List<PMS_SpareOrderItem>();

            using (var context = CreateCurrentContext())
            {
                var resultItems = context.pms_SpareOrderItems.Where(f => f.IdSpare_Ship == idSpareShip).ToList();

                foreach (var item in resultItems)
                    items.Add(new PMS_SpareOrderItem(item));
            }

            return items;
        }

        public static bool IsAlreadyExistedItemsForSpareLib(int idSpareLib)
        {
            using (var context = CreateCurrentContext())
            {
                // Filters through the ship spare navigation, so it matches any order item whose
                // ship spare belongs to the library.
                return context.pms_SpareOrderItems.Any(item => item.pms_Spare_Ship.IdSpareLib == idSpareLib);
            }
        }

        public static bool IsAlreadyExistedItemsForSpare_Ship(int idSpareShip)
        {
            using (var context = CreateCurrentContext())
            {
                return context.pms_SpareOrderItems.Any(item => item.IdSpare_Ship == idSpareShip);
            }
        }

        #endregion

        /// <summary>
        /// Replaces Files with the file infos linked to this item. It returns false without
        /// changing anything when the item has no stored id (Id &lt;= 0), or when edit mode is
        /// asked for but no current context exists.
        /// </summary>
        public bool LoadFiles(bool useForEditInCurrentContext,bool needLoadChangeInfo=false)
        {
            if (Id <= 0)
                return false;

            if (useForEditInCurrentContext && _currentContext == null)
                return false;

            var result = new List<PMS_SpareOrderItemFileInfo>();

            // In edit mode the item's own context is reused so the files can be saved with it.
            // Otherwise a temporary context is created and disposed at the end.
            var c = useForEditInCurrentContext ? _currentContext : CreateCurrentContext();

            var select = c.pms_SpareOrderItem_Files
                .Where(f => f.IdSpareOrderItem == Id).Select(f => new
                                                                      {
                                                                          file = f.pms_FileInfo,
                                                                          chInfo = needLoadChangeInfo ? f.pms_FileInfo.C_ChangeInfo : null,
                                                                      });

            // The query runs here, while the context is still open.
            foreach (var item in select)
            {
                var file = useForEditInCurrentContext ? new PMS_SpareOrderItemFileInfo(item.file, c) : new PMS_SpareOrderItemFileInfo(item.file);
                
                result.Add(file);
            }

                

            Files = result;

            // Only the temporary context is disposed; the shared edit context stays open.
            if (!useForEditInCurrentContext)
                c.Dispose();

            return true;
        }

        /// <summary>
        /// Saves a closed item in one transaction. It can register the reception in the store,
        /// remove and add files, and save the item's own changes. Any exception leaves the
        /// transaction incomplete and propagates after the contexts are disposed.
        /// </summary>
        public static void CloseItem(PMS_SpareOrderItem item,PMS_StoreItem storeItem, List<PMS_SpareOrderItemFileInfo> filesForAdding, List<PMS_SpareOrderItemFileInfo> filesForDeleting, bool registerReceptionInStore)
        {
            // Change info is stamped before saving, on the item and on every file it keeps.
            item.UpdateChangeInfo();

            if (item.Files != null)
            {
                // Files being deleted are removed from the item's list by Id, so SaveInTransact
                // does not prepare or stamp them.
                if (filesForDeleting != null)
                    item.Files.RemoveAll(f => filesForDeleting.Select(i => i.Id).Contains(f.Id));

                foreach (var f in item.Files)
                    f.UpdateChangeInfo();
            }

            using (var transaction = dbEntity.CreateTransaction())
            {
                var useContexts = new List<UsedContext>();

                try
                {
                    // The store reception happens only when asked for and an inventory record
                    // exists, and only then is storeItem used. The record is added, then the store
                    // quantity is updated in a separate context by the record's number.
                    if (registerReceptionInStore && item.InventoryRecord != null)
                    {
                        ChangingEntityManager.SetChangeInfoForNewEntity(item.InventoryRecord);

                        item.InventoryRecord.AddInTransact(ref useContexts);

                        var update = CreateCurrentContext();

                        update.DoStoreReception(item.InventoryRecord.IdStoreItem, item.InventoryRecord.Number);

                        // The extra context is registered so it is accepted and disposed with the
                        // others.
                        useContexts.Add(new UsedContext(update, true));

                        ChangingEntityManager.UpdateAndSaveChangeInfoInTransact(storeItem, ref useContexts);
                    }

                    if (filesForDeleting != null)
                        foreach (var delFile in filesForDeleting)
                        {
                            // For each deleted file, a removing command is queued first, and then
                            // the delete check runs.
                            RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(delFile, false, null, ref useContexts);

                            delFile.CheckForDelete(null);
                        }

                    // The item is saved before new files are added, so each new file gets the
                    // item's Id as its owner.
                    item.SaveInTransact(ref useContexts);

                    if (filesForAdding != null)
                        foreach (var file in filesForAdding)
                        {
                            file.IdOwner = item.Id;

                            file.AddInTransact(ref useContexts);
                        }

                    // Changes are accepted only after the transaction completes. If any earlier
                    // step throws, no context has its changes accepted.
                    transaction.Complete();

                    foreach (var usedContext in useContexts)
                    {
                        usedContext.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    // Runs on success or failure. Each context is disposed only if it asked for
                    // that when it was registered.
                    foreach (var usedContext in useContexts)
                    {
                        usedContext.DisposeContextOnRequest();
                    }
                }
            }
        }
    }
}
