/*
 * Wraps a PMS_Job entity for UI binding and adds lazily built period views, history-record slots
 * and planning view models. The static loaders take raw entities from PMS_Job queries and wrap
 * each one in a UI_Job; depending on the loader, they also load its periods or calculate its
 * status and actual plan. LoadPeriods fills PeriodList, mirrors it into the base Periods, drops
 * the cached period-type list and period dictionary so they are rebuilt on the next read, and
 * raises change notifications. The history loaders sort the last record into a postponed slot or
 * an executed/restarted slot. LoadNextExecutingInformationForJobPeriodVMList then pairs those
 * slots with each period to build per-period view models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using MVVMHelper.Extensions;
using PMSModule.UI.Directories;
using PMSModule.UI.Job;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using EntityRank = DBServices.UsualEntity.Rank;
using EquipageRank = EQUIPAGEModule.UI.UI_Rank;

namespace PMSModule.UIEntities
{
    public class UI_Job : PMS_Job, UI_IJob
    {
        /// <summary>
        /// Aliases the base IdObject, but raises the change notification only under the name
        /// IdOwnerObject.
        /// </summary>
        public int IdOwnerObject
        {
            get { return base.IdObject; }
            set
            {
                base.IdObject = value;

                OnPropertyChanged(new PropertyChangedEventArgs("IdOwnerObject"));
            }
        }

        /// <summary>
        /// For a template job whose template rank is loaded, the template rank's name is used;
        /// otherwise the job's own rank is used, so a template job falls back to its own rank.
        /// Returns null when neither rank is loaded; LoadRank fills the rank and raises this
        /// property's notification.
        /// </summary>
        public string ResponsibleRankName
        {
            get
            {
                return IsUseTemplate && TJob.ResponsibleRank != null ? TJob.ResponsibleRank.Name :
                    ResponsibleRank != null ? ResponsibleRank.Name : default(string);
            }
        }

        /// <summary>
        /// Uses the same template-first fallback as ResponsibleRankName; LoadJobType fills the type
        /// and raises this property's notification.
        /// </summary>
        public string JobTypeName
        {
            get
            {
                return IsUseTemplate && TJob.JobType != null ? TJob.JobType.Name :
                    JobType != null ? JobType.Name : default(string);
            }
        }

        /// <summary>
        /// Becomes true after LoadPeriods(true, …) or the counter-list overload, and false after
        /// ClearPeriods.
        /// </summary>
        public bool IsFullInfoOfPeriodsLoaded { get; private set; }

        public ObservableCollection<UI_JobPeriod> PeriodList { get; set; }

        /// <summary>
        /// Builds a new collection on every read, so items added to it never reach PeriodList, and
        /// each notification for this property hands bindings a fresh copy.
        /// </summary>
        public ObservableCollection<UI_IJobPeriod> IPeriodList
        {
            get
            {
                if (PeriodList == null)
                    return null;
                var ips = new ObservableCollection<UI_IJobPeriod>();
                foreach (UI_JobPeriod p in PeriodList)
                    ips.Add(p);
                return ips;
            }
        }

        /// <summary>
        /// Keyed by counter type id, with key 0 reserved for the calendar period; left null until
        /// first read and reset whenever periods are reloaded or cleared.
        /// </summary>
        private Dictionary<int, UI_JobPeriod> _PeriodDictionary;

        private List<UI_JobPeriodType<UI_JobPeriod>> _PeriodTypeList;
        /// <summary>
        /// Built on first read from the current periods; stays null, and generation is retried on
        /// each read, while no periods are loaded.
        /// </summary>
        public List<UI_JobPeriodTypeCheckedItem> PeriodTypeList
        {
            get
            {
                if (_PeriodTypeList == null)
                    generateJobPeriodTypeList();
                return _PeriodTypeList != null
                    ? _PeriodTypeList.Cast<UI_JobPeriodTypeCheckedItem>().ToList()
                    : null;
            }
        }
        /// <summary>
        /// Like PeriodTypeList, returns null and retries on the next read while PeriodList is null.
        /// </summary>
        public Dictionary<int, UI_JobPeriod> PeriodDictionary
        {
            get
            {
                if (_PeriodDictionary == null)
                    generatePeriodDictionary();
                return _PeriodDictionary;
            }
        }

        public ObservableCollection<UI_JobPlan> ActivePlanItems { get; set; }

        /// <summary>
        /// Despite its name, this slot receives postponed records only through
        /// LoadLastExecutedOrRestartedHistoryRecord's query, which is limited to Executed and
        /// Restart types; LoadLastHistoryRecord routes postponed records to
        /// LastPosponedHistoryRecord instead.
        /// </summary>
        public UI_JobHistoryRecord LastExecutedOrRestartedOrPosponedHistoryRecord { get; set; }
        public UI_JobHistoryRecord LastPosponedHistoryRecord { get; set; }

        private UI_JobHistoryRecord _LastHistoryRecord;
        /// <summary>
        /// The getter wraps the base record once and caches the wrapper. The setter writes both the
        /// cache and the base field, so assigning null clears both, and the next
        /// LoadLastHistoryRecord call queries the store again.
        /// </summary>
        public UI_JobHistoryRecord LastHistoryRecord
        {
            get
            {
                if (_LastHistoryRecord == null && base.LastHistoryRecord != null)
                    _LastHistoryRecord = new UI_JobHistoryRecord(base.LastHistoryRecord);
                return _LastHistoryRecord;
            }
            set
            {
                _LastHistoryRecord = value;
                base.LastHistoryRecord = value;
                RaisePropertyChanged(() => LastHistoryRecord);
            }
        }

        /// <summary>
        /// True when no period is flagged IsCounterMaket, so an empty list yields true; yields
        /// false while periods are not loaded.
        /// </summary>
        public bool IsSpecifyAllRequiredCounters
        {
            get
            {
                return PeriodList != null
                    ? !PeriodList.Where(p => p.IsCounterMaket).Any()
                    : false;
            }
        }

        public string ObjectWithFullPath { get; set; }

        public bool IsHideFullPath
        {
            get
            {
                return PMSCompanySetting.CompanySetting.IsHideFullPath;
            }
        }

        /// <summary>
        /// Replaced as a whole by LoadNextExecutingInformationForJobPeriodVMList; the list is not
        /// modified in place.
        /// </summary>
        private List<NextExecutingInformationForJobPeriodViewModel> _NextExecutingInformationForJobPeriodVMList;

        public List<NextExecutingInformationForJobPeriodViewModel> NextExecutingInformationForJobPeriodVMList
        {
            get
            {
                return _NextExecutingInformationForJobPeriodVMList;
            }
            set
            {
                _NextExecutingInformationForJobPeriodVMList = value;
                RaisePropertyChanged(() => NextExecutingInformationForJobPeriodVMList);
            }
        }

        /// <summary>
        /// Built from the per-period view models only when plan dates are calculated by counter.
        /// </summary>
        private JobPlanningOnPeriodVeiwModel _JobPlanningOnPeriodVM;

        public JobPlanningOnPeriodVeiwModel JobPlanningOnPeriodVM
        {
            get
            {
                return _JobPlanningOnPeriodVM;
            }
            set
            {
                _JobPlanningOnPeriodVM = value;
                RaisePropertyChanged(() => JobPlanningOnPeriodVM);
            }
        }

        #region Ctor
        public UI_Job() { }

        public UI_Job(int id)
            : base(id) { }

        /// <summary>
        /// Used by the static loaders to wrap the untyped entities returned by the PMS_Job queries.
        /// </summary>
        private UI_Job(object entity)
            : base(entity) { }

        public UI_Job(PMS_Job job)
            : base(job) { }
        #endregion

        #region Get Jobs

        /// <summary>
        /// A null type or responsible is passed on as a null entity. When withPeriods is true, each
        /// job's periods are loaded without full info and outside the job's context.
        /// </summary>
        public static ObservableCollection<UI_Job> GetAllForObjectByTypeAndResponsible(PMS_Object obj,
            bool isLoadAllJobTypes, UI_JobType type, bool isLoadAllResponsibles, EquipageRank responsible, bool withPeriods)
        {
            ObservableCollection<UI_Job> jobs = new ObservableCollection<UI_Job>();

            List<object> jobEntities = PMS_Job.getAllForObjectByTypeAndByResponsible(obj,
                isLoadAllJobTypes, type != null ? type.GetEntity() : null,
                isLoadAllResponsibles, responsible != null ? responsible.GetEntity() : null);

            foreach (var je in jobEntities)
            {
                var job = new UI_Job(je);
                if (withPeriods)
                    job.LoadPeriods(false, false);
                jobs.Add(job);
            }

            return jobs;
        }

        /// <summary>
        /// Each job's status is calculated against checkdate before its actual plan is defined, so
        /// the plan sees the freshly computed status.
        /// </summary>
        public static ObservableCollection<UI_Job> GetAllStatusForObjectByTypeAndResponsible(PMS_Object obj,
            bool isLoadAllJobTypes, UI_JobType type, bool isLoadAllResponsibles, EquipageRank responsible, DateTime? checkdate)
        {
            ObservableCollection<UI_Job> jobs = new ObservableCollection<UI_Job>();
            List<object> jobEntities = PMS_Job.getAllStatusForObjectByTypeAndByResponsible(obj,
              isLoadAllJobTypes, type != null ? type.GetEntity() : null,
              isLoadAllResponsibles, responsible != null ? responsible.GetEntity() : null);
            foreach (var je in jobEntities)
            {
                UI_Job job = new UI_Job(je);
                job.CalculateStatus(checkdate);
                job.DefineActualPlan();
                jobs.Add(job);
            }
            return jobs;
        }

        /// <summary>
        /// The jobs are only wrapped; no status or plan is calculated, and the three flags go
        /// unchanged to the entity query.
        /// </summary>
        public static List<UI_Job> GetAllForShipForAvaiblePartitions(int? shipId, List<int> avaiblePartitions,
            bool onlyStarted, bool loadLastHistoryRecord, bool loadRank)
        {
            List<UI_Job> jobs = new List<UI_Job>();
            var entities = PMS_Job.getAllStatusForShipForAvaiblePartitions(shipId, avaiblePartitions,
            onlyStarted, loadLastHistoryRecord, loadRank);
            foreach (object je in entities)
            {
                UI_Job job = new UI_Job(je);
                jobs.Add(job);
            }
            return jobs;
        }

        /// <summary>
        /// Calculates every job's status at checkdate but keeps only jobs in Notification or
        /// Overdue state. For example, a job whose status comes out Overdue is kept and gets its
        /// actual plan defined, while any other status drops the job before DefineActualPlan runs.
        /// </summary>
        public static ObservableCollection<UI_Job> GetRequiresAttentionWithOutPlanForShipByTypeAndResponsibleAndPartition(
            int? shipId, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, UI_Partition partition,
            bool isLoadAllJobTypes, UI_JobType type, bool isLoadAllResponsibles, EquipageRank responsible, DateTime? checkdate)
        {
            ObservableCollection<UI_Job> jobs = new ObservableCollection<UI_Job>();

            List<object> jobEntities = PMS_Job.getStatusWithOutPlanForShipByTypeAndByResponsibleAndByPartition(shipId,
                isLoadAllAvaiblePartitions, avaiblePartitions, partition != null ? partition.GetEntity() : null,
                isLoadAllJobTypes, type != null ? type.GetEntity() : null,
                isLoadAllResponsibles, responsible != null ? responsible.GetEntity() : null);
            foreach (var je in jobEntities)
            {
                var job = new UI_Job(je);
                job.CalculateStatus(checkdate);

                if (job.Status == JobStatus.Notification || job.Status == JobStatus.Overdue)
                {
                    job.DefineActualPlan();
                    jobs.Add(job);
                }
            }

            return jobs;
        }

        /// <summary>
        /// Returns the jobs through the UI_IJob interface. The flag onlyWithConfirmedState is
        /// passed to the query in two argument positions.
        /// </summary>
        public static ObservableCollection<UI_IJob> GetAllForObject(PMS_Object obj, 
            bool loadLastHistoryRecord, bool onlyWithConfirmedState)
        {
            ObservableCollection<UI_IJob> jobs = new ObservableCollection<UI_IJob>();
            List<object> je = PMS_Job.getAllForObject(obj, false, true, loadLastHistoryRecord,
                onlyWithConfirmedState, onlyWithConfirmedState);
            foreach (object e in je)
            {
                UI_Job ji = new UI_Job(e);
                jobs.Add(ji);
            }
            return jobs;
        }

        #endregion

        #region Work with Periods

        /// <summary>
        /// Passing loadInJobContext hands the job's own base _context to the period query;
        /// otherwise null is passed. Both caches are reset before Periods is mirrored, so the next
        /// PeriodTypeList or PeriodDictionary read rebuilds from the new list.
        /// </summary>
        public void LoadPeriods(bool loadFullInfo, bool loadInJobContext)
        {
            PeriodList = UI_JobPeriod.GetAllForJob(this, loadFullInfo, loadInJobContext ? base._context : null);
            _PeriodTypeList = null;
            _PeriodDictionary = null;
            Periods = PeriodList.Cast<PMS_JobPeriod>().ToList();

            IsFullInfoOfPeriodsLoaded = loadFullInfo;

            RaisePropertyChanged(() => PeriodList);
            RaisePropertyChanged(() => IPeriodList);
            RaisePropertyChanged(() => PeriodTypeList);
            RaisePropertyChanged(() => IsSpecifyAllRequiredCounters);
        }

        /// <summary>
        /// Each non-calendar period whose counter is not a maket gets the counter from counterList
        /// whose Id equals its IdCounter, or null when none matches. Calendar and maket periods are
        /// left as loaded.
        /// </summary>
        public void LoadPeriods(List<PMS_Counter> counterList)
        {
            PeriodList = UI_JobPeriod.GetAllForJobWithCounterType(this);
            _PeriodTypeList = null;
            _PeriodDictionary = null;
            Periods = PeriodList.Cast<PMS_JobPeriod>().ToList();
            foreach (var period in PeriodList.Where(p => !p.IsCalendarPeriod && !p.IsCounterMaket))
                period.RefObject_Counter.Counter = counterList
                    .Where(c => c.Id == period.RefObject_Counter.IdCounter).FirstOrDefault();

            // Marked as full info even though the counter query takes no loadFullInfo flag.
            IsFullInfoOfPeriodsLoaded = true;

            RaisePropertyChanged(() => PeriodList);
            RaisePropertyChanged(() => IPeriodList);
            RaisePropertyChanged(() => PeriodTypeList);
            RaisePropertyChanged(() => IsSpecifyAllRequiredCounters);
        }

        #endregion

        #region Get Additional Info for Job

        /// <summary>
        /// Loads the rank only when an id is present and the rank is not yet loaded, so repeated
        /// calls do not reload it. It targets TJob for template jobs and the job itself otherwise,
        /// and raises the name notification even when nothing was loaded.
        /// </summary>
        public void LoadRank()
        {
            if (!IsUseTemplate && IdResponsibleRank.HasValue && ResponsibleRank == null)
                ResponsibleRank = new EntityRank(IdResponsibleRank.Value);
            else if (IsUseTemplate && TJob.IdResponsibleRank.HasValue && TJob.ResponsibleRank == null)
                TJob.ResponsibleRank = new EntityRank(TJob.IdResponsibleRank.Value);

            OnPropertyChanged(new PropertyChangedEventArgs("ResponsibleRankName"));
        }

        /// <summary>
        /// Follows the same conditions as LoadRank, applied to the job type.
        /// </summary>
        public void LoadJobType()
        {
            if (!IsUseTemplate && IdJobType.HasValue && JobType == null)
                JobType = new PMS_JobType(IdJobType.Value);
            else if (IsUseTemplate && TJob.IdJobType.HasValue && TJob.JobType == null)
                TJob.JobType = new PMS_JobType(TJob.IdJobType.Value);

            OnPropertyChanged(new PropertyChangedEventArgs("JobTypeName"));
        }

        /// <summary>
        /// Returns the type of the last history record, or null when the job has none. An existing
        /// record, cached or set on the base entity, is reused without a query and only sorted into
        /// a slot when the executed slot is still empty.
        /// </summary>
        public JobHistRecordType? LoadLastHistoryRecord(bool loadCounterRecords)
        {
            if (LastHistoryRecord != null)
            {
                if (LastExecutedOrRestartedOrPosponedHistoryRecord == null)
                {
                    if (LastHistoryRecord.RecordType == JobHistRecordType.Postponed)
                    {
                        LastPosponedHistoryRecord = LastHistoryRecord;
                        OnPropertyChanged(new PropertyChangedEventArgs("LastPosponedHistoryRecord"));
                    }
                    else
                    {                       
                        LastExecutedOrRestartedOrPosponedHistoryRecord = LastHistoryRecord;
                        OnPropertyChanged(new PropertyChangedEventArgs("LastExecutedOrRestartedOrPosponedHistoryRecord"));
                    }
                } 
                
                return LastHistoryRecord.RecordType;
            }

            // Counter records are requested only for started jobs. Assigning through the setter
            // also writes the base record.
            LastHistoryRecord = UI_JobHistoryRecord.GetLastHistRecordForJobByTypes(this,
                IsStarted ? loadCounterRecords : false, null);
            OnPropertyChanged(new PropertyChangedEventArgs("LastHistoryRecord"));

            if (LastHistoryRecord == null)
                return null;

            if (LastHistoryRecord.RecordType == JobHistRecordType.Postponed)
            {
                LastPosponedHistoryRecord = LastHistoryRecord;
                OnPropertyChanged(new PropertyChangedEventArgs("LastPosponedHistoryRecord"));
            }
            else
            {
                LastExecutedOrRestartedOrPosponedHistoryRecord = LastHistoryRecord;
                OnPropertyChanged(new PropertyChangedEventArgs("LastExecutedOrRestartedOrPosponedHistoryRecord"));

            }
                  

            return LastHistoryRecord.RecordType;
        }

        /// <summary>
        /// Limits the query to Executed and Restart records and overwrites the slot even when the
        /// result is null.
        /// </summary>
        public void LoadLastExecutedOrRestartedHistoryRecord(bool loadCounterRecords)
        {
            LastExecutedOrRestartedOrPosponedHistoryRecord = UI_JobHistoryRecord.GetLastHistRecordForJobByTypes(this,
                loadCounterRecords, new List<JobHistRecordType>() { JobHistRecordType.Executed, JobHistRecordType.Restart });
        
            OnPropertyChanged(new PropertyChangedEventArgs("LastExecutedOrRestartedOrPosponedHistoryRecord"));

        }

        /// <summary>
        /// With isNotLoadedYet true, an already loaded list is kept; with false, the list is always
        /// reloaded from the actual plans.
        /// </summary>
        public void LoadActivePlanItems(bool isNotLoadedYet)
        {
            if (isNotLoadedYet && ActivePlanItems != null)
                return;

            ObservableCollection<UI_JobPlan> jobPlans = new ObservableCollection<UI_JobPlan>();
            foreach (var jp in PMS_JobPlan.GetActualForJob(this))
                jobPlans.Add(new UI_JobPlan(jp));
            ActivePlanItems = jobPlans;

            OnPropertyChanged(new PropertyChangedEventArgs("ActivePlanItems"));
        }

        /// <summary>
        /// Returns false only when JobPlanHistoryManager fails to load planning and executing
        /// information. It returns true, leaving the previous view-model list unchanged, when there
        /// is no executed record or no periods.
        /// </summary>
        public bool LoadNextExecutingInformationForJobPeriodVMList(List<PMS_Counter> counterList = null,
            bool calculatePlanDateByCounter = false)
        {
            if (!JobPlanHistoryManager.LoadInfOfPlanningAndExecutingJob(this, counterList, true, false))
                return false;

            // Both slots are copied into PMSModule.UI.Job.UI_JobHistoryRecord instances, the type
            // whose counter records the view models consume.
            var lastExecHistoryRecord = LastExecutedOrRestartedOrPosponedHistoryRecord != null
                ? new PMSModule.UI.Job.UI_JobHistoryRecord(LastExecutedOrRestartedOrPosponedHistoryRecord)
                : null;

            var posponedHistoryRecord = LastPosponedHistoryRecord != null
                ? new PMSModule.UI.Job.UI_JobHistoryRecord(LastPosponedHistoryRecord)
                : null;

            if (lastExecHistoryRecord == null || PeriodList == null)
                return true;

            var list = new List<NextExecutingInformationForJobPeriodViewModel>();
            foreach (UI_JobPeriod period in PeriodList)
            {
                // A calendar period takes the record's first calendar counter record; a counter
                // period takes the first record whose IdCounterType equals its counter's type. The
                // result is null when the record carries no counter records.
                var counterRec = lastExecHistoryRecord.JobHistoryCounterRecords != null
                            ? (period.IsCalendarPeriod
                                ? lastExecHistoryRecord.JobHistoryCounterRecords.Where(i => i.IsCalendarPeriod).FirstOrDefault()
                                : lastExecHistoryRecord.JobHistoryCounterRecords.Where(i => i.IdCounterType == period.RefObject_Counter.IdCounterType).FirstOrDefault()
                              )
                            : null;

                // Matches the postponed record the same way, and yields null when no postponed
                // record is loaded.
                var posponedCounterRec = posponedHistoryRecord != null && posponedHistoryRecord.JobHistoryCounterRecords != null
                            ? (period.IsCalendarPeriod
                                ? posponedHistoryRecord.JobHistoryCounterRecords.Where(i => i.IsCalendarPeriod).FirstOrDefault()
                                : posponedHistoryRecord.JobHistoryCounterRecords.Where(i => i.IdCounterType == period.RefObject_Counter.IdCounterType).FirstOrDefault()
                              )
                            : null;

                // The last executed record's ExecuteDate is passed to every period's view model as
                // its reference date.
                var item = new NextExecutingInformationForJobPeriodViewModel(period,
                                                                                counterRec != null ? counterRec : null,
                                                                                posponedCounterRec != null ? posponedCounterRec : null,
                                                                                calculatePlanDateByCounter,
                                                                                lastExecHistoryRecord.ExecuteDate);

                list.Add(item);
            }

            NextExecutingInformationForJobPeriodVMList = list;

            // When plan dates are not calculated by counter, the previous JobPlanningOnPeriodVM is
            // left as it was.
            if (calculatePlanDateByCounter)
                JobPlanningOnPeriodVM = new JobPlanningOnPeriodVeiwModel(NextExecutingInformationForJobPeriodVMList);

            return true;
        }

        /// <summary>
        /// PeriodList may hold at most one calendar period and at most one period per counter type,
        /// because Dictionary.Add throws on a duplicate key. The null check reads IPeriodList,
        /// which only mirrors PeriodList's null state.
        /// </summary>
        private void generatePeriodDictionary()
        {
            if (IPeriodList == null)
                return;

            _PeriodDictionary = new Dictionary<int, UI_JobPeriod>();
            foreach (UI_JobPeriod jobPeriod in PeriodList)
            {
                _PeriodDictionary.Add(jobPeriod.IsCalendarPeriod ? 0 : jobPeriod.RefObject_Counter.IdCounterType,
                    jobPeriod);
            }
        }

        /// <summary>
        /// Creates one wrapper per period, in list order.
        /// </summary>
        private void generateJobPeriodTypeList()
        {
            if (IPeriodList == null)
                return;

            _PeriodTypeList = new List<UI_JobPeriodType<UI_JobPeriod>>();
            foreach (UI_JobPeriod ijobPeriod in IPeriodList)
            {
                _PeriodTypeList.Add(new UI_JobPeriodType<UI_JobPeriod>(ijobPeriod));
            }
        }

        /// <summary>
        /// Leaves the base Periods and IsSpecifyAllRequiredCounters unchanged; only the UI-side
        /// lists, the caches and the full-info flag are reset.
        /// </summary>
        public void ClearPeriods()
        {
            PeriodList = null;
            _PeriodTypeList = null;
            _PeriodDictionary = null;
            IsFullInfoOfPeriodsLoaded = false;

            OnPropertyChanged(new PropertyChangedEventArgs("PeriodList"));
            OnPropertyChanged(new PropertyChangedEventArgs("IPeriodList"));
            OnPropertyChanged(new PropertyChangedEventArgs("PeriodTypeList"));
        }
        #endregion

        #region Save Methods

        /// <summary>
        /// Replaces the base Periods outright. Each period is first prepared by
        /// ProcessingBeforSaving and then stored as its PMS_JobPeriod form.
        /// </summary>
        public void SetPeriodsForAdding(List<UI_IJobPeriod> periodsForAdding)
        {
            Periods = new List<PMS_JobPeriod>();

            foreach (UI_IJobPeriod jp in periodsForAdding)
            {
                jp.ProcessingBeforSaving();
                Periods.Add(jp as PMS_JobPeriod);
            }
        }

        /// <summary>
        /// Casts both lists element by element to PMS_JobPeriod and returns the base Save result.
        /// </summary>
        public bool Save(List<UI_IJobPeriod> periodsForAdding, List<UI_IJobPeriod> periodsForDeleting)
        {
            return base.Save(periodsForAdding.Cast<PMS_JobPeriod>().ToList(), periodsForDeleting.Cast<PMS_JobPeriod>().ToList());
        }
        #endregion

        /// <summary>
        /// Очистка информации о записях в журнале, статусе выполнения и плане работы
        /// </summary>
        public void ResetHistoryInfo()
        {
            LastExecutedOrRestartedOrPosponedHistoryRecord = null;
            // Going through the setter also clears the base record, so a later
            // LoadLastHistoryRecord queries the store again instead of reusing the old record.
            LastHistoryRecord = null;
            LastPosponedHistoryRecord = null;
            ActivePlanItems = null;
            // Runs after the history fields are cleared, so the base plan definition no longer
            // sees the old history.
            base.DefineActualPlan();
            JobPlanningOnPeriodVM = null;
        }

        public override string ToString()
        {
            // Used as the display text wherever the job is shown through ToString.
            return Description;
        }
    }

    #region Member

    #region IComporersByObject

    /// <summary>
    /// Orders jobs by their object's name for list sorting; SortDirection selects ascending or
    /// reversed order.
    /// </summary>
    public class JobComparerByObject : ICustomComparer
    {
        public ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            UI_Job a = x as UI_Job;
            UI_Job b = y as UI_Job;

            // A null or a non-UI_Job argument makes the pair compare as equal.
            if (a == null || b == null) return 0;

            int ab = 0;

            // Sorts by the same text the UI shows: the plain result name when the company hides
            // full paths, otherwise the full path with the name.
            if (PMSCompanySetting.CompanySetting.IsHideFullPath)
                ab = a.Object.ResultName.CompareTo(b.Object.ResultName);
            else
                ab = a.Object.FullPathWithResultName.CompareTo(b.Object.FullPathWithResultName);

            // A descending sort flips the sign, so a result of 1 becomes -1 and the pair swaps.
            return SortDirection == ListSortDirection.Ascending ? ab : ab * -1;
        }
    }
    #endregion
    #endregion
}
