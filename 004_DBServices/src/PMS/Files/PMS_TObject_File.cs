/*
 * Binds the abstract template file link to the template object link row. The owner id is
 * IdTObject, the file id is IdFileInfo, catalogue links are object file rows whose IdTObject_File
 * equals this link's Id, and catalogue owners are the objects made by the template object. One
 * link loads by id with its change info and library file; GetAllForTObject loads all links of one
 * template object the same way.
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
    /// Файл шаблонного объекта: ссылка шаблонного объекта на файл библиотеки.
    /// </summary>
    public class PMS_TObject_File : PMS_TEntity_File
    {
        internal static string EntitySetName { get { return "pms_TObject_Files"; } }
        internal static string EntityName { get { return "pms_TObject_File"; } }

        /// <summary>
        /// Typed view of the base's _entityObj; every member below expects it to be a
        /// pms_TObject_File.
        /// </summary>
        private pms_TObject_File _entity
        {
            get { return (pms_TObject_File)_entityObj; }
            set { _entityObj = value; }
        }

        protected override IC_LogRecordWithChangeInfo _logEntity { get { return _entity; } }

        public override int IdFileOwner
        {
            get { return _entity.IdTObject; }
            set { _entity.IdTObject = value; RaisePropertyChanged(() => IdFileOwner); }
        }

        public override int IdFileLib
        {
            get { return _entity.IdFileInfo; }
            set { _entity.IdFileInfo = value; RaisePropertyChanged(() => IdFileLib); }
        }

        protected override pms_FileLibInfo LoadedFile
        {
            // Returns the library file row only when it arrived with the include, never triggering
            // a load.
            get { return _entity.pms_FileLibInfoReference.IsLoaded ? _entity.pms_FileLibInfo : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            // A template object wrapper only when its reference was loaded and is present; null
            // otherwise.
            get { return _entity.pms_TObjectReference.IsLoaded && _entity.pms_TObject != null ? new PMS_TObject(_entity.pms_TObject) : null; }
        }

        protected override List<IC_EntityWithChangeInfo> RefFilesUsedThis(MainContext context)
        {
            // The local copy lets the query compare with a value rather than a member of this
            // object.
            int id = Id;
            // The query runs at the first ToList; the conversion to the change-info interface is
            // done in memory.
            return context.pms_Object_Files.Include(ChangeInfoRecord.EntityName).Where(item => item.IdTObject_File == id).ToList().Cast<IC_EntityWithChangeInfo>().ToList();
        }

        protected override PMS_Entity_File CreateRefEntityFile(IC_EntityWithChangeInfo entity, MainContext context)
        {
            // Rows become PMS_Object_File wrappers, tied to the context when one is passed.
            return context != null ? new PMS_Object_File((pms_Object_File)entity, context) : new PMS_Object_File((pms_Object_File)entity);
        }

        protected override List<PMS_ChangingEntity> CatalogOwnersUsingTOwner()
        {
            // The catalogue objects are looked up by the template object id held in IdFileOwner.
            return PMS_Object.GetObjectsUsedThisTObj(IdFileOwner).Cast<PMS_ChangingEntity>().ToList();
        }

        /// <summary>
        /// A new empty row is created only by the parameterless constructor; the others wrap an
        /// existing row or load one by id.
        /// </summary>
        public PMS_TObject_File() : base(EntitySetName) { _entity = new pms_TObject_File(); }
        public PMS_TObject_File(int id) : base(EntitySetName, id) { }
        internal PMS_TObject_File(pms_TObject_File entity) : base(EntitySetName, entity) { }
        internal PMS_TObject_File(pms_TObject_File entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Throws when no row has this id; change info and library file are included for
            // ChangeInfo and File.
            _entity = _context.pms_TObject_Files.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            // New empty link of this type, used by CreateCopy.
            return new PMS_TObject_File() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The imitator also gets the owner and file ids.
            PMS_TObject_File imitator = (PMS_TObject_File)base.CreateSelfImitator();
            imitator.IdFileOwner = IdFileOwner;
            imitator.IdFileLib = IdFileLib;
            return imitator;
        }

        /// <summary>Ссылки шаблонного объекта; with loadWithFileInfo, with the library files and their records</summary>
        public static ObservableCollection<PMS_IRefFile> GetAllForTObject(PMS_TObject owner, bool loadWithFileInfo)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                // The library file is always included, and its own change info is added only with
                // loadWithFileInfo.
                var query = context.pms_TObject_Files.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName);
                if (loadWithFileInfo) query = query.Include(PMS_FileLibInfo.EntityName + "." + ChangeInfoRecord.EntityName);
                // Each link is given the passed owner so no owner load is needed. The context is
                // disposed on leaving, so the wrappers hold no context.
                return new ObservableCollection<PMS_IRefFile>(query.Where(item => item.IdTObject == id).ToList()
                    .Select(item => new PMS_TObject_File(item) { Owner = owner }));
            }
        }

    }
}
