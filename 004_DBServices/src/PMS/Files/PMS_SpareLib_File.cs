/*
 * Wraps a stored row linking a library spare part to a library file, and supplies the
 * template-link hooks the base uses: finding the ship spare links made from this link, wrapping
 * them, and listing the ship spares built on this library spare. The two GetAllForSpareLib
 * overloads differ in result type and in context handling. DeleteRelations gathers an owner's
 * links to one file and deletes them in one transaction through the base.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Файл запасной части библиотеки: ссылка запасной части библиотеки на файл библиотеки.
    /// </summary>
    public class PMS_SpareLib_File : PMS_TEntity_File
    {
        internal static string EntitySetName { get { return "pms_SpareLib_Files"; } }
        internal static string EntityName { get { return "pms_SpareLib_File"; } }

        private pms_SpareLib_File _entity
        {
            get { return (pms_SpareLib_File)_entityObj; }
            set { _entityObj = value; }
        }

        /// <summary>
        /// The base works with the row through this log-record view.
        /// </summary>
        protected override IC_LogRecordWithChangeInfo _logEntity { get { return _entity; } }

        public override int IdFileOwner
        {
            get { return _entity.IdSpareLib; }
            set { _entity.IdSpareLib = value; RaisePropertyChanged(() => IdFileOwner); }
        }

        /// <summary>
        /// The library file id is stored in the IdFileInfo column.
        /// </summary>
        public override int IdFileLib
        {
            get { return _entity.IdFileInfo; }
            set { _entity.IdFileInfo = value; RaisePropertyChanged(() => IdFileLib); }
        }

        protected override pms_FileLibInfo LoadedFile
        {
            // Null unless the query included the library file reference.
            get { return _entity.pms_FileLibInfoReference.IsLoaded ? _entity.pms_FileLibInfo : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            get { return _entity.pms_SpareLibReference.IsLoaded && _entity.pms_SpareLib != null ? new PMS_SpareLib(_entity.pms_SpareLib) : null; }
        }

        protected override List<IC_EntityWithChangeInfo> RefFilesUsedThis(MainContext context)
        {
            // Ship spare links whose IdSpareLib_File equals this link's id, each with its change
            // info, returned as the base's interface type.
            int id = Id;
            return context.pms_Spare_Files.Include(ChangeInfoRecord.EntityName).Where(item => item.IdSpareLib_File == id).ToList().Cast<IC_EntityWithChangeInfo>().ToList();
        }

        protected override PMS_Entity_File CreateRefEntityFile(IC_EntityWithChangeInfo entity, MainContext context)
        {
            // A ship spare link is bound to the context only when one is given.
            return context != null ? new PMS_Spare_File((pms_Spare_File)entity, context) : new PMS_Spare_File((pms_Spare_File)entity);
        }

        protected override List<PMS_ChangingEntity> CatalogOwnersUsingTOwner()
        {
            // The owner is passed as a PMS_SpareLib built from IdFileOwner, not as a loaded owner
            // instance.
            return PMS_Spare_Ship.GetAllBySpareLib(new PMS_SpareLib(IdFileOwner), false).Cast<PMS_ChangingEntity>().ToList();
        }

        public PMS_SpareLib_File() : base(EntitySetName) { _entity = new pms_SpareLib_File(); }
        public PMS_SpareLib_File(int id) : base(EntitySetName, id) { }
        internal PMS_SpareLib_File(pms_SpareLib_File entity) : base(EntitySetName, entity) { }
        internal PMS_SpareLib_File(pms_SpareLib_File entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Opens a new context kept in _context; Single throws if no row has the id.
            _entity = _context.pms_SpareLib_Files.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_SpareLib_File() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The owner and library file ids are copied on top of the base copy.
            PMS_SpareLib_File imitator = (PMS_SpareLib_File)base.CreateSelfImitator();
            imitator.IdFileOwner = IdFileOwner;
            imitator.IdFileLib = IdFileLib;
            return imitator;
        }

        /// <summary>Ссылки запасной части библиотеки; with loadWithFileInfo, with the library files and their records</summary>
        public static ObservableCollection<PMS_IRefFile> GetAllForSpareLib(PMS_SpareLib owner, bool loadWithFileInfo)
        {
            // The context is disposed at the end, so the wrappers are made without it; Owner is
            // set to the caller's instance.
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                var query = context.pms_SpareLib_Files.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName);
                // The library file's change info is added only on request.
                if (loadWithFileInfo) query = query.Include(PMS_FileLibInfo.EntityName + "." + ChangeInfoRecord.EntityName);
                return new ObservableCollection<PMS_IRefFile>(query.Where(item => item.IdSpareLib == id).ToList()
                    .Select(item => new PMS_SpareLib_File(item) { Owner = owner }));
            }
        }

        /// <summary>
        /// Удаляет связи запасной части библиотеки с файлом библиотеки (with the ship spares' links
        /// made by them); the file itself stays in the library.
        /// </summary>
        public static void DeleteRelations(PMS_SpareLib owner, PMS_FileLibInfo file)
        {
            // Because null can't be a bool, this call resolves to the MainContext overload, which
            // opens and disposes its own context.
            List<PMS_TEntity_File> relations = GetAllForSpareLib(owner, null)
                .Where(item => item.IdFileLib == file.Id).Cast<PMS_TEntity_File>().ToList();
            // No transaction is started when the owner has no link to this file.
            if (relations.Count == 0) return;
            // The link list is handed to the base's transactional delete together with the
            // used-context list.
            ExecuteInTransaction(list => DeleteFileListInTransact(relations, ref list));
        }

        /// <summary>Ссылки запасной части библиотеки, в указанном контексте (при null - вне контекста)</summary>
        public static List<PMS_SpareLib_File> GetAllForSpareLib(PMS_SpareLib spareLib, MainContext context)
        {
            // Uses the given context or opens one.
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                int id = spareLib.Id;
                return ctx.pms_SpareLib_Files.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName)
                    .Where(item => item.IdSpareLib == id).ToList()
                    .Select(item => context != null ? new PMS_SpareLib_File(item, context) : new PMS_SpareLib_File(item)).ToList();
            }
            finally
            {
                // Only a context opened here is disposed; a caller's context stays open.
                if (context == null) ctx.Dispose();
            }
        }

    }
}
