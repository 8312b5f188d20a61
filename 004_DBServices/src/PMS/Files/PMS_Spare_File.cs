/*
 * Wraps a stored row linking a ship's spare part to a ship file record, and may be bound to a
 * library spare link as its template. The base file-link properties map onto this row's columns,
 * and the template link is cached in SpareLib_File. Rows are loaded with change info, the ship
 * file and the library file, either in a new context or in a shared one. The GetAllForSpare
 * overloads decide from their arguments whether that context is kept for the results or disposed.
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
    /// Файл запасной части судна: ссылка запасной части судна на файл судна.
    /// </summary>
    public class PMS_Spare_File : PMS_Entity_File, IChangingEntity<pms_Spare_File>
    {
        internal static string EntitySetName { get { return "pms_Spare_Files"; } }
        internal static string EntityName { get { return "pms_Spare_File"; } }

        private pms_Spare_File _entity
        {
            get { return (pms_Spare_File)_entityObj; }
            set { _entityObj = value; }
        }

        public override int IdFileOwner
        {
            // The owner here is the ship spare, stored in the IdSpare column.
            get { return _entity.IdSpare; }
            set { _entity.IdSpare = value; RaisePropertyChanged(() => IdFileOwner); }
        }

        public override int IdShipFileInfo
        {
            get { return _entity.IdShipFileInfo; }
            set { _entity.IdShipFileInfo = value; RaisePropertyChanged(() => IdShipFileInfo); }
        }

        public override int? IdTEntity_File
        {
            get { return _entity.IdSpareLib_File; }
            // Raises a second notification for IsUseTemplate alongside its own, so bindings to it
            // refresh when the template link id changes.
            set { _entity.IdSpareLib_File = value; RaisePropertyChanged(() => IdTEntity_File); RaisePropertyChanged(() => IsUseTemplate); }
        }

        /// <summary>
        /// The ship is read from the owning spare; null when Owner isn't set.
        /// </summary>
        public override int? IdShip { get { return Owner != null ? ((PMS_Spare_Ship)Owner).IdShip : null; } }

        /// <summary>
        /// Cache behind SpareLib_File.
        /// </summary>
        private PMS_SpareLib_File _SpareLib_File;

        /// <summary>Файл запасной части библиотеки, по которому создана ссылка</summary>
        public PMS_SpareLib_File SpareLib_File
        {
            // Filled from the loaded template reference on first read. While that gives null, ??
            // tries again on each read.
            get { return _SpareLib_File ?? (_SpareLib_File = (PMS_SpareLib_File)LoadedTEntity_File); }
            // Only a template with a nonzero id updates IdTEntity_File. Setting null or an unsaved
            // template replaces the cache but keeps the old id: set a template with Id 0 and
            // IdTEntity_File is unchanged.
            set { _SpareLib_File = value; if (value != null && value.Id != 0) IdTEntity_File = value.Id; RaisePropertyChanged(() => SpareLib_File); }
        }

        protected override pms_FileInfo_Ship LoadedFileInfo_Ship
        {
            // Null unless the query included the ship file reference.
            get { return _entity.pms_FileInfo_ShipReference.IsLoaded ? _entity.pms_FileInfo_Ship : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            // Each read wraps the loaded ship spare row in a new PMS_Spare_Ship; null when the
            // reference wasn't loaded or is empty.
            get { return _entity.pms_Spare_ShipReference.IsLoaded && _entity.pms_Spare_Ship != null ? new PMS_Spare_Ship(_entity.pms_Spare_Ship) : null; }
        }

        protected override PMS_TEntity_File LoadedTEntity_File
        {
            // Each read wraps the loaded library spare link in a new instance; null when it wasn't
            // loaded or is empty.
            get { return _entity.pms_SpareLib_FileReference.IsLoaded && _entity.pms_SpareLib_File != null ? new PMS_SpareLib_File(_entity.pms_SpareLib_File) : null; }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Spare_File; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        /// <summary>
        /// Only this constructor creates a fresh row here; the others leave _entity to the base.
        /// </summary>
        public PMS_Spare_File() : base(EntitySetName) { _entity = new pms_Spare_File(); }
        public PMS_Spare_File(int id) : base(EntitySetName, id) { }
        internal PMS_Spare_File(pms_Spare_File entity) : base(EntitySetName, entity) { }
        internal PMS_Spare_File(pms_Spare_File entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Opens a new context kept in _context; Single throws if no row has the id.
            _entity = FullInfo(_context.pms_Spare_Files).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_Spare_File() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // Only the owner and ship file ids are added to the base copy; the template link id is
            // not copied.
            PMS_Spare_File imitator = (PMS_Spare_File)base.CreateSelfImitator();
            imitator.IdFileOwner = IdFileOwner;
            imitator.IdShipFileInfo = IdShipFileInfo;
            return imitator;
        }

        /// <summary>
        /// Loads the same include paths as the object links: change info, the ship file with its
        /// change info, and its library file with change info.
        /// </summary>
        static ObjectQuery<pms_Spare_File> FullInfo(ObjectQuery<pms_Spare_File> query)
        {
            return query.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_FileInfo_Ship.EntityName + "." + PMS_FileLibInfo.EntityName + "." + ChangeInfoRecord.EntityName)
                .Include(PMS_FileInfo_Ship.EntityName + "." + ChangeInfoRecord.EntityName);
        }

        static List<PMS_Spare_File> Load(IQueryable<pms_Spare_File> query, MainContext context)
        {
            // Rows are materialized before wrapping; the context is given to the wrappers only
            // when it is non-null.
            return query.ToList().Select(item => context != null ? new PMS_Spare_File(item, context) : new PMS_Spare_File(item)).ToList();
        }

        /// <summary>Ссылки запасной части судна с файлами, в указанном контексте (при null - вне контекста)</summary>
        public static List<PMS_Spare_File> GetAllForSpare(PMS_Spare_Ship owner, MainContext context)
        {
            // A given context is both used and kept for the results; with null, a new context is
            // opened and disposed, and the links come back without it.
            return GetAllForSpare(owner, true, context != null, context);
        }

        /// <summary>
        /// Ссылки владельца с файлами; with inCommonContext they stay in the given (or a new)
        /// context, else the context is closed.
        /// </summary>
        public static List<PMS_Spare_File> GetAllForSpare(PMS_Spare_Ship owner, bool withFileInfo, bool inCommonContext, MainContext context = null)
        {
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                int id = owner.Id;
                // Without withFileInfo, the change-info records of the ship file and the library
                // file are not loaded.
                IQueryable<pms_Spare_File> query = (withFileInfo ? FullInfo(ctx.pms_Spare_Files) : ctx.pms_Spare_Files.Include(ChangeInfoRecord.EntityName)
                    .Include(PMS_FileInfo_Ship.EntityName + "." + PMS_FileLibInfo.EntityName)).Where(item => item.IdSpare == id);
                // The context is handed to the wrappers only when they are meant to stay in it.
                return Load(query, inCommonContext ? ctx : null);
            }
            finally
            {
                // Disposes only a context opened here that isn't kept with the results; a caller's
                // context is never disposed here.
                if (context == null && !inCommonContext) ctx.Dispose();
            }
        }

    }
}
