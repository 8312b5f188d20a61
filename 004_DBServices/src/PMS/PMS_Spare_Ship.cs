/*
 * Represents a ship's copy of a spare-parts library entry: a row holding IdSpareLib and an
 * optional IdShip, with change tracking from PMS_ChangingEntity. Lookups wrap query rows either in
 * a short-lived context or in one shared context that the caller supplies or receives. Creating a
 * spare from the library copies the library's file references into new per-spare file records, and
 * AddWithContentInTransact stores the spare before its files. Deletion runs through transactional
 * helpers that append to a shared listUsedContext. Dependent links, store items and order items
 * are removed before the spare itself, and the spare before its library entry.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq.Expressions;
using BaseLib;
using DBServices.EDM;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using System.Linq;

#endregion

namespace DBServices.PMS
{
    public class PMS_Spare_Ship : PMS_ChangingEntity<pms_Spare_Ship>, PMS_IIsOwnedByShip,
        PMS_ICanExportToCompany, PMS_ICanExportToShip
    {
        private ChangeInfoRecord _ChangeInfo;

        internal static string EntitySetName
        {
            get
            {
                return "pms_Spare_Ships";
            }
        }

        internal static string EntityName
        {
            get
            {
                return "pms_Spare_Ship";
            }
        }

        public int IdSpareLib
        {
            get { return _entity.IdSpareLib; }
            set
            {
                _entity.IdSpareLib = value;
                RaisePropertyChanged(() => IdSpareLib);
            }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set
            {
                _entity.IdShip = value;
                RaisePropertyChanged(() => IdShip);
            }
        }

        #region GROUP of Links

        private PMS_SpareLib _Spare;

        public PMS_SpareLib Spare
        {
            get
            {
                // Built from the navigation entity only when it is already loaded; otherwise null
                // is returned until Spare is assigned or the reference loads.
                if (_Spare == null && _entity.pms_SpareLibReference.IsLoaded)
                    _Spare = new PMS_SpareLib(_entity.pms_SpareLib);
                return _Spare;
            }
            set
            {
                _Spare = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Spare"));
            }
        }

        #endregion

        #region SpareAndStore Link

        private PMS_StoreItem _StoreItem;

        public PMS_StoreItem StoreItem
        {
            get
            {
                if (_StoreItem == null)
                {
                    // On the Ship module, store items are read through the library entry's
                    // collection; elsewhere they come from this entity's own collection. Only the
                    // first item is wrapped, and the result is cached, so later changes to either
                    // collection are not seen.
                    var listStoreItems = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
                        ? _entity.pms_SpareLib.pms_StoreItems
                        : _entity.pms_StoreItems;
                    if (listStoreItems != null && listStoreItems.Count > 0)
                    {
                        var item = listStoreItems.FirstOrDefault();
                        if (item != null)
                            _StoreItem = new PMS_StoreItem(item);
                    }
                }
                return _StoreItem;
            }
        }

        #endregion

        #region Implementing of abstract member and Polymorphism from MainEntity

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.Spare_Ship; }
        }

        #endregion

        #region Constructors

        public PMS_Spare_Ship()
            : base(EntitySetName)
        {
            _entity = new pms_Spare_Ship();
        }

        public PMS_Spare_Ship(int id)
            : base(EntitySetName, id)
        {
        }

        internal PMS_Spare_Ship(pms_Spare_Ship entity)
            : base(EntitySetName, entity)
        {
        }

        internal PMS_Spare_Ship(pms_Spare_Ship entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        /// <summary>
        /// Copies only IdSpareLib; IdShip, Files and the change info start as the parameterless
        /// constructor leaves them.
        /// </summary>
        internal PMS_Spare_Ship(PMS_Spare_Ship copyFromObj)
            : this()
        {
            IdSpareLib = copyFromObj.IdSpareLib;
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // First throws when no row has this id; the change info record is loaded together with
            // the row.
            _entity = _context.pms_Spare_Ships.Include(ChangeInfoRecord.EntityName).Where(item => item.Id == id).First();
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_Spare_Ship() as T;
        }

        #endregion

        internal void AddWithContentInTransact(ref List<UsedContext> listUsedContext)
        {
            // The spare is added first so that Id, copied into each file's IdFileOwner below,
            // refers to the added row. A null Files list adds the spare alone.
            AddInTransact(ref listUsedContext);
            if (Files != null)
            {
                foreach (var fileRef in Files)
                {
                    fileRef.IdFileOwner = Id;
                    fileRef.AddWithExistedFileFromLibInTransact(ref listUsedContext);
                }
            }
        }

        internal virtual void DeleteInTransactWithSpareLib(ref List<UsedContext> listUsedContext)
        {
            // The library entry is attached to this spare's own context. Both removals are then
            // saved by one SaveChanges call and recorded as one used context.
            var context = _context;
            if (Spare == null)
                Spare = new PMS_SpareLib(IdSpareLib);
            Spare.AttachEntityToNewContext(context);
            CheckForDelete_AddRemoveCommand(ref listUsedContext, context);
            Spare.CheckForDelete_AddRemoveCommand(ref listUsedContext, context);
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }

        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // Files are loaded first because the Cast below needs a non-null list. The file
            // records are queued for removal before the spare itself goes through
            // base.DeleteInTransact.
            LoadingFiles();
            PMS_Entity_File.DeleteFileListInTransact(Files.Cast<PMS_Entity_File>().ToList(), ref listUsedContext, false);
            base.DeleteInTransact(ref listUsedContext);
        }

        /// <summary>
        /// удаляет выполнение запроса на удаление, удаляет связанные со спецификацией объекты, спецификации заданий, удаляет задание на получение нового с-компонента
        /// </summary>
        /// <param name="listUsedContext"></param>
        public override void RemoveCommandExecuteInTransact(ref List<UsedContext> listUsedContext)
        {
            // Object links, job links, the store item and order items go first, then this spare,
            // then the library entry. Each row is therefore removed before the row it depends on.
            // Spare is rebuilt from IdSpareLib so the library row is read fresh.
            var listObjectSpares = PMS_Object_Spare.GetAllForSpare(this);
            ChangingEntityManager<PMS_Object_Spare>.DeleteEntityListInTransact(listObjectSpares, ref listUsedContext);
            var listJob_Spares = PMS_Job_Spare.GetAllForSpare(this);
            ChangingEntityManager<PMS_Job_Spare>.DeleteEntityListInTransact(listJob_Spares, ref listUsedContext);
            var storeItem = PMS_StoreItem.GetBySpareShipId(Id);
            if (storeItem != null)
                storeItem.DeleteInTransact(ref listUsedContext);
            var items = PMS_SpareOrderItem.GetItemsBySpare_Ship(Id);
            foreach (var item in items)            
                item.DeleteWithImitatorInTransact(ref listUsedContext);            
            Spare = new PMS_SpareLib(IdSpareLib);
            DeleteInTransact(ref listUsedContext);
            Spare.DeleteWithRelatedEntitiesInTransact(ref listUsedContext);
        }

        #region Static methods

        internal static PMS_Spare_Ship CreateSpareForShipFromSpareLib(PMS_SpareLib spareLib, int? idShip, bool withFiles, SetChangeInfoForEntity setChangeInfoMethod)
        {
            List<PMS_FileInfo_Ship> loadingOrgoingToAddFiles = null;
            // Passes a null file list by reference to the full overload.
            return CreateSpareForShipFromSpareLib(spareLib, idShip, withFiles, setChangeInfoMethod, ref loadingOrgoingToAddFiles);
        }

        internal static PMS_Spare_Ship CreateSpareForShipFromSpareLib(PMS_SpareLib spareLib, int? idShip, bool withFiles, SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_FileInfo_Ship> loadingOrgoingToAddFiles)
        {
            var entity = new PMS_Spare_Ship() { IdShip = idShip, IdSpareLib = spareLib.Id };
			// Change info is applied to the spare before any of its files are created.
			setChangeInfoMethod(entity);
			   
            if (withFiles)
            {
                entity.Files = new List<PMS_Spare_File>();
                var filesRef = PMS_SpareLib_File.GetAllForSpareLib(spareLib, null);
                foreach (var fileRef in filesRef)
                {
                    // Each library file reference yields a new file for this spare that points at
                    // the same library file through IdFileLib. IdTEntity_File keeps the Id of the
                    // library reference it came from. A spareLib with no file references leaves an
                    // empty Files list.
                    var newFile =
                        PMS_RefFileManager.CreateFileForOwner(entity, setChangeInfoMethod, ref loadingOrgoingToAddFiles,
                            fileRef.IdFileLib) as PMS_Spare_File;
                    newFile.IdTEntity_File = fileRef.Id;
                    entity.Files.Add(newFile);
                };
            }
            return entity;
        }

        public static PMS_Spare_Ship GetForShipByCatalogueSpare(int? IdShip, PMS_SpareLib spare)
        {
            using (var context = CreateCurrentContext())
            {
                var query = context.pms_Spare_Ships.Where(item => item.IdSpareLib == spare.Id) as IQueryable<pms_Spare_Ship>;
                // A null IdShip leaves the ship filter off, so the first copy of the library entry
                // on any ship is returned; no match returns null.
                if (IdShip.HasValue)
                    query = query.Where(item => item.IdShip == IdShip);
                var ship_Spare = query.FirstOrDefault();
                return ship_Spare == null ? null : new PMS_Spare_Ship(ship_Spare);
            }
        }

        public static int GetIdForShipByCatalogueSpare(int? IdShip, PMS_SpareLib spare)
        {
            using (var context = CreateCurrentContext())
            {
                var query = context.pms_Spare_Ships.Where(item => item.IdSpareLib == spare.Id) as IQueryable<pms_Spare_Ship>;
                if (IdShip.HasValue)
                    query = query.Where(item => item.IdShip == IdShip);
                // Returns 0 when no row matches, the default value of int.
                return query.Select(item => item.Id).FirstOrDefault();
            }
        }

        public static List<PMS_Spare_Ship> GetAllBySpareLib(PMS_SpareLib spare, bool onlyWithWaitingState, MainContext context = null)
        {
            var list = new List<PMS_Spare_Ship>();
            // When no context is passed, one is created and disposed after enumeration, and each
            // wrapper uses its own. A passed context is shared by every wrapper and left open.
            bool currentcontextIsNull = context == null;
            var curContext = currentcontextIsNull ? CreateCurrentContext() : context;

            var listQuery = curContext.pms_Spare_Ships.Include(ChangeInfoRecord.EntityName).Where(item => item.IdSpareLib == spare.Id);
            if (onlyWithWaitingState)
                listQuery = listQuery.Where(item => item.C_ChangeInfo.State == (int)DBServices.UsualEntity.EntityState.Waiting);
            foreach (var ship_Spare in listQuery)
            {
                var addedShip_Spare = context != null ? new PMS_Spare_Ship(ship_Spare, curContext) : new PMS_Spare_Ship(ship_Spare);
                list.Add(addedShip_Spare);
            }
            if (currentcontextIsNull)
                curContext.Dispose();
            return list;
        }
		/// <summary>
		/// Метод получения всех спецификаций с сайта
		/// </summary>
		/// <param name="shipId">Идентификатор судна</param>
        public static List<PMS_Spare_Ship> GetAllForShip(int? shipId)
        {
            var list = new List<PMS_Spare_Ship>();
            using (var context = CreateCurrentContext())
            {
                // A null shipId applies no filter, so spares of every ship are returned.
                var listQuery = context.pms_Spare_Ships as IQueryable<pms_Spare_Ship>;
                if (shipId.HasValue)
                    listQuery = listQuery.Where(item => item.IdShip == shipId);
                foreach (var ship_Spare in listQuery)
                    list.Add(new PMS_Spare_Ship(ship_Spare));
            }
            return list;
        }

        public static List<PMS_Spare_Ship> LoadById(List<int> idList, bool withNotComfirmState, bool withOutLinks)
        {
            var list = new List<PMS_Spare_Ship>();
            using (var context = CreateCurrentContext())
            {
                var listQuery =
                    context.pms_Spare_Ships.Include(PMS_SpareLib.EntityName).Where(item => idList.Contains(item.Id)) as
                        IQueryable<pms_Spare_Ship>;
                // Both comparisons test Waiting, so this filter keeps only rows in the Waiting
                // state.
                if (withNotComfirmState)
                    listQuery = listQuery.Where(
                        item =>
                            item.C_ChangeInfo.State == (int)DBServices.UsualEntity.EntityState.Waiting ||
                            item.C_ChangeInfo.State == (int)DBServices.UsualEntity.EntityState.Waiting);
                // Keeps only spares with no job-spare and no object-spare links. Ids with no
                // matching row are simply absent from the result.
                if (withOutLinks)
                    listQuery = listQuery.Where(item => !item.pms_Job_Spares.Any() && !item.pms_Object_Spares.Any());
                foreach (var ship_Spare in listQuery)
                    list.Add(new PMS_Spare_Ship(ship_Spare));
            }
            return list;
        }

        public static PMS_Spare_Ship LoadById(int id, bool withNotComfirmState, bool withOutLinks)
        {
            using (var context = CreateCurrentContext())
            {
                var queryList = context.pms_Spare_Ships.Include(PMS_SpareLib.EntityName).Where(item => item.Id == id);
                if (withNotComfirmState)
                    queryList = queryList.Where(
                        item =>
                            item.C_ChangeInfo.State == (int)DBServices.UsualEntity.EntityState.Waiting ||
                            item.C_ChangeInfo.State == (int)DBServices.UsualEntity.EntityState.Waiting);
                if (withOutLinks)
                    queryList = queryList.Where(item => !item.pms_Job_Spares.Any() && !item.pms_Object_Spares.Any());
                // Null when the row is missing or excluded by one of the filters.
                var entity = queryList.FirstOrDefault();
                return entity == null ? null : new PMS_Spare_Ship(entity);
            }
        }

        public void LoadingFiles()
        {
            // Loads only when Files is null, so a list assigned earlier, as by
            // CreateSpareForShipFromSpareLib, is kept.
            if (Files == null)
                Files = PMS_Spare_File.GetAllForSpare(this, null).ToList();
        }

        #endregion

        public static List<PMS_Spare_Ship> GetSparesUsedThisSpareLib(PMS_SpareLib spareLib, bool inCommonContext)
        {
            var list = new List<PMS_Spare_Ship>();
            // With inCommonContext the context stays open and every wrapper shares it; otherwise
            // it is disposed once all rows are wrapped.
            var context = CreateCurrentContext();

            var listQuery = context.pms_Spare_Ships.Include(ChangeInfoRecord.EntityName);
            foreach (var ship_Spare in listQuery.Where(item=>item.IdSpareLib==spareLib.Id))
            {
                var addedShip_Spare = inCommonContext ? new PMS_Spare_Ship(ship_Spare, context) : new PMS_Spare_Ship(ship_Spare);
                list.Add(addedShip_Spare);
            }
            if (!inCommonContext)
                context.Dispose();
            return list;
        }

        #region PMS_IIsOwnedByShip implementing

        public List<PMS_Object_Spare> ObjectSpareList { get; set; }

        public List<PMS_Job_Spare> JobSpareList { get; set; }

        /// <summary>
        /// Null until set by LoadingFiles or CreateSpareForShipFromSpareLib;
        /// AddWithContentInTransact skips files while it is null.
        /// </summary>
        public List<PMS_Spare_File> Files { get; set; }

        #endregion
    }
}
