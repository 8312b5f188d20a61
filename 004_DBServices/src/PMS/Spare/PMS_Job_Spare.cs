/*
 * Maps job spare links onto the pms_Job_Spare entity and provides queries for them. The property
 * overrides read and write entity columns, and their setters also notify the derived properties
 * that depend on them. Queries take the includes from FullInfo and filter by job, spare, template
 * key, waiting state or partition. Load then wraps each row, keeping the context only when one is
 * passed. Methods that use a using block return wrappers with no context, while those passing
 * their own context to Load leave it open for the wrappers.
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
    /// Потребная запасная часть работы.
    /// </summary>
    public class PMS_Job_Spare : PMS_Entity_Spare, PMS_IRequiredAcceptByCompanyInFact, IChangingEntity<pms_Job_Spare>
    {
        internal static string EntitySetName { get { return "pms_Job_Spares"; } }
        internal static string EntityName { get { return "pms_Job_Spare"; } }

        private pms_Job_Spare _entity
        {
            get { return (pms_Job_Spare)_entityObj; }
            set { _entityObj = value; }
        }

        public override int IdSpareOwner
        {
            get { return _entity.IdJob; }
            set { _entity.IdJob = value; RaisePropertyChanged(() => IdSpareOwner); }
        }

        public override int IdSpare
        {
            get { return _entity.IdSpare; }
            set { _entity.IdSpare = value; RaisePropertyChanged(() => IdSpare); }
        }

        public override int? IdTEntity_Spare
        {
            get { return _entity.IdTJob_Spare; }
            // IsUseTemplate is derived from this key, so it is notified too.
            set { _entity.IdTJob_Spare = value; RaisePropertyChanged(() => IdTEntity_Spare); RaisePropertyChanged(() => IsUseTemplate); }
        }

        public override decimal? RequiredNumberBySelf
        {
            get { return _entity.RequiredNumber; }
            // The entity column holds only the own number. The base RequiredNumber adds the
            // template fallback, so both properties are notified.
            set { _entity.RequiredNumber = value; RaisePropertyChanged(() => RequiredNumberBySelf); RaisePropertyChanged(() => RequiredNumber); }
        }

        public override decimal? RequiredNumber_OldCopy
        {
            get { return _entity.RequiredNumber_OldCopy; }
            set { _entity.RequiredNumber_OldCopy = value; RaisePropertyChanged(() => RequiredNumber_OldCopy); }
        }

        /// <summary>
        /// The ship comes from the job when the owner is set, otherwise from the ship's spare. The
        /// setter discards its value, so the ship always follows those two.
        /// </summary>
        public override int? IdShip { get { return Owner != null ? ((PMS_Job)Owner).IdShip : (Spare != null ? Spare.IdShip : null); } set { } }

        protected override pms_Spare_Ship LoadedSpare
        {
            // The navigation entity is returned only if an Include loaded it. Otherwise this gives
            // null, and the base then builds the spare from IdSpare.
            get { return _entity.pms_Spare_ShipReference.IsLoaded ? _entity.pms_Spare_Ship : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            // The job row is wrapped only when already loaded, so no query is made here.
            get { return _entity.pms_JobReference.IsLoaded && _entity.pms_Job != null ? new PMS_Job(_entity.pms_Job) : null; }
        }

        protected override PMS_TEntity_Spare LoadedTEntity_Spare
        {
            // The template link is wrapped only when already loaded, as for the owner.
            get { return _entity.pms_TJob_SpareReference.IsLoaded && _entity.pms_TJob_Spare != null ? new PMS_TJob_Spare(_entity.pms_TJob_Spare) : null; }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Job_Spare; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        /// <summary>
        /// Only the parameterless constructor creates a fresh entity row; the other constructors
        /// take the row from the base, by id or as given.
        /// </summary>
        public PMS_Job_Spare() : base(EntitySetName) { _entity = new pms_Job_Spare(); }
        public PMS_Job_Spare(int id) : base(EntitySetName, id) { }
        internal PMS_Job_Spare(pms_Job_Spare entity) : base(EntitySetName, entity) { }
        internal PMS_Job_Spare(pms_Job_Spare entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id.
            _entity = FullInfo(_context.pms_Job_Spares).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_Job_Spare() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The job and spare keys are copied onto the imitator that the base creates.
            PMS_Job_Spare imitator = (PMS_Job_Spare)base.CreateSelfImitator();
            imitator.IdSpareOwner = IdSpareOwner;
            imitator.IdSpare = IdSpare;
            return imitator;
        }

        static ObjectQuery<pms_Job_Spare> FullInfo(ObjectQuery<pms_Job_Spare> query)
        {
            // These includes load the change info, the ship's spare with its library spare, and
            // the template link. ChangeInfo, Spare, SpareLib and TEntity_Spare then resolve
            // without further queries.
            return query.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Spare_Ship.EntityName + "." + PMS_SpareLib.EntityName)
                .Include(PMS_TJob_Spare.EntityName);
        }

        static List<PMS_Job_Spare> Load(IQueryable<pms_Job_Spare> query, MainContext context)
        {
            // ToList runs the query before wrapping. Each row gets the context only when one is
            // given.
            return query.ToList().Select(item => context != null ? new PMS_Job_Spare(item, context) : new PMS_Job_Spare(item)).ToList();
        }

        /// <summary>
        /// Запасные части работы; onlyWithConfirmStates - without those waiting for acceptance;
        /// with inCommonContext they stay in the given (or a new) context.
        /// </summary>
        public static List<PMS_Job_Spare> GetAllForJob(PMS_Job owner, bool withSpareLibInfo, bool inCommonContext, bool onlyWithConfirmStates, MainContext context = null)
        {
            // The context is either the caller's or a new one. A new context is disposed in
            // finally unless inCommonContext is set, in which case the returned links keep using
            // it. For example, context null with inCommonContext false gives detached links and a
            // disposed context.
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                int id = owner.Id;
                // Without withSpareLibInfo, only the change info and the ship's spare are
                // included, so SpareLib and the template link stay unloaded.
                IQueryable<pms_Job_Spare> query = (withSpareLibInfo ? FullInfo(ctx.pms_Job_Spares) : ctx.pms_Job_Spares.Include(ChangeInfoRecord.EntityName)
                    .Include(PMS_Spare_Ship.EntityName)).Where(item => item.IdJob == id);
                if (onlyWithConfirmStates)
                {
                    int waiting = (int)UsualEntity.EntityState.Waiting;
                    // The Waiting state is compared as an int captured in a local.
                    query = query.Where(item => item.C_ChangeInfo.State != waiting);
                }
                return Load(query, inCommonContext ? ctx : null);
            }
            finally
            {
                if (context == null && !inCommonContext) ctx.Dispose();
            }
        }

        /// <summary>Ссылки на запасную часть судна</summary>
        public static List<PMS_Job_Spare> GetAllForSpare(PMS_Spare_Ship spare)
        {
            // The context is not disposed here; the returned links hold it.
            MainContext context = CreateCurrentContext();
            int id = spare.Id;
            return Load(FullInfo(context.pms_Job_Spares).Where(item => item.IdSpare == id), context);
        }

        /// <summary>Ссылки, созданные по шаблону</summary>
        public static List<PMS_Job_Spare> GetOnlyTemplForJob(PMS_Job owner)
        {
            MainContext context = CreateCurrentContext();
            int id = owner.Id;
            // Only template-made links are returned, meaning those with the template key set.
            return Load(FullInfo(context.pms_Job_Spares).Where(item => item.IdJob == id && item.IdTJob_Spare != null), context);
        }

        /// <summary>Потребные запасные части на судне, ожидающие принятия компанией</summary>
        public static List<PMS_Job_Spare> GetWaitingForShip(int? idShip, EntityItem<PMS_Partition> partition, List<int> availablePartitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int waiting = (int)UsualEntity.EntityState.Waiting;
                // The job and its object are included along with the rows. The query keeps waiting
                // links of jobs on the given ship.
                IQueryable<pms_Job_Spare> query = FullInfo(context.pms_Job_Spares).Include("pms_Job.pms_Object")
                    .Where(item => item.C_ChangeInfo.State == waiting && item.pms_Job.IdShip == idShip);
                query = WhereInPartitions(query, partition, availablePartitions);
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
                // This is the same filter as GetWaitingForShip, counted in the query without
                // includes and without a specific partition.
                IQueryable<pms_Job_Spare> query = context.pms_Job_Spares.Where(item => item.C_ChangeInfo.State == waiting && item.pms_Job.IdShip == idShip);
                return WhereInPartitions(query, null, availablePartitions).Count();
            }
        }

        static IQueryable<pms_Job_Spare> WhereInPartitions(IQueryable<pms_Job_Spare> query, EntityItem<PMS_Partition> partition, List<int> availablePartitions)
        {
            // A specific partition narrows the result to jobs whose object is in that partition. A
            // null availablePartitions puts no limit on partitions. Otherwise, objects with no
            // partition are kept along with those in the list. For example, [1, 2] keeps
            // partitions 1, 2 and none, and drops 3.
            if (partition != null && partition.Type == TypeItem.Specific)
            {
                int idPartition = partition.IdItem;
                query = query.Where(item => item.pms_Job.pms_Object.IdPartition == idPartition);
            }
            if (availablePartitions != null)
                query = query.Where(item => item.pms_Job.pms_Object.IdPartition == null || availablePartitions.Contains(item.pms_Job.pms_Object.IdPartition.Value));
            return query;
        }

        /// <summary>Позиция склада запасной части (по запасной части судна); null when none</summary>
        public PMS_StoreItem StoreItem { get { return Spare != null ? Spare.StoreItem : null; } }

        /// <summary>Запасной части нет на складе</summary>
        public bool HasNotStoreItem { get { return StoreItem == null; } }

        /// <summary>Запасные части работы с запасными частями библиотеки</summary>
        public static List<PMS_Job_Spare> GetAllForJobWithSpareLibInfo(PMS_Job job)
        {
            // Loads with library spare info in a new context, which is disposed before returning;
            // waiting links are included.
            return GetAllForJob(job, true, false, false);
        }

        /// <summary>Принятые запасные части работы с их позициями склада</summary>
        public static List<PMS_Job_Spare> GetWithComfirmStatesForJobWithStoreItem(int id)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int waiting = (int)UsualEntity.EntityState.Waiting;
                // Store items are included both through the library spare and directly on the
                // ship's spare, so that StoreItem resolves without queries. Waiting links are left
                // out.
                return Load(FullInfo(context.pms_Job_Spares)
                    .Include(PMS_Spare_Ship.EntityName + "." + PMS_SpareLib.EntityName + "." + PMS_StoreItem.EntitySetName)
                    .Include(PMS_Spare_Ship.EntityName + "." + PMS_StoreItem.EntitySetName)
                    .Where(item => item.IdJob == id && item.C_ChangeInfo.State != waiting), null);
            }
        }

    }
}
