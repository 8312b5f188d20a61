/*
 * Binds the template required-spare model to template jobs, storing it as a pms_TJob_Spare row
 * whose IdTJob holds the owner. Catalogue links made from it are pms_Job_Spare rows with
 * IdTJob_Spare equal to this link's Id, and the catalogue owners are the jobs that
 * PMS_Job.GetJobsUsedThisTJob finds for the template job. Static loaders read lists in a
 * short-lived context and wrap each row.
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
    /// Потребная запасная часть шаблонной работы.
    /// </summary>
    public class PMS_TJob_Spare : PMS_TEntity_Spare
    {
        internal static string EntitySetName { get { return "pms_TJob_Spares"; } }
        internal static string EntityName { get { return "pms_TJob_Spare"; } }

        /// <summary>
        /// Typed view of the base _entityObj; the cast throws if the base holds a row of another
        /// type.
        /// </summary>
        private pms_TJob_Spare _entity
        {
            get { return (pms_TJob_Spare)_entityObj; }
            set { _entityObj = value; }
        }

        /// <summary>
        /// Gives the base class access to Id and change info on this row.
        /// </summary>
        protected override IC_LogRecordWithChangeInfo _logEntity { get { return _entity; } }

        public override int IdSpareOwner
        {
            get { return _entity.IdTJob; }
            set { _entity.IdTJob = value; RaisePropertyChanged(() => IdSpareOwner); }
        }

        public override int IdSpareLib
        {
            get { return _entity.IdSpareLib; }
            set { _entity.IdSpareLib = value; RaisePropertyChanged(() => IdSpareLib); }
        }

        public override decimal RequiredNumber
        {
            get { return _entity.RequiredNumber; }
            set { _entity.RequiredNumber = value; RaisePropertyChanged(() => RequiredNumber); }
        }

        protected override pms_SpareLib LoadedSpareLib
        {
            // Null unless the spare row was loaded with the row, so the base getter then falls
            // back to IdSpareLib.
            get { return _entity.pms_SpareLibReference.IsLoaded ? _entity.pms_SpareLib : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            // Null when the template job was not loaded, which makes the base Owner getter retry
            // on each read.
            get { return _entity.pms_TJobReference.IsLoaded && _entity.pms_TJob != null ? new PMS_TJob(_entity.pms_TJob) : null; }
        }

        protected override List<IC_EntityWithChangeInfo> RefSparesUsedThis(MainContext context)
        {
            // Id is read into a local before the query is built, so the query captures a plain
            // value.
            int id = Id;
            // Rows are loaded with their change info and materialized before the cast to the
            // shared interface.
            return context.pms_Job_Spares.Include(ChangeInfoRecord.EntityName).Where(item => item.IdTJob_Spare == id).ToList().Cast<IC_EntityWithChangeInfo>().ToList();
        }

        protected override PMS_Entity_Spare CreateRefEntitySpare(IC_EntityWithChangeInfo entity, MainContext context)
        {
            // Given a context, the wrapper is attached to it; with null it is built detached.
            return context != null ? new PMS_Job_Spare((pms_Job_Spare)entity, context) : new PMS_Job_Spare((pms_Job_Spare)entity);
        }

        protected override List<PMS_ChangingEntity> CatalogOwnersUsingTOwner()
        {
            return PMS_Job.GetJobsUsedThisTJob(new PMS_TJob(IdSpareOwner), false, false).Cast<PMS_ChangingEntity>().ToList();
        }

        /// <summary>
        /// This constructor creates a fresh row; the id constructor leaves loading to
        /// createContextAndEntity.
        /// </summary>
        public PMS_TJob_Spare() : base(EntitySetName) { _entity = new pms_TJob_Spare(); }
        public PMS_TJob_Spare(int id) : base(EntitySetName, id) { }
        internal PMS_TJob_Spare(pms_TJob_Spare entity) : base(EntitySetName, entity) { }
        internal PMS_TJob_Spare(pms_TJob_Spare entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id; change info and the library spare are
            // included so their getters can use them.
            _entity = _context.pms_TJob_Spares.Include(ChangeInfoRecord.EntityName).Include(PMS_SpareLib.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_TJob_Spare() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // After the base builds the imitator, owner and library spare ids are copied, so the
            // imitator refers to the same rows.
            PMS_TJob_Spare imitator = (PMS_TJob_Spare)base.CreateSelfImitator();
            imitator.IdSpareOwner = IdSpareOwner;
            imitator.IdSpareLib = IdSpareLib;
            return imitator;
        }

        /// <summary>Запасные части шаблонной работы; with loadWithSpareLibFiles, with the files of the library spares</summary>
        public static ObservableCollection<PMS_TJob_Spare> GetAllForTJob(PMS_TJob owner, bool loadWithSpareLibFiles)
        {
            // The context is disposed on return, so the wrappers keep only what was included.
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                var query = context.pms_TJob_Spares.Include(ChangeInfoRecord.EntityName).Include(PMS_SpareLib.EntityName);
                // Library spare files are included on request, through the path from the spare to
                // its files.
                if (loadWithSpareLibFiles) query = query.Include(PMS_SpareLib.EntityName + "." + PMS_SpareLib_File.EntitySetName);
                return new ObservableCollection<PMS_TJob_Spare>(query.Where(item => item.IdTJob == id).ToList()
                    .Select(item => new PMS_TJob_Spare(item) { Owner = owner }));
            }
        }

        /// <summary>Ссылки образцов на запасную часть библиотеки</summary>
        public static List<PMS_TJob_Spare> GetAllForSpareLib(PMS_SpareLib spareLib)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = spareLib.Id;
                // Returns every template job link that uses the spare, each with its change info
                // and without owner or spare navigation.
                return context.pms_TJob_Spares.Include(ChangeInfoRecord.EntityName).Where(item => item.IdSpareLib == id).ToList()
                    .Select(item => new PMS_TJob_Spare(item)).ToList();
            }
        }
    }
}
