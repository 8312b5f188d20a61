/*
 * Wraps a stored row that links a catalogue object to a ship's file record. The base file-link
 * properties map onto this row's columns, and every setter raises a change notification. An
 * instance is made blank, by id (which loads the row with its change info, ship file and library
 * file in a new context), or around a row that is already loaded, with or without a shared
 * context. The static queries return an object's links, only its template-made links, or the links
 * on a ship that wait for company acceptance, filtered by partitions. GetAllForObject decides
 * whether the context it opens is disposed or stays with the results.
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
    /// Файл объекта: ссылка объекта на файл судна.
    /// </summary>
    public class PMS_Object_File : PMS_Entity_File, PMS_IRequiredAcceptByCompanyInFact, IChangingEntity<pms_Object_File>
    {
        /// <summary>
        /// Every constructor of this class passes this set name to the base.
        /// </summary>
        internal static string EntitySetName { get { return "pms_Object_Files"; } }
        internal static string EntityName { get { return "pms_Object_File"; } }

        /// <summary>
        /// Typed view of the base's _entityObj; the getter's cast throws InvalidCastException if
        /// _entityObj holds a row of another type.
        /// </summary>
        private pms_Object_File _entity
        {
            get { return (pms_Object_File)_entityObj; }
            set { _entityObj = value; }
        }

        /// <summary>
        /// The owner here is the object, stored in the IdObject column.
        /// </summary>
        public override int IdFileOwner
        {
            get { return _entity.IdObject; }
            set { _entity.IdObject = value; RaisePropertyChanged(() => IdFileOwner); }
        }

        public override int IdShipFileInfo
        {
            get { return _entity.IdShipFileInfo; }
            set { _entity.IdShipFileInfo = value; RaisePropertyChanged(() => IdShipFileInfo); }
        }

        public override int? IdTEntity_File
        {
            get { return _entity.IdTObject_File; }
            // Raises a second notification for IsUseTemplate alongside its own, so bindings to it
            // refresh when the template link id changes.
            set { _entity.IdTObject_File = value; RaisePropertyChanged(() => IdTEntity_File); RaisePropertyChanged(() => IsUseTemplate); }
        }

        /// <summary>
        /// The ship is read from the owning object; null when Owner isn't set. The cast throws if
        /// Owner isn't a PMS_Object.
        /// </summary>
        public override int? IdShip { get { return Owner != null ? ((PMS_Object)Owner).IdShip : null; } }

        /// <summary>
        /// A link proposed by the ship waits for the company's acceptance like its owner; its ship
        /// is its owner's, so a ship set on it is not kept.
        /// </summary>
        int? PMS_IIsOwnedByShip.IdShip { get { return IdShip; } set { } }

        protected override pms_FileInfo_Ship LoadedFileInfo_Ship
        {
            // Null unless the query that produced the row included the ship file reference.
            get { return _entity.pms_FileInfo_ShipReference.IsLoaded ? _entity.pms_FileInfo_Ship : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            // Each read wraps the loaded object row in a new PMS_Object; null when the reference
            // wasn't loaded or is empty.
            get { return _entity.pms_ObjectReference.IsLoaded && _entity.pms_Object != null ? new PMS_Object(_entity.pms_Object) : null; }
        }

        protected override PMS_TEntity_File LoadedTEntity_File
        {
            get { return _entity.pms_TObject_FileReference.IsLoaded && _entity.pms_TObject_File != null ? new PMS_TObject_File(_entity.pms_TObject_File) : null; }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Object_File; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // A new specificity object is built on every read.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        /// <summary>
        /// Only this constructor creates a fresh row here; the others leave _entity to the base,
        /// which gets it from the id or from the given row.
        /// </summary>
        public PMS_Object_File() : base(EntitySetName) { _entity = new pms_Object_File(); }
        public PMS_Object_File(int id) : base(EntitySetName, id) { }
        internal PMS_Object_File(pms_Object_File entity) : base(EntitySetName, entity) { }
        internal PMS_Object_File(pms_Object_File entity, MainContext context) : base(EntitySetName, entity, context) { }

        /// <summary>
        /// Opens a new context kept in _context and loads the row with the FullInfo includes;
        /// Single throws if no row has the id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = FullInfo(_context.pms_Object_Files).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            // "as T" yields null when T isn't compatible with PMS_Object_File.
            return new PMS_Object_File() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // On top of the base copy, only the owner and ship file ids are copied; the template
            // link id is not.
            PMS_Object_File imitator = (PMS_Object_File)base.CreateSelfImitator();
            imitator.IdFileOwner = IdFileOwner;
            imitator.IdShipFileInfo = IdShipFileInfo;
            return imitator;
        }

        /// <summary>
        /// Eager-loads the link's change info, the ship file with its change info, and the library
        /// file behind it with its change info. The include paths are built from the EntityName
        /// strings, so they must match the model's navigation names.
        /// </summary>
        static ObjectQuery<pms_Object_File> FullInfo(ObjectQuery<pms_Object_File> query)
        {
            return query.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_FileInfo_Ship.EntityName + "." + PMS_FileLibInfo.EntityName + "." + ChangeInfoRecord.EntityName)
                .Include(PMS_FileInfo_Ship.EntityName + "." + ChangeInfoRecord.EntityName);
        }

        static List<PMS_Object_File> Load(IQueryable<pms_Object_File> query, MainContext context)
        {
            // Rows are materialized first, then wrapped; with a context the wrappers are bound to
            // it, otherwise the one-argument constructor is used.
            return query.ToList().Select(item => context != null ? new PMS_Object_File(item, context) : new PMS_Object_File(item)).ToList();
        }

        /// <summary>
        /// Ссылки владельца с файлами; with inCommonContext they stay in the given (or a new)
        /// context, else the context is closed.
        /// </summary>
        public static List<PMS_Object_File> GetAllForObject(PMS_Object owner, bool withFileInfo, bool inCommonContext, MainContext context = null)
        {
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                // The id is copied to a local so the query captures a plain int.
                int id = owner.Id;
                // Without withFileInfo, the ship file and its library file are still loaded, but
                // not their change-info records.
                IQueryable<pms_Object_File> query = (withFileInfo ? FullInfo(ctx.pms_Object_Files) : ctx.pms_Object_Files.Include(ChangeInfoRecord.EntityName)
                    .Include(PMS_FileInfo_Ship.EntityName + "." + PMS_FileLibInfo.EntityName)).Where(item => item.IdObject == id);
                // The context is handed to the wrappers only when they are meant to stay in it.
                return Load(query, inCommonContext ? ctx : null);
            }
            finally
            {
                // Disposes only a context opened here that wasn't handed to the results; a
                // caller's context is never disposed here. With inCommonContext and no context
                // given, the new context lives on with the returned links.
                if (context == null && !inCommonContext) ctx.Dispose();
            }
        }

        /// <summary>Ссылки владельца, созданные по шаблону</summary>
        public static List<PMS_Object_File> GetOnlyTemplForObject(PMS_Object owner)
        {
            // This context isn't disposed here; it is handed to every returned link.
            MainContext context = CreateCurrentContext();
            int id = owner.Id;
            return Load(FullInfo(context.pms_Object_Files).Where(item => item.IdObject == id && item.IdTObject_File != null), context);
        }

        /// <summary>
        /// The template link of tOwner made from this link (same library file); this link is bound
        /// to it.
        /// </summary>
        internal PMS_TEntity_File CreateTRefFileForTOwnerBaseOnCurrentRefInTransact(ITEntity tOwner, UpdateChangeInfoForEntity updateChangeInfoForEntity, SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // The template link points at the same library file id as this link.
            PMS_TEntity_File tRef = PMS_TEntity_File.CreateForTOwner(tOwner, IdFileLib);
            setChangeInfoForEntity(tRef);
            // Change info is set before the add, and IdTEntity_File is read from tRef only after
            // AddInTransact, so the binding uses the id tRef has once added.
            tRef.AddInTransact(ref listUsedContext);
            IdTEntity_File = tRef.Id;
            // This link's own change info is updated last, after its template id has changed.
            updateChangeInfoForEntity(this, true);
            return tRef;
        }

        /// <summary>Ссылки владельцев судна, ожидающие принятия компанией (в доступных разделах)</summary>
        public static List<PMS_Object_File> GetWaitingForShip(int? idShip, EntityItem<PMS_Partition> partition, List<int> availablePartitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // The state enum is cast to int so that the query compares it against the stored
                // integer.
                int waiting = (int)UsualEntity.EntityState.Waiting;
                // The object row is included so that each returned link's owner is loaded (see
                // LoadedOwner).
                IQueryable<pms_Object_File> query = FullInfo(context.pms_Object_Files).Include("pms_Object")
                    .Where(item => item.C_ChangeInfo.State == waiting && item.pms_Object.IdShip == idShip);
                query = WhereInPartitions(query, partition, availablePartitions);
                // Wrappers aren't bound to this context, which is disposed when the using block
                // ends.
                var list = Load(query, null);
                // The exchange packages are loaded while the context is open, as for waiting objects and jobs.
                list.ForEach(item => item.ChangeInfo.LoadExImPackages());
                return list;
            }
        }

        public static int GetCountOfWaitingForShip(int? idShip, List<int> availablePartitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int waiting = (int)UsualEntity.EntityState.Waiting;
                // The counting query has no includes and passes no partition item to
                // WhereInPartitions, so only the available-partitions rule narrows it.
                IQueryable<pms_Object_File> query = context.pms_Object_Files.Where(item => item.C_ChangeInfo.State == waiting && item.pms_Object.IdShip == idShip);
                return WhereInPartitions(query, null, availablePartitions).Count();
            }
        }

        static IQueryable<pms_Object_File> WhereInPartitions(IQueryable<pms_Object_File> query, EntityItem<PMS_Partition> partition, List<int> availablePartitions)
        {
            // Narrows to one partition only when the item is Specific; any other item type leaves
            // the query as is.
            if (partition != null && partition.Type == TypeItem.Specific)
            {
                int idPartition = partition.IdItem;
                query = query.Where(item => item.pms_Object.IdPartition == idPartition);
            }
            // A null list means no restriction. Otherwise objects without a partition always pass:
            // with [3, 5], objects in partition 3, in partition 5 or in none are kept, and
            // partition 7 is dropped.
            if (availablePartitions != null)
                query = query.Where(item => item.pms_Object.IdPartition == null || availablePartitions.Contains(item.pms_Object.IdPartition.Value));
            return query;
        }

    }
}
