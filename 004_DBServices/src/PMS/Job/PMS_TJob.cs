/*
 * Wraps one stored template job row as an editable business object whose property setters write
 * straight into the entity and raise change notifications. Related objects (change info, job type,
 * rank, template object) are wrapped lazily, and only from navigation references that a query has
 * already loaded. Static queries build Include chains so that periods, spares and files arrive
 * with the jobs. Copying, adding, saving and deleting run inside ExecuteInTransaction, sharing one
 * list of used contexts. The job row is always added before its periods, spares and files, and
 * deleted after them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Шаблонная работа объекта шаблона (слой "Образцы"): работы каталога, созданные по ней
    /// (IdTJob), берут из неё описание, тип, должность и периодичности.
    /// </summary>
    public class PMS_TJob : PMS_TEntity
    {
        /// <summary>
        /// Passed to every base constructor as the entity set this wrapper reads from and writes
        /// to.
        /// </summary>
        internal static string EntitySetName { get { return "pms_TJobs"; } }
        internal static string EntityName { get { return "pms_TJob"; } }

        /// <summary>
        /// Typed view of the base class's entity object; every property below reads and writes
        /// through it.
        /// </summary>
        private pms_TJob _entity { get { return (pms_TJob)_entityObj; } set { _entityObj = value; } }

        /// <summary>
        /// Cached wrappers built on first read by the matching getters; the IdJobType and
        /// IdResponsibleRank setters clear their caches so the next read rebuilds them.
        /// </summary>
        private ChangeInfoRecord _ChangeInfo;
        private PMS_JobType _JobType;
        private Rank _ResponsibleRank;
        private PMS_TObject _TObject;

        #region Свойства

        /// <summary>
        /// Like the other simple properties, the setter writes to the entity first and then raises
        /// the notification for that property.
        /// </summary>
        public override int Id { get { return _entity.Id; } set { _entity.Id = value; RaisePropertyChanged(() => Id); } }
        public override int IdChangeInfo { get { return _entity.IdChangeInfo; } set { _entity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); } }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // Wraps the change info only when the navigation reference is already loaded, as
                // createContextAndEntity and queryForTObject arrange; otherwise it returns null
                // and never queries the database.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _entity.C_ChangeInfoReference.IsLoaded && _entity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        public int IdTObject { get { return _entity.IdTObject; } set { _entity.IdTObject = value; RaisePropertyChanged(() => IdTObject); } }
        public string Description { get { return _entity.Description; } set { _entity.Description = value; RaisePropertyChanged(() => Description); } }
        public string InstructionRef { get { return _entity.InstructionRef; } set { _entity.InstructionRef = value; RaisePropertyChanged(() => InstructionRef); } }
        public string Instruction { get { return _entity.Instruction; } set { _entity.Instruction = value; RaisePropertyChanged(() => Instruction); } }
        public string AdditionalInfo { get { return _entity.AdditionalInfo; } set { _entity.AdditionalInfo = value; RaisePropertyChanged(() => AdditionalInfo); } }
        public string Note { get { return _entity.Note; } set { _entity.Note = value; RaisePropertyChanged(() => Note); } }
        /// <summary>
        /// Clearing the cached rank makes the next ResponsibleRank read rebuild it from the
        /// entity's navigation value instead of returning a stale wrapper.
        /// </summary>
        public int? IdResponsibleRank { get { return _entity.IdResponsibleRank; } set { _entity.IdResponsibleRank = value; _ResponsibleRank = null; RaisePropertyChanged(() => IdResponsibleRank); } }
        public int? NormPerformance { get { return _entity.NormPerformance; } set { _entity.NormPerformance = value; RaisePropertyChanged(() => NormPerformance); } }
        public virtual int? IdJobType { get { return _entity.IdJobType; } set { _entity.IdJobType = value; _JobType = null; RaisePropertyChanged(() => IdJobType); } }

        /// <summary>Разовая работа (не задано - нет)</summary>
        public bool? IsOneTime { get { return _entity.IsOneTime; } set { _entity.IsOneTime = value ?? false; RaisePropertyChanged(() => IsOneTime); } }

        /// <summary>Работа под наблюдением (не задано - нет)</summary>
        public bool? IsSupervised { get { return _entity.IsSupervised; } set { _entity.IsSupervised = value ?? false; RaisePropertyChanged(() => IsSupervised); } }

        /// <summary>
        /// Unlike IsOneTime and IsSupervised, whose setters store null as false, a null value is
        /// stored here as given.
        /// </summary>
        public bool? IsInMonitoring { get { return _entity.IsInMonitoring; } set { _entity.IsInMonitoring = value; RaisePropertyChanged(() => IsInMonitoring); } }
        public string ShortNameForMonitoring { get { return _entity.ShortNameForMonitoring; } set { _entity.ShortNameForMonitoring = value; RaisePropertyChanged(() => ShortNameForMonitoring); } }

        public PMS_JobType JobType
        {
            get
            {
                // Needs both an Id and a loaded pms_JobType reference; a job whose type was not
                // included in its query reports null here, and IsReplacement then reports false.
                if (_JobType == null && IdJobType.HasValue && _entity.pms_JobTypeReference.IsLoaded && _entity.pms_JobType != null)
                    _JobType = new PMS_JobType(_entity.pms_JobType);
                return _JobType;
            }
            // Keeps IdJobType in step with the assigned object (null clears it) but raises a
            // notification only for JobType.
            set { _JobType = value; _entity.IdJobType = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => JobType); }
        }

        /// <summary>Работа замены (по типу работы)</summary>
        public bool IsReplacement { get { return JobType != null && JobType.IsReplacement; } }

        /// <summary>Должность ответственного</summary>
        public Rank ResponsibleRank
        {
            get
            {
                // The rank is included only when loadFullInfo is true, so jobs from
                // GetAllForTObject or createContextAndEntity leave this null unless it is
                // assigned.
                if (_ResponsibleRank == null && IdResponsibleRank.HasValue && _entity.C_RankReference.IsLoaded && _entity.C_Rank != null)
                    _ResponsibleRank = new Rank(_entity.C_Rank);
                return _ResponsibleRank;
            }
            set { _ResponsibleRank = value; _entity.IdResponsibleRank = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => ResponsibleRank); }
        }

        public PMS_TObject TObject
        {
            get
            {
                // Unlike the other wrappers there is no Id check, because IdTObject is not
                // nullable; the loaded reference alone decides.
                if (_TObject == null && _entity.pms_TObjectReference.IsLoaded && _entity.pms_TObject != null)
                    _TObject = new PMS_TObject(_entity.pms_TObject);
                return _TObject;
            }
            // Assigning null clears the cached object but leaves IdTObject unchanged.
            set { _TObject = value; if (value != null) IdTObject = value.Id; RaisePropertyChanged(() => TObject); }
        }

        /// <summary>Периодичности (загруженные или заданные для добавления)</summary>
        public List<PMS_TJobPeriod> Periods { get; set; }

        /// <summary>
        /// Stays null until DefineSparesProperty, GetAllForTObject or CreateCopy fills it;
        /// AddWithContentInTransact skips a null list.
        /// </summary>
        public List<PMS_TJob_Spare> Spares { get; set; }

        public List<PMS_TJob_File> Files { get; set; }

        #endregion

        #region Конструкторы

        /// <summary>
        /// A new row that belongs to no context yet; IdTObject and the owner ids of its content are
        /// set when it is added.
        /// </summary>
        public PMS_TJob() : base(EntitySetName) { _entity = new pms_TJob(); }
        public PMS_TJob(int id) : base(EntitySetName, id) { }
        internal PMS_TJob(pms_TJob entity) : base(EntitySetName, entity) { }
        internal PMS_TJob(pms_TJob entity, MainContext context) : base(EntitySetName, entity, context) { }
        /// <summary>Для наследников слоя UI: entity - строка pms_TJob, полученная getAllForTObject</summary>
        protected PMS_TJob(object entity) : this((pms_TJob)entity) { }

        /// <summary>
        /// Loads the row with its change info and job type, so the ChangeInfo and JobType getters
        /// work on a job built from an id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id.
            _entity = _context.pms_TJobs.Include(ChangeInfoRecord.EntityName).Include(PMS_JobType.EntityName).Single(item => item.Id == id);
        }

        /// <summary>
        /// Returns a new, empty job; the as-cast yields null when T is not a type PMS_TJob converts
        /// to.
        /// </summary>
        public override T SelfConstructor<T>()
        {
            return new PMS_TJob() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The base imitator does not carry the template object reference, so it is copied
            // here.
            PMS_TJob imitator = (PMS_TJob)base.CreateSelfImitator();
            imitator.IdTObject = IdTObject;
            return imitator;
        }

        #endregion

        #region Загрузка

        /// <summary>Загружает периодичности шаблонной работы (в её контексте, если он есть)</summary>
        public void LoadPeriods()
        {
            // Passes this job's context, which may be null, so the periods are read in the same
            // context when there is one.
            Periods = PMS_TJobPeriod.GetAllForTJob(this, _context);
        }

        /// <summary>Запасные части из загруженных с работой строк</summary>
        public void DefineSparesProperty()
        {
            // Only a collection that was loaded with the row is used; otherwise Spares keeps its
            // previous value. Each spare gets this job as Owner.
            if (_entity.pms_TJob_Spares.IsLoaded)
                Spares = _entity.pms_TJob_Spares.Select(item => new PMS_TJob_Spare(item) { Owner = this }).ToList();
        }

        #endregion

        #region Выборки

        /// <summary>
        /// Always includes change info and job type; each flag adds one Include. For example,
        /// loadPeriods adds the path "period set.counter type", so every period arrives with its
        /// counter type.
        /// </summary>
        static ObjectQuery<pms_TJob> queryForTObject(MainContext context, bool loadFullInfo, bool loadPeriods, bool loadSpares, bool loadFiles)
        {
            ObjectQuery<pms_TJob> query = context.pms_TJobs.Include(ChangeInfoRecord.EntityName).Include(PMS_JobType.EntityName);
            if (loadFullInfo) query = query.Include(PMS_TObject.EntityName).Include(Rank.EntityName);
            if (loadPeriods) query = query.Include(string.Format("{0}.{1}", PMS_TJobPeriod.EntitySetName, PMS_CounterType.EntityName));
            if (loadSpares) query = query.Include(string.Format("{0}.{1}", PMS_TJob_Spare.EntitySetName, PMS_SpareLib.EntityName));
            if (loadFiles) query = query.Include(string.Format("{0}.{1}", PMS_TJob_File.EntitySetName, PMS_FileLibInfo.EntityName));
            return query;
        }

        /// <summary>
        /// Строки шаблонных работ объекта шаблона (с типом работы) для наследников слоя UI; with the
        /// template object, the periods, spares and files as asked.
        /// </summary>
        public static List<object> getAllForTObject(PMS_TObject tObject, bool loadFullInfo, bool loadPeriods, bool loadSpares, bool loadFiles)
        {
            // ToList runs the query inside the using block, before the context is disposed; the
            // rows are returned as object for callers outside this assembly.
            using (MainContext context = CreateCurrentContext())
            {
                // Copies the id into a local so the query filters by a plain int.
                int id = tObject.Id;
                return queryForTObject(context, loadFullInfo, loadPeriods, loadSpares, loadFiles)
                    .Where(item => item.IdTObject == id).ToList().Cast<object>().ToList();
            }
        }

        /// <summary>
        /// Шаблонные работы объекта шаблона, with their periods, spares and files when asked (the
        /// file info of the library files with loadWithFileInfo).
        /// </summary>
        public static ObservableCollection<PMS_TJob> GetAllForTObject(PMS_TObject tObject, bool loadWithFileInfo, bool loadWithTJobPeriods, bool loadWithTJobSpares, bool loadWithTJobFiles)
        {
            var list = new ObservableCollection<PMS_TJob>();
            // loadFullInfo is false because the template object comes from the argument; the rank
            // is therefore not included and ResponsibleRank stays null on these jobs.
            foreach (pms_TJob entity in getAllForTObject(tObject, false, loadWithTJobPeriods, loadWithTJobSpares, loadWithTJobFiles).Cast<pms_TJob>())
            {
                var tJob = new PMS_TJob(entity) { TObject = tObject };
                // Builds the period wrappers from the rows already included by the query, so no
                // further query runs.
                if (loadWithTJobPeriods) tJob.Periods = entity.pms_TJobPeriods.Select(item => new PMS_TJobPeriod(item)).ToList();
                if (loadWithTJobSpares) tJob.DefineSparesProperty();
                // Files are read by a separate query for each job, with loadWithFileInfo passed
                // through.
                if (loadWithTJobFiles) tJob.Files = PMS_TJob_File.GetAllForTJob(tJob, loadWithFileInfo).Cast<PMS_TJob_File>().ToList();
                list.Add(tJob);
            }
            return list;
        }

        /// <summary>Используется ли должность в шаблонных работах</summary>
        public static bool HasRank(int idRank)
        {
            // True as soon as one template job names this rank as responsible.
            using (MainContext context = CreateCurrentContext())
                return context.pms_TJobs.Any(item => item.IdResponsibleRank == idRank);
        }

        #endregion

        #region Копирование

        /// <summary>Копия (новая, без объекта шаблона) с периодичностями, запасными частями и файлами</summary>
        public PMS_TJob CreateCopy()
        {
            // Lists not yet loaded are read from the database first, so a copy always carries the
            // current periods, spares and files.
            if (Periods == null) Periods = PMS_TJobPeriod.GetAllForTJob(this);
            if (Spares == null) Spares = PMS_TJob_Spare.GetAllForTJob(this, false).ToList();
            if (Files == null) Files = PMS_TJob_File.GetAllForTJob(this, false).Cast<PMS_TJob_File>().ToList();

            // The copy gets its own new row; IdTObject is not copied, so the copy is bound to a
            // template object only by PasteCopyTo.
            PMS_TJob copy = new PMS_TJob
            {
                Description = Description,
                InstructionRef = InstructionRef,
                Instruction = Instruction,
                AdditionalInfo = AdditionalInfo,
                Note = Note,
                IdResponsibleRank = IdResponsibleRank,
                NormPerformance = NormPerformance,
                IdJobType = IdJobType,
                IsOneTime = IsOneTime,
                IsSupervised = IsSupervised,
                IsInMonitoring = IsInMonitoring,
                ShortNameForMonitoring = ShortNameForMonitoring,
            };
            // Each child is copied by its own CreateCopy; its owner id is set later by
            // AddWithContentInTransact, once the new job is added.
            copy.Periods = Periods.Select(item => item.CreateCopy()).ToList();
            copy.Spares = Spares.Select(item => (PMS_TJob_Spare)item.CreateCopy()).ToList();
            copy.Files = Files.Select(item => (PMS_TJob_File)item.CreateCopy()).ToList();
            return copy;
        }

        /// <summary>Добавляет копию к объекту шаблона вместе с её периодичностями, запасными частями и файлами</summary>
        public void PasteCopyTo(PMS_TObject tObject)
        {
            // Meant for a copy from CreateCopy: the template object is set before the add so the
            // row is stored under it.
            IdTObject = tObject.Id;
            ExecuteInTransaction(list => AddWithContentInTransact(ref list));
        }

        #endregion

        #region Сохранение

        /// <summary>Работа и её периодичности, запасные части и файлы добавляются в транзакции</summary>
        internal void AddWithContentInTransact(ref List<UsedContext> listUsedContext)
        {
            // The job is added first because each child below takes its owner id from the job's Id
            // at that point.
            AddInTransact(ref listUsedContext);
            if (Periods != null)
                foreach (PMS_TJobPeriod period in Periods)
                {
                    period.IdTJob = Id;
                    // Each period is prepared before its add, in the same way as in Save.
                    period.ProcessingBeforSaving();
                    period.AddInTransact(ref listUsedContext);
                }
            if (Spares != null)
                foreach (PMS_TJob_Spare spare in Spares)
                {
                    spare.IdSpareOwner = Id;
                    spare.AddInTransact(ref listUsedContext);
                }
            if (Files != null)
                foreach (PMS_TJob_File file in Files)
                {
                    file.IdFileOwner = Id;
                    file.AddInTransact(ref listUsedContext);
                }
        }

        /// <summary>Добавляет шаблонную работу с заданными периодичностями</summary>
        public void Add()
        {
            // Periods, spares and files present in their lists are added together with the job in
            // one transaction.
            ExecuteInTransaction(list => AddWithContentInTransact(ref list));
        }

        /// <summary>
        /// Adds the template job with its content and, on every catalogue object made by the
        /// template object, the catalogue job made by it, in one transaction.
        /// </summary>
        public void AddWithCatalogueJobs(PMS_TObject tObject, SetChangeInfoForEntity setChangeInfoForEntity)
        {
            // The catalogue objects are read before the transaction starts.
            List<PMS_Object> objects = PMS_Object.GetObjectsUsedThisTObj(tObject, false, false, false);
            ExecuteInTransaction(list =>
            {
                AddWithContentInTransact(ref list);
                // Each catalogue job is created from this job after it has been added, inside the
                // same transaction.
                foreach (PMS_Object obj in objects)
                    PMS_Job.CreateAndAddJobByTJobForObjectInTransact(this, obj, setChangeInfoForEntity, ref list);
            });
        }

        /// <summary>
        /// Saves the template job, adds and deletes its periods, in one transaction; true when
        /// anything was written.
        /// </summary>
        public bool Save(List<PMS_TJobPeriod> periodsForAdding, List<PMS_TJobPeriod> periodsForDeleting)
        {
            return Save(periodsForAdding, periodsForDeleting, null, null);
        }

        /// <summary>
        /// As Save, also adding and deleting the catalogue job periods made by these template
        /// periods (the catalogue jobs that use this template job).
        /// </summary>
        public bool Save(List<PMS_TJobPeriod> periodsForAdding, List<PMS_TJobPeriod> periodsForDeleting,
            List<PMS_JobPeriod> periodsForAddingToCatalogue, List<PMS_JobPeriod> periodsForDeletingFromCatalogue)
        {
            // Captured by the lambda: each processed item sets it, as does SaveInTransact. With no
            // lists and nothing changed on the job it stays false.
            bool wasSaved = false;
            ExecuteInTransaction(list =>
            {
                // Order matters: catalogue periods go before the template periods they were made
                // from, and template periods are added before catalogue periods so the Id read
                // below already exists.
                if (periodsForDeletingFromCatalogue != null)
                    foreach (PMS_JobPeriod period in periodsForDeletingFromCatalogue)
                    {
                        period.DeleteWithImitatorInTransact(ref list);
                        wasSaved = true;
                    }
                if (periodsForDeleting != null)
                    foreach (PMS_TJobPeriod period in periodsForDeleting)
                    {
                        period.DeleteWithImitatorInTransact(ref list);
                        wasSaved = true;
                    }
                // The or-assignment keeps a true set by earlier deletions when the job itself had
                // nothing to save.
                wasSaved |= SaveInTransact(ref list);
                if (periodsForAdding != null)
                    foreach (PMS_TJobPeriod period in periodsForAdding)
                    {
                        period.IdTJob = Id;
                        period.ProcessingBeforSaving();
                        period.AddInTransact(ref list);
                        wasSaved = true;
                    }
                if (periodsForAddingToCatalogue != null)
                    foreach (PMS_JobPeriod period in periodsForAddingToCatalogue)
                    {
                        // A catalogue period made by a new template period gets that period's Id
                        // once it is added.
                        if (period.TJobPeriod != null) period.IdTJobPeriod = period.TJobPeriod.Id;
                        period.AddInTransact(ref list);
                        wasSaved = true;
                    }
            });
            return wasSaved;
        }

        #endregion

        #region Удаление

        /// <summary>Удаляет работу вместе с её периодичностями, запасными частями и файлами</summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // Periods, spares and files are read afresh, without the transaction's contexts, and
            // deleted before the job row.
            List<PMS_TJobPeriod> periods = PMS_TJobPeriod.GetAllForTJob(this);
            foreach (PMS_TJobPeriod period in periods)
                period.DeleteWithImitatorInTransact(ref listUsedContext);
            PMS_TEntity_Spare.DeleteSpareListInTransact(PMS_TJob_Spare.GetAllForTJob(this, false).Cast<PMS_TEntity_Spare>().ToList(), ref listUsedContext);
            PMS_TEntity_File.DeleteFileListInTransact(PMS_TJob_File.GetAllForTJob(this, false).Cast<PMS_TEntity_File>().ToList(), ref listUsedContext);
            // Attaches the entity to a new context when it has none, so the base delete has a
            // context to work in.
            if (GetContext() == null) AttachEntityToNewContext();
            base.DeleteInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Deletes each job with its own content in list order, inside the caller's transaction.
        /// </summary>
        internal static void DeleteJobListInTransact(List<PMS_TJob> jobs, ref List<UsedContext> listUsedContext)
        {
            foreach (PMS_TJob job in jobs)
                job.DeleteInTransact(ref listUsedContext);
        }

        public void Delete()
        {
            // Deletes the job and its content; catalogue jobs made from it are left alone.
            ExecuteInTransaction(list => DeleteInTransact(ref list));
        }

        /// <summary>Удаляет шаблонную работу вместе с работами каталога, созданными по ней</summary>
        public void DeleteWithJobs(List<PMS_Job> jobsUsedThis)
        {
            ExecuteInTransaction(list =>
            {
                // Catalogue jobs are deleted before the template job they refer to.
                PMS_Job.DeleteJobListInTransact(jobsUsedThis, ref list);
                DeleteInTransact(ref list);
            });
        }

        /// <summary>Удаляет шаблонную работу, а работы каталога, созданные по ней, освобождает от шаблона</summary>
        public void DeleteAndReleaseJobsFromTempl(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            ExecuteInTransaction(list =>
            {
                // Catalogue jobs are released from the template before it is deleted, in the same
                // transaction.
                FreeJobsFromTemplInTransact(updateChangeInfoForEntity, ref list);
                DeleteInTransact(ref list);
            });
        }

        /// <summary>Работы каталога, созданные по этой шаблонной работе, получают её значения как свои и перестают её использовать</summary>
        internal void FreeJobsFromTemplInTransact(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // Reads the catalogue jobs linked to this template job, then releases them through
            // PMS_Job inside the caller's transaction.
            List<PMS_Job> jobs = PMS_Job.GetJobsUsedThisTJob(this, true, false);
            PMS_Job.FreeJobsFromTemplInTransact(jobs, true, updateChangeInfoForEntity, ref listUsedContext);
        }

        #endregion

        /// <summary>
        /// Shows the description, which may be null for a job that has none.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
