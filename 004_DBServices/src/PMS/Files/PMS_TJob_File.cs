/*
 * Binds the abstract template file link to the template job link row. The owner id is IdTJob, the
 * file id is IdFileInfo, catalogue links are job file rows whose IdTJob_File equals this link's
 * Id, and catalogue owners are the jobs made by the template job. A single link loads by id
 * through createContextAndEntity; GetAllForTJob loads every link of one template job. Both include
 * the change info and the library file.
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
    /// Файл шаблонной работы: ссылка шаблонной работы на файл библиотеки.
    /// </summary>
    public class PMS_TJob_File : PMS_TEntity_File
    {
        internal static string EntitySetName { get { return "pms_TJob_Files"; } }
        internal static string EntityName { get { return "pms_TJob_File"; } }

        /// <summary>
        /// Typed view of the base's _entityObj, which must hold a pms_TJob_File for every member
        /// below.
        /// </summary>
        private pms_TJob_File _entity
        {
            get { return (pms_TJob_File)_entityObj; }
            set { _entityObj = value; }
        }

        protected override IC_LogRecordWithChangeInfo _logEntity { get { return _entity; } }

        public override int IdFileOwner
        {
            get { return _entity.IdTJob; }
            set { _entity.IdTJob = value; RaisePropertyChanged(() => IdFileOwner); }
        }

        public override int IdFileLib
        {
            get { return _entity.IdFileInfo; }
            set { _entity.IdFileInfo = value; RaisePropertyChanged(() => IdFileLib); }
        }

        protected override pms_FileLibInfo LoadedFile
        {
            // Gives the file row only if it came with the row's include; no query is made here.
            get { return _entity.pms_FileLibInfoReference.IsLoaded ? _entity.pms_FileLibInfo : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            // Wraps the template job only when its reference was loaded and is not null.
            get { return _entity.pms_TJobReference.IsLoaded && _entity.pms_TJob != null ? new PMS_TJob(_entity.pms_TJob) : null; }
        }

        protected override List<IC_EntityWithChangeInfo> RefFilesUsedThis(MainContext context)
        {
            // Id is copied to a local so the query captures a plain value instead of this object.
            int id = Id;
            // The first ToList runs the query; the cast to the interface happens in memory.
            return context.pms_Job_Files.Include(ChangeInfoRecord.EntityName).Where(item => item.IdTJob_File == id).ToList().Cast<IC_EntityWithChangeInfo>().ToList();
        }

        protected override PMS_Entity_File CreateRefEntityFile(IC_EntityWithChangeInfo entity, MainContext context)
        {
            // Rows become PMS_Job_File wrappers, kept in the given context when there is one.
            return context != null ? new PMS_Job_File((pms_Job_File)entity, context) : new PMS_Job_File((pms_Job_File)entity);
        }

        protected override List<PMS_ChangingEntity> CatalogOwnersUsingTOwner()
        {
            // A bare template job wrapper built from IdFileOwner is enough for the lookup; the two
            // false flags ask for no objects with counters and for jobs detached from the query's
            // context.
            return PMS_Job.GetJobsUsedThisTJob(new PMS_TJob(IdFileOwner), false, false).Cast<PMS_ChangingEntity>().ToList();
        }

        /// <summary>
        /// Only the parameterless constructor creates a new empty row; the others take an existing
        /// row or id.
        /// </summary>
        public PMS_TJob_File() : base(EntitySetName) { _entity = new pms_TJob_File(); }
        public PMS_TJob_File(int id) : base(EntitySetName, id) { }
        internal PMS_TJob_File(pms_TJob_File entity) : base(EntitySetName, entity) { }
        internal PMS_TJob_File(pms_TJob_File entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id; the change info and library file are included
            // so ChangeInfo and File work without further queries.
            _entity = _context.pms_TJob_Files.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            // Gives CreateCopy a new empty link of this exact type.
            return new PMS_TJob_File() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // Besides what the base copies, the imitator carries the owner and file ids.
            PMS_TJob_File imitator = (PMS_TJob_File)base.CreateSelfImitator();
            imitator.IdFileOwner = IdFileOwner;
            imitator.IdFileLib = IdFileLib;
            return imitator;
        }

        /// <summary>Ссылки шаблонной работы; with loadWithFileInfo, with the library files and their records</summary>
        public static ObservableCollection<PMS_IRefFile> GetAllForTJob(PMS_TJob owner, bool loadWithFileInfo)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                // The library file is always included; its own change info only with
                // loadWithFileInfo.
                var query = context.pms_TJob_Files.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName);
                if (loadWithFileInfo) query = query.Include(PMS_FileLibInfo.EntityName + "." + ChangeInfoRecord.EntityName);
                // Each link gets the passed owner, so Owner needs no load. The context is disposed
                // once the list is built, so the returned wrappers do not keep it.
                return new ObservableCollection<PMS_IRefFile>(query.Where(item => item.IdTJob == id).ToList()
                    .Select(item => new PMS_TJob_File(item) { Owner = owner }));
            }
        }

    }
}
