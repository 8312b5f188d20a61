/*
 * Filters a vessel's job list down to started jobs that fall into the period ending at DateTo,
 * limited to the tree node selected as vessel, partition or object. Until the tree reports a
 * selection, the node comes from a per-ship saved id, where a positive id is an object, a negative
 * one is a partition stored negated, and zero is the vessel. Each change to DateTo, the
 * checkboxes, the filter view model or the selection reruns FilterJobList on the panel view model,
 * which receives isInFilter as its item predicate. NextExecutingInformationForJobViewModel loads
 * one job's planning and execution data through JobPlanHistoryManager and builds one row per job
 * period.
 */
using BaseLib;
using DBServices.PMS;
using ImportExport.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Managers;
using PMSModule.Reports;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Services.Directories;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class JobsOnPeriodTabViewModel : NotificationObject
    {
        #region Fields
        /// <summary>
        /// End of the planning period; InitializeVM sets it to today plus one month through the
        /// field, so no filtering is attempted before the panel view model exists.
        /// </summary>
        DateTime _DateTo;
        bool _ShowJobsOfSubobjects;
        bool _ShowOnlyUnplannedJobs;
        bool _SomeCountersDoNotHaveAvarageValue;
        LastIEPackageForCurrentShipViewModel _LastIEPackageForCurrentShipVM;

        /// <summary>
        /// Null until OnSelectedNodeChanged is called; meanwhile FirstSelectedTreeNode_Id holds the
        /// sign-encoded id restored from settings.
        /// </summary>
        PMS_ObjectNode SelectedNode;
        int? FirstSelectedTreeNode_Id;
        /// <summary>
        /// The selected object's id plus its child ids; set only when ShowJobsOfSubobjects is on
        /// and an object node is selected, otherwise null.
        /// </summary>
        List<int> SelectedObjectIds;
        Action _OnLoadTree;
        Action _SaveSelectionOnTree;
        #endregion Fields

        #region Commands
        public DelegateCommand ShowAvarageCounterValuesCommand { get; private set; }
        public DelegateCommand JobHistoryCommand { get; private set; }
        public DelegateCommand StatusReportCommand { get; private set; }
        #endregion Commands

        #region Properties
        public DateTime DateTo
        {
            get { return _DateTo; }
            set
            {
                // Order matters: the panel gets the new date, stored job counts are cleared, and
                // then the filter pass lets isInFilter call CountNumberOfJobs for the new date on
                // each item that passes.
                _DateTo = value;
                RaisePropertyChanged(() => DateTo);

                AllJobListPanelVM.DateTo = value;
                ResetJobNumbers();

                BaseFilterJobList();
            }
        }

        /// <summary>
        /// Dates the DateTo calendar must not offer; built in SetPlanDateByPostpone_BlackOutDates
        /// from ModuleSettings.MaxJobOnPeriod.
        /// </summary>
        public List<CalendarDateRange> DateTo_BlackOutDates { get; private set; }

        public bool ShowJobsOfSubobjects
        {
            get { return _ShowJobsOfSubobjects; }
            set
            {
                // Persisted to user settings and read back in InitializeVM; SetSelectedObjectIds
                // must run before filtering because isInFilter reads SelectedObjectIds while this
                // flag is on.
                _ShowJobsOfSubobjects = value;
                ModuleSettings.UserSettings.JobsPlanningForm_ShowJobsOfSubobjects = value;
                RaisePropertyChanged(() => ShowJobsOfSubobjects);

                SetSelectedObjectIds();
                BaseFilterJobList();
            }
        }

        public bool ShowOnlyUnplannedJobs
        {
            get { return _ShowOnlyUnplannedJobs; }
            set
            {
                // Persisted to user settings; only isInFilter reads it, to drop jobs whose plan
                // already exists.
                _ShowOnlyUnplannedJobs = value;
                ModuleSettings.UserSettings.JobsPlanningForm_ShowOnlyUnplannedJobs = value;
                RaisePropertyChanged(() => ShowOnlyUnplannedJobs);

                BaseFilterJobList();
            }
        }

        public bool SomeCountersDoNotHaveAvarageValue
        {
            get { return _SomeCountersDoNotHaveAvarageValue; }
            private set
            {
                _SomeCountersDoNotHaveAvarageValue = value;
                RaisePropertyChanged(() => SomeCountersDoNotHaveAvarageValue);
            }
        }


        public LastIEPackageForCurrentShipViewModel LastIEPackageForCurrentShipVM
        {
            get { return _LastIEPackageForCurrentShipVM; }
            private set
            {
                _LastIEPackageForCurrentShipVM = value;
                RaisePropertyChanged(() => LastIEPackageForCurrentShipVM);
            }
        }

        public bool IsCompanyModule => AppManager.CommonInfo.Module_IsCompany;

        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        
        public JobListOnPeriodPanelViewModel AllJobListPanelVM { get; private set; }

        /// <summary>
        /// With a null SelectedNode the restored id decides, e.g. -5 is partition 5, 12 is object
        /// 12, 0 is the vessel. If that id is also null, all three lifted comparisons give false,
        /// so isInFilter applies no node restriction.
        /// </summary>
        int? SelectedNodeId => SelectedNode == null ? FirstSelectedTreeNode_Id : SelectedNode.ID;
        bool SelectedNodeIsObject => SelectedNode == null ? FirstSelectedTreeNode_Id > 0 : SelectedNode.IsObject;
        bool SelectedNodeIsPartition => SelectedNode == null ? FirstSelectedTreeNode_Id < 0 : SelectedNode.IsPartition;
        bool SelectedNodeIsVessel => SelectedNode == null ? FirstSelectedTreeNode_Id == 0 : SelectedNode.IsPseudoRootNode;
        #endregion Properties

        #region Ctors
        /// <summary>
        /// loadTree and saveSelectionOnTree are stored for ReloadAllData and AfterGoToCatalogue;
        /// hideCurrentFormUntilMethodExecuting is only passed on to the panel view model.
        /// </summary>
        public JobsOnPeriodTabViewModel(Action<Action> hideCurrentFormUntilMethodExecuting, Action loadTree, Action saveSelectionOnTree)
        {
            _OnLoadTree = loadTree;
            _SaveSelectionOnTree = saveSelectionOnTree;

            InitializeVM(hideCurrentFormUntilMethodExecuting);
        }
        #endregion Ctors

        #region Initializers
        void InitializeVM(Action<Action> hideCurrentFormUntilMethodExecuting)
        {
            ShowAvarageCounterValuesCommand = new DelegateCommand(OnShowAvarageCounterValues);
            // Both reports need a single object, so they are enabled only for an object node;
            // OnSelectedNodeChanged refreshes CanExecute.
            JobHistoryCommand = new DelegateCommand(OnJobHistory, () => SelectedNodeIsObject);
            StatusReportCommand = new DelegateCommand(OnStatusReport, () => SelectedNodeIsObject);

            // Read before GetSelectedNodeIdFromSettings, because SetSelectedObjectIds, called at
            // its end, depends on this flag.
            _ShowJobsOfSubobjects = ModuleSettings.UserSettings.JobsPlanningForm_ShowJobsOfSubobjects;

            GetSelectedNodeIdFromSettings();

            // Filter changes call BaseFilterJobList, and search calls Search. Both do nothing
            // while AllJobListPanelVM is still null, which holds during LoadFilters below.
            JobFilterAndSearchConditionVM = new JobFilterAndSearchConditionViewModel(BaseFilterJobList, BaseFilterJobList, null, BaseFilterJobList, Search);
            JobFilterAndSearchConditionVM.ShowResponsibleFilter = false;
            JobFilterAndSearchConditionVM.ShowPartitionFilter = false;
            JobFilterAndSearchConditionVM.ShowStatusFilter = true;
            JobFilterAndSearchConditionVM.ShowObjectSearch = false;
            JobFilterAndSearchConditionVM.OneLine = true;

            // Stopped jobs are excluded by the filter view model, so isInFilter never has to
            // handle them.
            JobFilterAndSearchConditionVM.ExcludeStatuses = new List<JobStatus> { JobStatus.Stopped };

            JobFilterAndSearchConditionVM.LoadFilters();

            _DateTo = DateTime.Today.AddMonths(1);
            SetPlanDateByPostpone_BlackOutDates();

            LastIEPackageForCurrentShipVM = Module.LastIEPackageForCurrentShipVM;

            AllJobListPanelVM = new JobListOnPeriodPanelViewModel(hideCurrentFormUntilMethodExecuting, JobFilterAndSearchConditionVM, isInFilter, SetSomeCountersDoNotHaveAvarageValue, AfterGoToCatalogue);
            AllJobListPanelVM.DateTo = _DateTo;
        }

        private void SetPlanDateByPostpone_BlackOutDates()
        {
            DateTo_BlackOutDates = new List<CalendarDateRange>();

            // For example, a MaxJobOnPeriod of 31 March starts the blacked-out range on 1 April.
            var dateToBlackOutDate = new CalendarDateRange { Start = ModuleSettings.MaxJobOnPeriod.AddDays(1) };
            DateTo_BlackOutDates.Add(dateToBlackOutDate);

            RaisePropertyChanged(() => DateTo_BlackOutDates);
        }

        /// <summary>
        /// Clears SelectedNode so that the restored id governs. An object id that is no longer
        /// available, or a partition id (negated back, e.g. -7 to 7) that no longer exists, is
        /// dropped to null, while 0 for the vessel is kept.
        /// </summary>
        void GetSelectedNodeIdFromSettings()
        {
            SelectedNode = null;
            FirstSelectedTreeNode_Id = VesselCatalogueExpandNodeSettings.GetSelectedId(Shared.Module.CurrentShip.Name);
            
            if (FirstSelectedTreeNode_Id.HasValue &&
                FirstSelectedTreeNode_Id > 0 &&
                !ObjectManager.IsObjectExistAndConfirmAndAvailable(FirstSelectedTreeNode_Id.Value))
                FirstSelectedTreeNode_Id = null;
            if (FirstSelectedTreeNode_Id.HasValue &&
                FirstSelectedTreeNode_Id < 0 &&
                !PartitionService.IsPartitionExistAndAvailable(0 - FirstSelectedTreeNode_Id.Value))
                FirstSelectedTreeNode_Id = null;

            SetSelectedObjectIds();
        }
        /// <summary>
        /// GetChildrenIdList is asked with true, and the selected id is appended so that the
        /// object's own jobs pass as well as its children's. A null result is stored as null.
        /// </summary>
        void SetSelectedObjectIds()
        {
            if (ShowJobsOfSubobjects && SelectedNodeId.HasValue && SelectedNodeIsObject)
            {
                var objIds = ObjectManager.GetChildrenIdList(SelectedNodeId.Value, true);

                if (objIds != null)
                    objIds.Add(SelectedNodeId.Value);

                SelectedObjectIds = objIds;
            }
            else
                SelectedObjectIds = null;
        }
        #endregion Initializers

        /// <summary>
        /// Reloads the tree first, through the callback, and then reloads and refilters the job
        /// list.
        /// </summary>
        public void ReloadAllData()
        {
            OnLoadTree();
            ReloadJobList();
        }
        void ReloadJobList() => AllJobListPanelVM.ReloadAndFilterJobList();

        void OnLoadTree() => _OnLoadTree?.Invoke();

        /// <summary>
        /// Guarded because filter callbacks can arrive before InitializeVM has created the panel
        /// view model.
        /// </summary>
        void BaseFilterJobList()
        {
            if (AllJobListPanelVM != null)
                AllJobListPanelVM.FilterJobList();
        }

        bool Search()
        {
            // Returns false when no panel exists yet; otherwise it returns the panel's filter
            // result.
            return AllJobListPanelVM?.FilterJobList() ?? false;
        }

        /// <summary>
        /// Checks run from cheapest to dearest: item type, non-null job, started, plan state, tree
        /// node, then period. A partition node -5 keeps jobs whose object has IdPartition 5. An
        /// object node keeps only its own jobs, or its subtree's jobs when ShowJobsOfSubobjects is
        /// on.
        /// </summary>
        bool isInFilter(object obj)
        {
            if (!(obj is ViewModelBaseSolutions.Items.ItemWithCommandsViewModel<UI_Job> job))
                return false;
            var planItem = job.ItemObject;

            if (planItem == null)
                return false;

            if (!planItem.IsStarted)
                return false;

            if (ShowOnlyUnplannedJobs && planItem.IsPlanExisted.Value)
                return false;

            if (!SelectedNodeIsVessel)
            {
                if (SelectedNodeIsPartition)
                    if (planItem.Object.IdPartition != (SelectedNodeId == null ? null as int? : 0 - SelectedNodeId))
                        return false;
                
                if (SelectedNodeIsObject)
                {
                    if (!ShowJobsOfSubobjects)
                    {
                        if (planItem.IdObject != SelectedNodeId || SelectedNodeId == null)
                            return false;
                    }
                    else if (!SelectedObjectIds.Where(i => i == planItem.IdObject).Any())
                        return false;
                }
            }

            // Only a job that passes every check has its count computed for DateTo, so counts
            // exist just for listed jobs.
            if (!planItem.JobPlanningOnPeriodVM.IsJobIntoPeriod(DateTo))
                return false;

            planItem.JobPlanningOnPeriodVM.CountNumberOfJobs(DateTo);

            return true;
        }

        /// <summary>
        /// Only outside the ship module, the tree selection is saved, the tree reloaded and the id
        /// re-read. That leaves SelectedNode null, so the saved id governs until the next
        /// OnSelectedNodeChanged; no refilter happens here.
        /// </summary>
        void AfterGoToCatalogue()
        {
            if (AppManager.CommonInfo.Module_IsShip == false)
            {
                _SaveSelectionOnTree?.Invoke();
                OnLoadTree();
                GetSelectedNodeIdFromSettings();
            }
        }

        #region Commands
        void OnShowAvarageCounterValues()
        {
            // Outside the company module the form gets ReloadJobList as a callback; in the company
            // module it gets null, so no reload is asked for.
            if (!IsCompanyModule)
                ViewCreator.AverageCounterValuesForm_Show(ReloadJobList);
            else
                ViewCreator.AverageCounterValuesForm_Show(null);
        }
        
        void OnJobHistory()
        {
            var selectedObject = GetSelectedObject();

            if (selectedObject != null)
                new ReportJobHistoryForm(selectedObject).ShowDialog();
        }
        void OnStatusReport()
        {
            var selectedObject = GetSelectedObject();

            if (selectedObject != null)
                new ReportJobPerformanceDataForm(selectedObject).ShowDialog();
        }

        /// <summary>
        /// Returns null unless the node is an object. It takes the tree node's object when one is
        /// selected, and otherwise loads the object for the restored id.
        /// </summary>
        PMS_Object GetSelectedObject()
        {
            if (!SelectedNodeIsObject)
                return null;

            if (SelectedNode != null)
                return SelectedNode.Object;
            else if (FirstSelectedTreeNode_Id.HasValue)
                return ObjectManager.GetObjectById(FirstSelectedTreeNode_Id.Value);

            return null;
        }
        #endregion Commands

        #region Events
        public void OnSelectedNodeChanged(PMS_ObjectNode selectedNode)
        {
            // Once the tree reports a node, the restored id is cleared, so a later null node means
            // no node restriction.
            SelectedNode = selectedNode;
            StatusReportCommand.RaiseCanExecuteChanged();
            JobHistoryCommand.RaiseCanExecuteChanged();
            FirstSelectedTreeNode_Id = default(int?);

            // Subobject ids must be rebuilt for the new node before the refilter, since isInFilter
            // reads them.
            SetSelectedObjectIds();
            BaseFilterJobList();
        }
        #endregion Events
        
        void ResetJobNumbers()
        {
            // Counts are reset only when the view's source is exactly a List of job items; any
            // other source is left untouched.
            if (AllJobListPanelVM.JobList != null)
            {
                var list = AllJobListPanelVM.JobList.SourceCollection as List<ViewModelBaseSolutions.Items.ItemWithCommandsViewModel<UI_Job>>;
                if (list != null)
                {
                    foreach (var i in list)
                        i.ItemObject.JobPlanningOnPeriodVM.NumberOfJobs = default(int?);
                }
            }
        }

        /// <summary>
        /// Есть ли счетчики, у которых не задано среднее значение.
        /// </summary>
        void SetSomeCountersDoNotHaveAvarageValue()
        {
            // Passed to the panel view model as a callback; the result is false when the source is
            // not a List of job items, and true if any item reports a counter without an average
            // value.
            var list = AllJobListPanelVM.JobList.SourceCollection as List<ViewModelBaseSolutions.Items.ItemWithCommandsViewModel<UI_Job>>;

            SomeCountersDoNotHaveAvarageValue = list != null && list.Any(i => i.ItemObject.JobPlanningOnPeriodVM.SomeCountersDoNotHaveAvarageValue);
        }

        /// <summary>
        /// Delegates to the panel view model; this class has no work of its own to cancel.
        /// </summary>
        public void CancelWorking()
        {
            AllJobListPanelVM.CancelWorking();
        }
    }

    /// <summary>
    /// Data holder for a report row: the object, its job counter rows and a flag for an empty job
    /// list.
    /// </summary>
    class ItemObjectForReportViewModel : NotificationObject
    {
        public PMS_Object Object { get; set; }
        public List<ItemJobCounterForReportViewModel> ItemJobCounterForReportVMList { get; set; }
        public bool IsEmptyJobList { get; set; }
    }
    
    /// <summary>
    /// Holds one job's last execution or restart record, last postponement record, per-period rows
    /// and active plan items for display.
    /// </summary>
    class NextExecutingInformationForJobViewModel : NotificationObject
    {
        #region Fields
        UI_Job _CurrentJob;
        UI_JobHistoryRecord _JobHistoryRecord_LastExecutedOrRestarted;
        UI_JobHistoryRecord _JobHistoryRecord_Postponed;
        bool _ShowJobPlan;

        ListCollectionView _NextExecutingInformationForJobPeriodVMList;

        List<ItemJobCounterForReportViewModel> _ItemJobCounterForReportVMList;

        ListCollectionView _ActivePlanItems;

        LastIEPackageForCurrentShipViewModel _LastIEPackageForCurrentShipVM;
        #endregion Fields

        #region Properties
        public UI_Job CurrentJob
        {
            get { return _CurrentJob; }
            private set
            {
                _CurrentJob = value;
                RaisePropertyChanged(() => CurrentJob);
            }
        }
        public UI_JobHistoryRecord JobHistoryRecord_LastExecutedOrRestarted
        {
            get { return _JobHistoryRecord_LastExecutedOrRestarted; }
            set
            {
                _JobHistoryRecord_LastExecutedOrRestarted = value;
                RaisePropertyChanged(() => JobHistoryRecord_LastExecutedOrRestarted);
            }
        }
        public UI_JobHistoryRecord JobHistoryRecord_Postponed
        {
            get { return _JobHistoryRecord_Postponed; }
            set
            {
                _JobHistoryRecord_Postponed = value;
                RaisePropertyChanged(() => JobHistoryRecord_Postponed);
            }
        }
        public bool ShowJobPlan
        {
            get { return _ShowJobPlan; }
            private set
            {
                _ShowJobPlan = value;
                RaisePropertyChanged(() => ShowJobPlan);
            }
        }

        public ListCollectionView NextExecutingInformationForJobPeriodVMList
        {
            get { return _NextExecutingInformationForJobPeriodVMList; }
            private set
            {
                _NextExecutingInformationForJobPeriodVMList = value;
                RaisePropertyChanged(() => NextExecutingInformationForJobPeriodVMList);
            }
        }
        public List<ItemJobCounterForReportViewModel> ItemJobCounterForReportVMList
        {
            get { return _ItemJobCounterForReportVMList; }
            private set
            {
                _ItemJobCounterForReportVMList = value;
                RaisePropertyChanged(() => ItemJobCounterForReportVMList);
            }
        }

        public ListCollectionView ActivePlanItems
        {
            get { return _ActivePlanItems; }
            private set
            {
                _ActivePlanItems = value;
                RaisePropertyChanged(() => ActivePlanItems);
                // IsPlanExisted is derived from ActivePlanItems, so its change is raised here too.
                RaisePropertyChanged(() => IsPlanExisted);
            }
        }
        /// <summary>
        /// False when no plan view exists; otherwise true when it holds at least one item.
        /// </summary>
        public bool IsPlanExisted => ActivePlanItems != null ? ActivePlanItems.Count > 0 : false;

        public LastIEPackageForCurrentShipViewModel LastIEPackageForCurrentShipVM
        {
            get { return _LastIEPackageForCurrentShipVM; }
            private set
            {
                _LastIEPackageForCurrentShipVM = value;
                RaisePropertyChanged(() => LastIEPackageForCurrentShipVM);
            }
        }
        #endregion Properties

        #region Ctors
        public NextExecutingInformationForJobViewModel()
        {
            LastIEPackageForCurrentShipVM = Module.LastIEPackageForCurrentShipVM;
        }
        #endregion Ctors

        #region Public methods
        /// <summary>
        /// CurrentJob and ShowJobPlan are set before the null check, so a null job still clears
        /// CurrentJob. The result is false for a null job or a failed manager load, and on failure
        /// the history records, rows and plan items are left as they were. On success the history
        /// records are wrapped first, because the row generation reads them.
        /// </summary>
        public bool Load(UI_Job job, bool showJobPlan, List<PMS_Counter> counterList = null, bool needLoadCurrentCountersValue = true)
        {
            CurrentJob = job;
            ShowJobPlan = showJobPlan;
            if (CurrentJob == null)
                return false;

            if (JobPlanHistoryManager.LoadInfOfPlanningAndExecutingJob(CurrentJob, counterList, needLoadCurrentCountersValue, showJobPlan))
            {
                JobHistoryRecord_LastExecutedOrRestarted = CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord != null ? new UI_JobHistoryRecord(CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord) : null;
                JobHistoryRecord_Postponed = CurrentJob.LastPosponedHistoryRecord != null ? new UI_JobHistoryRecord(CurrentJob.LastPosponedHistoryRecord) : null;
                NextExecutingInformationForJobPeriodVMList_Generate();

                // A job without active plan items gets a null view, which makes IsPlanExisted
                // false.
                if (CurrentJob.ActivePlanItems != null)
                    ActivePlanItems = new ListCollectionView(CurrentJob.ActivePlanItems);
                else
                    ActivePlanItems = null;

                return true;
            }
            else
                return false;
        }
        #endregion Public methods

        void NextExecutingInformationForJobPeriodVMList_Generate()
        {
            // With no last execution record or no periods there is nothing to measure from, so the
            // period rows and the report rows are cleared.
            if (JobHistoryRecord_LastExecutedOrRestarted == null || CurrentJob.PeriodList == null)
            {
                NextExecutingInformationForJobPeriodVMList = null;
                ItemJobCounterForReportVMList = null;
                return;
            }

            // A new report list is made on each call, and each period adds one report row
            // alongside its period row.
            ItemJobCounterForReportVMList = new List<ItemJobCounterForReportViewModel>();

            var list = new List<NextExecutingInformationForJobPeriodViewModel>();
            foreach (var period in CurrentJob.PeriodList)
            {
                // A calendar period takes the first calendar counter record of the last execution.
                // A counter period takes the first record whose counter type matches the period's
                // counter. The result is null when the execution has no counter records.
                var jobHistoryCounterRecord = JobHistoryRecord_LastExecutedOrRestarted.JobHistoryCounterRecords == null ? null : period.IsCalendarPeriod ? JobHistoryRecord_LastExecutedOrRestarted.JobHistoryCounterRecords.FirstOrDefault(i => i.IsCalendarPeriod) : JobHistoryRecord_LastExecutedOrRestarted.JobHistoryCounterRecords.FirstOrDefault(i => i.IdCounterType == period.RefObject_Counter.IdCounterType);
                // Matched the same way against the last postponement, giving null when there is no
                // postponement or it has no counter records.
                var jobHistoryCounterRecord_Postponed = JobHistoryRecord_Postponed == null || JobHistoryRecord_Postponed.JobHistoryCounterRecords == null ? null : period.IsCalendarPeriod ? JobHistoryRecord_Postponed.JobHistoryCounterRecords.FirstOrDefault(i => i.IsCalendarPeriod) : JobHistoryRecord_Postponed.JobHistoryCounterRecords.FirstOrDefault(i => i.IdCounterType == period.RefObject_Counter.IdCounterType);
                var result = new NextExecutingInformationForJobPeriodViewModel(period, jobHistoryCounterRecord != null ? jobHistoryCounterRecord : null, jobHistoryCounterRecord_Postponed != null ? jobHistoryCounterRecord_Postponed : null);
                list.Add(result);

                var viewModel = new ItemJobCounterForReportViewModel();
                viewModel.InformationForJobPlanningOnPeriodVM = result;
                // Every report row carries the same last execution date.
                viewModel.ExecuteDate = JobHistoryRecord_LastExecutedOrRestarted.ExecuteDate;
                viewModel.CurrentJob = CurrentJob;

                ItemJobCounterForReportVMList.Add(viewModel);
            }
            // Rows keep the order of CurrentJob.PeriodList.
            NextExecutingInformationForJobPeriodVMList = new ListCollectionView(list);
        }
    }
}
