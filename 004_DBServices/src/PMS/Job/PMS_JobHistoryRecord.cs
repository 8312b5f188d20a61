/*
 * Wraps one job log row (execution, postponement and similar) together with the rows that depend
 * on it: its period values, store consumption and file links. Job, responsible person and plan
 * wrappers are built from loaded references and cached. AddWithContentInTransact adds the record
 * before its children so they can take its Id. The on-time status of executed records is filled in
 * on demand by calculateStatus from the statistic settings. ClearStatuses wipes all stored
 * statuses so they are worked out again, and CountStatisticForShipByPeriod calculates before it
 * counts. The query methods select records by job, object, ship or plan over a date range whose
 * last day is included.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.Job;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Запись журнала работ: выполнение, отсрочка, перезапуск или остановка работы на дату, со
    /// значениями периодичностей (счетчиков и дат), расходом склада и файлами. An executed record
    /// keeps whether it was not done on time (IsNotOnTime_Result; null - not worked out yet).
    /// </summary>
    public class PMS_JobHistoryRecord : PMS_ChangingEntity<pms_JobHistoryRecord>, PMS_IIsOwnedByShip, PMS_ICanExportToCompany
    {
        /// <summary>
        /// Passed to every base constructor below.
        /// </summary>
        internal static string EntitySetName { get { return "pms_JobHistoryRecords"; } }
        internal static string EntityName { get { return "pms_JobHistoryRecord"; } }

        private PMS_Job _Job;
        private Person _Responsible;
        private PMS_JobPlan _JobPlan;
        /// <summary>
        /// Ship id set directly. The IdShip getter uses it only when there is neither a loaded job
        /// reference nor a Job wrapper.
        /// </summary>
        private int? _IdShip;

        #region Свойства

        public int IdJob { get { return _entity.IdJob; } set { _entity.IdJob = value; RaisePropertyChanged(() => IdJob); } }
        public DateTime ExecuteDate { get { return _entity.ExecuteDate; } set { _entity.ExecuteDate = value; RaisePropertyChanged(() => ExecuteDate); } }
        /// <summary>
        /// Stored as an int in the row and cast to the enum without a check.
        /// </summary>
        public JobHistRecordType RecordType { get { return (JobHistRecordType)_entity.RecordType; } set { _entity.RecordType = (int)value; RaisePropertyChanged(() => RecordType); } }
        public string ControlState { get { return _entity.ControlState; } set { _entity.ControlState = value; RaisePropertyChanged(() => ControlState); } }
        public string JobDoneInfo { get { return _entity.JobDoneInfo; } set { _entity.JobDoneInfo = value; RaisePropertyChanged(() => JobDoneInfo); } }
        /// <summary>
        /// Drops the cached person so Responsible does not return one for the old id.
        /// </summary>
        public int? IdResponsible { get { return _entity.IdResponsible; } set { _entity.IdResponsible = value; _Responsible = null; RaisePropertyChanged(() => IdResponsible); } }
        public int? IdJobPlan { get { return _entity.IdJobPlan; } set { _entity.IdJobPlan = value; RaisePropertyChanged(() => IdJobPlan); } }
        public int? IdJobHistoryRecordPreviousPostponed { get { return _entity.IdJobHistoryRecordPreviousPostponed; } set { _entity.IdJobHistoryRecordPreviousPostponed = value; RaisePropertyChanged(() => IdJobHistoryRecordPreviousPostponed); } }

        /// <summary>Отметка о выполнении не в срок, заданная при вводе (null - рассчитывается)</summary>
        public bool? IsNotOnTime_Do { get { return _entity.IsNotOnTime_Do; } set { _entity.IsNotOnTime_Do = value; RaisePropertyChanged(() => IsNotOnTime_Do); } }

        /// <summary>Выполнение не в срок (рассчитанное); null - ещё не рассчитано</summary>
        public bool? IsNotOnTime_Result { get { return _entity.IsNotOnTime_Result; } }

        /// <summary>Дата по плану: дата пункта плана, по которому выполнена работа</summary>
        public DateTime? PlanDate { get { return JobPlan != null ? JobPlan.PlanDate : (DateTime?)null; } }

        public int? IdShip
        {
            // Precedence: the loaded job row's ship first, then the assigned Job wrapper's ship,
            // then _IdShip. A row loaded without its job and with no Job set returns the value
            // given to the setter. The setter never changes the job.
            get { return _entity.pms_JobReference.IsLoaded && _entity.pms_Job != null ? _entity.pms_Job.IdShip : (_Job != null ? _Job.IdShip : _IdShip); }
            set { _IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public PMS_Job Job
        {
            get
            {
                // Wraps only a loaded job reference; createContextAndEntity includes it, and so
                // does each path in FullInfo.
                if (_Job == null && _entity.pms_JobReference.IsLoaded && _entity.pms_Job != null)
                    _Job = new PMS_Job(_entity.pms_Job);
                return _Job;
            }
            // A job with Id 0 (not stored yet) or null leaves IdJob as it was; only the wrapper is
            // replaced.
            set { _Job = value; if (value != null && value.Id != 0) IdJob = value.Id; RaisePropertyChanged(() => Job); }
        }

        public Person Responsible
        {
            get
            {
                // The person reference must have been loaded with the row, as
                // createContextAndEntity and FullInfo do.
                if (_Responsible == null && IdResponsible.HasValue && _entity.C_PersonReference.IsLoaded && _entity.C_Person != null)
                    _Responsible = new Person(_entity.C_Person);
                return _Responsible;
            }
            // Null clears the id; otherwise the person's Id is written to the entity.
            set { _Responsible = value; _entity.IdResponsible = value != null ? (int?)value.Id : null; RaisePropertyChanged(() => Responsible); }
        }

        public PMS_JobPlan JobPlan
        {
            get
            {
                // No Include call in this class names the plan, so a row loaded here returns null.
                // PlanDate then stays null unless JobPlan is set.
                if (_JobPlan == null && IdJobPlan.HasValue && _entity.pms_JobPlanReference.IsLoaded && _entity.pms_JobPlan != null)
                    _JobPlan = new PMS_JobPlan(_entity.pms_JobPlan);
                return _JobPlan;
            }
            // Same rule as Job: a plan with Id 0 or null keeps IdJobPlan unchanged.
            set { _JobPlan = value; if (value != null && value.Id != 0) IdJobPlan = value.Id; RaisePropertyChanged(() => JobPlan); }
        }

        /// <summary>Значения периодичностей (загруженные или заданные для добавления)</summary>
        public ObservableCollection<PMS_JobHistoryCounterRecord> HistoryCounterRecords { get; set; }

        /// <summary>Расход склада при выполнении (заданный для добавления или загруженный)</summary>
        public ObservableCollection<PMS_StoreInventoryRecord> StoreInventoryRecords { get; set; }

        /// <summary>Файлы записи (заданные для добавления)</summary>
        public ObservableCollection<PMS_JobHistoryRecord_File> JobHistoryRecord_Files { get; set; }

        /// <summary>
        /// The files attached on execution, as the record's file links hold them: setting them makes
        /// one link a file, added with the record.
        /// </summary>
        public ObservableCollection<PMS_FileInfoManagedByShip> AttachedFiles
        {
            // Builds a new collection on each read, so adding to the result does not change
            // JobHistoryRecord_Files. OfType drops null files and files of any other type.
            get { return JobHistoryRecord_Files == null ? null : new ObservableCollection<PMS_FileInfoManagedByShip>(JobHistoryRecord_Files.Select(item => item.File).OfType<PMS_FileInfoManagedByShip>()); }
            // Replaces all links. Each link gets its file and the file's Id; the record Id is
            // stamped later, in AddWithContentInTransact.
            set { JobHistoryRecord_Files = value == null ? null : new ObservableCollection<PMS_JobHistoryRecord_File>(value.Select(file => new PMS_JobHistoryRecord_File { File = file, IdFile = file.Id })); }
        }

        /// <summary>Запись, следующая за этой отсрочкой (добавляется вместе с ней)</summary>
        public PMS_JobHistoryRecord JobHistoryRecordAfterPostponed { get; set; }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.JournalRecord; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // Marks the record as ship-managed with one-way export and import. A new object is
            // built on each read.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        #endregion

        #region Конструкторы

        public PMS_JobHistoryRecord() : base(EntitySetName) { }
        public PMS_JobHistoryRecord(int id) : base(EntitySetName, id) { }
        internal PMS_JobHistoryRecord(pms_JobHistoryRecord entity) : base(EntitySetName, entity) { }
        internal PMS_JobHistoryRecord(pms_JobHistoryRecord entity, MainContext context) : base(EntitySetName, entity, context) { }
        /// <summary>Для наследников слоя UI: entity - строка pms_JobHistoryRecord, полученная выборками get...</summary>
        protected PMS_JobHistoryRecord(object entity) : this((pms_JobHistoryRecord)entity) { }

        /// <summary>Та же запись (строка, загруженные ссылки и списки), для наследников слоя UI</summary>
        protected PMS_JobHistoryRecord(PMS_JobHistoryRecord record) : base(EntitySetName, record._entity, record._currentContext)
        {
            _Job = record._Job;
            _Responsible = record._Responsible;
            _JobPlan = record._JobPlan;
            ChangeInfo = record.ChangeInfo;
            // These collections are shared by reference, not copied, so adding to one wrapper's
            // list changes the other's.
            HistoryCounterRecords = record.HistoryCounterRecords;
            StoreInventoryRecords = record.StoreInventoryRecords;
            JobHistoryRecord_Files = record.JobHistoryRecord_Files;
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Includes the job and the person so that Job, IdShip and Responsible work on this
            // load. Single throws when the row is missing.
            _entity = _context.pms_JobHistoryRecords.Include(ChangeInfoRecord.EntityName).Include(PMS_Job.EntityName).Include(Person.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_JobHistoryRecord() as T;
        }

        /// <summary>Значения периодичностей из строк, загруженных с записью</summary>
        public void DefineHistoryCounterRecordsProperty()
        {
            // Works only when the value rows were loaded with the record, as in
            // GetLastHistRecordForJobByTypes. Otherwise the property is left as it was, which may
            // be null.
            if (_entity.pms_JobHistoryCounterRecords.IsLoaded)
                HistoryCounterRecords = new ObservableCollection<PMS_JobHistoryCounterRecord>(
                    _entity.pms_JobHistoryCounterRecords.Select(item => new PMS_JobHistoryCounterRecord(item)));
        }

        #endregion

        #region Добавление

        /// <summary>
        /// The record is added first; its values of periods and the records of store consumption
        /// get its Id and are added after it.
        /// </summary>
        internal void AddWithContentInTransact(ref List<UsedContext> listUsedContext)
        {
            AddInTransact(ref listUsedContext);
            if (HistoryCounterRecords != null)
                foreach (PMS_JobHistoryCounterRecord counterRecord in HistoryCounterRecords)
                {
                    // Id is read after the record's own AddInTransact. Running this loop before it
                    // would stamp children with the unsaved record's Id.
                    counterRecord.IdJobHistoryRecord = Id;
                    // Existing change info is kept; only values without it get new-entity change
                    // info.
                    if (counterRecord.ChangeInfo == null) ChangingEntityManager.SetChangeInfoForNewEntity(counterRecord);
                    // Each child joins the same listUsedContext as the record.
                    counterRecord.AddInTransact(ref listUsedContext);
                }
            if (JobHistoryRecord_Files != null)
                foreach (PMS_JobHistoryRecord_File file in JobHistoryRecord_Files)
                {
                    // File links get the record Id the same way but no change info.
                    file.IdJobHistoryRecord = Id;
                    file.AddInTransact(ref listUsedContext);
                }
        }

        #endregion

        #region Статус выполнения (в срок или нет)

        /// <summary>
        /// Late when a date is after its planned one by more than the allowed days, or a reading is
        /// over its planned one by more than the allowed share of the period; values without a
        /// plan are on time.
        /// </summary>
        public static bool IsNotOnTime(DateTime? dateValue, DateTime? dateValuePlan, decimal? counterValue, decimal? counterValuePlan, decimal? counterPeriod,
            int allowedDays, int allowedPercent)
        {
            // Only calendar days are compared; times are dropped. Take a plan of 10.03 with
            // allowedDays 3: done 13.03 at 18:00 gives 13.03 > 13.03, which is false, so on time.
            // Done 14.03 is late.
            if (dateValue.HasValue && dateValuePlan.HasValue && dateValue.Value.Date > dateValuePlan.Value.Date.AddDays(allowedDays))
                return true;
            if (counterValue.HasValue && counterValuePlan.HasValue)
            {
                // The allowance is a share of the period, and a null period gives none. With
                // period 500 and 10%, the allowance is 50. Against a plan of 2000, a reading of
                // 2050 is on time and 2051 is late.
                decimal allowed = (counterPeriod ?? 0) * allowedPercent / 100m;
                if (counterValue.Value > counterValuePlan.Value + allowed) return true;
            }
            // Reached when neither check fails, including when a value or its plan is missing.
            return false;
        }

        /// <summary>An executed record is late when any of its period values is</summary>
        internal static bool IsNotOnTime(IEnumerable<pms_JobHistoryCounterRecord> counterRecords, int allowedDays, int allowedPercent)
        {
            // An empty set of values gives false, which means on time. The values must be loaded,
            // as calculateStatus does with Include.
            return counterRecords.Any(item => IsNotOnTime(item.DateValue, item.DateValue_Plan, item.CounterValue, item.CounterValue_Plan, item.Period, allowedDays, allowedPercent));
        }

        /// <summary>Сбрасывает рассчитанные статусы записей (они пересчитываются по новым настройкам)</summary>
        internal static void ClearStatuses(ref List<UsedContext> listUsedContext)
        {
            // The context is not disposed here; it is handed to the caller through
            // listUsedContext.
            MainContext context = CreateCurrentContext();
            // Covers records of every ship and job that have a stored status.
            foreach (pms_JobHistoryRecord record in context.pms_JobHistoryRecords.Where(item => item.IsNotOnTime_Result != null))
                record.IsNotOnTime_Result = null;
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }

        static void calculateStatus(Func<IQueryable<pms_JobHistoryRecord>, IQueryable<pms_JobHistoryRecord>> filter)
        {
            // A missing setting, or missing values in it, gives zero tolerance in days and
            // percent.
            PMS_JobStatisticSetting setting = PMS_JobStatisticSetting.Get(true);
            int days = setting != null ? setting.PeriodOfJobDataInputInDays ?? 0 : 0;
            int percent = setting != null ? setting.PeriodOfJobDataInputInPercent ?? 0 : 0;
            using (MainContext context = CreateCurrentContext())
            {
                int executed = (int)JobHistRecordType.Executed;
                // The values are included so IsNotOnTime can read them in memory. ToList runs the
                // query before the loop changes the rows.
                var notCalculated = filter(context.pms_JobHistoryRecords.Include("pms_JobHistoryCounterRecords"))
                    .Where(item => item.RecordType == executed && item.IsNotOnTime_Result == null).ToList();
                foreach (pms_JobHistoryRecord record in notCalculated)
                    record.IsNotOnTime_Result = record.IsNotOnTime_Do ?? IsNotOnTime(record.pms_JobHistoryCounterRecords, days, percent);
                // Saves only when at least one record got a status.
                if (notCalculated.Count > 0) context.SaveChanges();
            }
        }

        /// <summary>Рассчитывает, выполнены ли в срок записи судна за период, где это ещё не рассчитано</summary>
        public static void CalculateStatus(int? shipId, DateTime dateFrom, DateTime dateTo)
        {
            // The range runs from midnight of dateFrom up to, but not including, midnight after
            // dateTo. For example, dateTo 31.03 14:00 gives to = 01.04 00:00, so a record at 31.03
            // 23:59 is included.
            DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
            calculateStatus(records => records.Where(item => item.pms_Job.IdShip == shipId && item.ExecuteDate >= from && item.ExecuteDate < to));
        }

        /// <summary>Рассчитывает, выполнены ли в срок записи работы за период, где это ещё не рассчитано</summary>
        public static void CalculateStatus(PMS_Job job, DateTime dateFrom, DateTime dateTo)
        {
            int id = job.Id;
            DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
            calculateStatus(records => records.Where(item => item.IdJob == id && item.ExecuteDate >= from && item.ExecuteDate < to));
        }

        /// <summary>
        /// Число выполнений судна за период в разделах пользователя, всех и не в срок, отдельно для
        /// критичных объектов и остальных.
        /// </summary>
        public static void CountStatisticForShipByPeriod(int? shipId, DateTime dateFrom, DateTime dateTo, int idUser,
            out int count_IsNotOnTime_Critical, out int count_All_Critical, out int count_IsNotOnTime_NotCritical, out int count_All_NotCritical)
        {
            // Statuses are calculated and saved first, so the counts below see them.
            CalculateStatus(shipId, dateFrom, dateTo);
            using (MainContext context = CreateCurrentContext())
            {
                DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
                int executed = (int)JobHistRecordType.Executed;
                // Not run on its own; it becomes a subquery of the main query.
                IQueryable<int> partitions = context.pms_User_Partitions.Where(item => item.IdUser == idUser).Select(item => item.IdPartition);
                // Records whose object has no partition are counted for every user.
                var records = context.pms_JobHistoryRecords.Where(item => item.pms_Job.IdShip == shipId && item.RecordType == executed
                        && item.ExecuteDate >= from && item.ExecuteDate < to
                        && (item.pms_Job.pms_Object.IdPartition == null || partitions.Contains(item.pms_Job.pms_Object.IdPartition.Value)))
                    .Select(item => new
                    {
                        IsCritical = (item.pms_Job.pms_Object.IdTObject == null ? item.pms_Job.pms_Object.IsCritical : item.pms_Job.pms_Object.pms_TObject.IsCritical) == true,
                        IsNotOnTime = item.IsNotOnTime_Result == true
                    }).ToList();
                // Criticality comes from the object's TObject when it has one, otherwise from the
                // object. A null flag counts as not critical, so each record falls in exactly one
                // group. A status still null counts as on time.
                count_All_Critical = records.Count(item => item.IsCritical);
                count_IsNotOnTime_Critical = records.Count(item => item.IsCritical && item.IsNotOnTime);
                count_All_NotCritical = records.Count(item => !item.IsCritical);
                count_IsNotOnTime_NotCritical = records.Count(item => !item.IsCritical && item.IsNotOnTime);
            }
        }

        #endregion

        #region Выборки

        static ObjectQuery<pms_JobHistoryRecord> FullInfo(MainContext context)
        {
            // Each path also loads the job, so Job and IdShip work on the results, along with the
            // template job and the object.
            return context.pms_JobHistoryRecords.Include(ChangeInfoRecord.EntityName).Include(Person.EntityName)
                .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_TJob.EntityName))
                .Include(string.Format("{0}.{1}", PMS_Job.EntityName, PMS_Object.EntityName));
        }

        /// <summary>
        /// Строка последней записи работы из записей указанных типов (всех, если types не задан),
        /// with its period values when asked; null when none.
        /// </summary>
        public static object getLastHistRecordForJobByTypes(int idJob, List<JobHistRecordType> types, bool withCountersRecords)
        {
            // Returns the raw row, typed as object, for the protected constructor that takes an
            // object.
            using (MainContext context = CreateCurrentContext())
            {
                ObjectQuery<pms_JobHistoryRecord> query = context.pms_JobHistoryRecords.Include(ChangeInfoRecord.EntityName).Include(Person.EntityName);
                if (withCountersRecords)
                    query = query.Include(string.Format("{0}.{1}", "pms_JobHistoryCounterRecords", PMS_Counter.EntityName))
                        .Include(string.Format("{0}.{1}", "pms_JobHistoryCounterRecords", PMS_CounterType.EntityName));
                IQueryable<pms_JobHistoryRecord> q = query.Where(item => item.IdJob == idJob);
                if (types != null)
                {
                    // The enum values become a list of ints so that Contains can go into the
                    // query. An empty list matches nothing, so the result is null.
                    List<int> typeValues = types.Select(item => (int)item).ToList();
                    q = q.Where(item => typeValues.Contains(item.RecordType));
                }
                // A tie on ExecuteDate is broken by the highest Id.
                return q.OrderByDescending(item => item.ExecuteDate).ThenByDescending(item => item.Id).FirstOrDefault();
            }
        }

        /// <summary>
        /// The same last record as an entity, with its counter records when asked; null when none.
        /// </summary>
        public static PMS_JobHistoryRecord GetLastHistRecordForJobByTypes(int idJob, bool withCountersRecords, List<JobHistRecordType> types)
        {
            // The parameter order differs from the row method: types comes last here.
            var entity = (pms_JobHistoryRecord)getLastHistRecordForJobByTypes(idJob, types, withCountersRecords);
            if (entity == null) return null;
            var record = new PMS_JobHistoryRecord(entity);
            // Fills HistoryCounterRecords only when the value rows were included.
            if (withCountersRecords) record.DefineHistoryCounterRecordsProperty();
            return record;
        }

        /// <summary>Записи работы за период, newest first</summary>
        public static List<PMS_JobHistoryRecord> GetHistoryForJobByPeriod(PMS_Job job, DateTime dateFrom, DateTime dateTo)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = job.Id;
                DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
                // ToList runs the query before the wrappers are built in memory.
                return FullInfo(context).Where(item => item.IdJob == id && item.ExecuteDate >= from && item.ExecuteDate < to)
                    .OrderByDescending(item => item.ExecuteDate).ToList().Select(item => new PMS_JobHistoryRecord(item)).ToList();
            }
        }

        /// <summary>Записи работ объекта за период (с ответственным должности responsible, если задана), newest first</summary>
        public static List<PMS_JobHistoryRecord> GetHistoryForObjectByPeriod(int idObject, DateTime dateFrom, DateTime dateTo, Rank responsible)
        {
            using (MainContext context = CreateCurrentContext())
            {
                DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
                IQueryable<pms_JobHistoryRecord> query = FullInfo(context).Where(item => item.pms_Job.IdObject == idObject && item.ExecuteDate >= from && item.ExecuteDate < to);
                if (responsible != null)
                {
                    int idRank = responsible.Id;
                    // When a rank is given, records with no responsible person are left out.
                    query = query.Where(item => item.C_Person.IdRank == idRank);
                }
                return query.OrderByDescending(item => item.ExecuteDate).ToList().Select(item => new PMS_JobHistoryRecord(item)).ToList();
            }
        }

        /// <summary>Записи работ судна за период в доступных разделах, newest first</summary>
        public static List<PMS_JobHistoryRecord> GetHistoryForShipByPeriodAndFilters(int? shipId, DateTime dateFrom, DateTime dateTo, List<int> availablePartitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
                IQueryable<pms_JobHistoryRecord> query = FullInfo(context).Where(item => item.pms_Job.IdShip == shipId && item.ExecuteDate >= from && item.ExecuteDate < to);
                // Null means no partition filter. An empty list lets only objects without a
                // partition through.
                if (availablePartitions != null)
                    query = query.Where(item => item.pms_Job.pms_Object.IdPartition == null || availablePartitions.Contains(item.pms_Job.pms_Object.IdPartition.Value));
                return query.OrderByDescending(item => item.ExecuteDate).ToList().Select(item => new PMS_JobHistoryRecord(item)).ToList();
            }
        }

        /// <summary>Запись выполнения пункта плана; null when none</summary>
        public static PMS_JobHistoryRecord GetByPlan(PMS_JobPlan plan)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = plan.Id;
                // When several records refer to the plan, the one with the latest ExecuteDate is
                // returned.
                pms_JobHistoryRecord entity = FullInfo(context).Where(item => item.IdJobPlan == id).OrderByDescending(item => item.ExecuteDate).FirstOrDefault();
                return entity != null ? new PMS_JobHistoryRecord(entity) : null;
            }
        }

        /// <summary>Есть ли записи журнала работы</summary>
        internal static bool HasForJob(int idJob)
        {
            using (MainContext context = CreateCurrentContext())
                return context.pms_JobHistoryRecords.Any(item => item.IdJob == idJob);
        }

        #endregion
    }
}
