/*
 * Hosts the planned-jobs tab and the jobs-on-period tab of the jobs-planning window and reloads
 * only the one currently selected; the chosen tab is kept in user settings. It owns a responsible
 * filter that the planned-jobs tab shares, and it pushes changes of that filter into the period
 * tab's own filter. On close it saves settings and the tree selection and stops background loading
 * in both tabs.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using ViewModelBaseSolutions;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class JobsPlanningViewModel : WindowViewModel
    {
        public DelegateCommand AllJobsHistoryCommand { get; private set; }

        private bool _IsPlannedJobsTab;
        public bool IsPlannedJobsTab
        {
            get { return _IsPlannedJobsTab; }
            set
            {
                _IsPlannedJobsTab = value;
                // The choice is saved before the reload. Switching to the period tab saves the
                // tree selection first.
                ModuleSettings.UserSettings.JobsPlanningForm_IsPlannedJobsTab = value;
                RaisePropertyChanged(() => IsPlannedJobsTab);
                ReloadDataOnSelectedTab(true);
            }
        }
        private JobFilterAndSearchConditionViewModel _JobFilterAndSearchConditionVM;
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get { return _JobFilterAndSearchConditionVM; } set { _JobFilterAndSearchConditionVM = value; RaisePropertyChanged(() => JobFilterAndSearchConditionVM); } }

        public JobsPlanningTabViewModel JobsPlanningTabVM { get; private set; }
        public JobsOnPeriodTabViewModel JobsOnPeriodTabVM { get; private set; }

        System.Action _SaveSelectionOnTree;


        public JobsPlanningViewModel(Action loadTree, Action saveSelectionOnTree)
        {
            InitializeVM(loadTree, saveSelectionOnTree);
            // The first load passes false, so the tree selection is not saved while the window is
            // still being built.
            ReloadDataOnSelectedTab(false);
        }

        private void InitializeVM(Action loadTree, Action saveSelectionOnTree)
        {
            _SaveSelectionOnTree = saveSelectionOnTree;
            // The value is read into the field, not the property, because the setter would reload
            // tabs that do not exist yet.
            _IsPlannedJobsTab = ModuleSettings.UserSettings.JobsPlanningForm_IsPlannedJobsTab;

            // Job type, partition, name, object and status controls are hidden here. The
            // responsible choice is left, and its change runs onResponsibleChanged.
            JobFilterAndSearchConditionVM = new JobFilterAndSearchConditionViewModel(onResponsibleChanged, null, null, null, null);
            JobFilterAndSearchConditionVM.ShowJobTypeFilter = false;
            JobFilterAndSearchConditionVM.ShowPartitionFilter = false;
            JobFilterAndSearchConditionVM.ShowJobNameSearch = false;
            JobFilterAndSearchConditionVM.ShowObjectSearch = false;
            JobFilterAndSearchConditionVM.ShowStatusFilter = false;
            JobFilterAndSearchConditionVM.LoadFilters();
            
            AllJobsHistoryCommand = new DelegateCommand(OnAllJobsHistoryCommand);

            JobsPlanningTabVM = new JobsPlanningTabViewModel(JobFilterAndSearchConditionVM);
            JobsOnPeriodTabVM = new JobsOnPeriodTabViewModel(HideCurrentFormUntilMethodExecuting, loadTree, saveSelectionOnTree);
        }

        private void ReloadDataOnSelectedTab(bool saveTreeSettings)
        {
            // Only the visible tab reloads. The hidden tab keeps its older data until the setter
            // reloads it on the next switch.
            if (IsPlannedJobsTab)
                JobsPlanningTabVM.ReloadAllData();
            else
            {
                if (saveTreeSettings && _SaveSelectionOnTree != null)
                    _SaveSelectionOnTree();
                JobsOnPeriodTabVM.ReloadAllData();
            }
        }

        private void onResponsibleChanged()
        {
            // The planned-jobs tab reloads even when it is hidden, because it uses this filter
            // object directly. The period tab only receives the new responsible value.
            JobsPlanningTabVM.ReloadAllData();
            JobsOnPeriodTabVM.JobFilterAndSearchConditionVM.SetFilter_Responsible(JobFilterAndSearchConditionVM.Responsible);
        }

        private void OnAllJobsHistoryCommand()
        {
            ViewCreator.AllJobHistoryForm_Show();
        }

        protected override void WindowViewModel_OnClosedWindow()
        {
            ModuleSettings.UserSettings.CommonAppSettingsSave();
            if (_SaveSelectionOnTree != null)
                _SaveSelectionOnTree();
            JobsPlanningTabVM.CancelWorking();
            JobsOnPeriodTabVM.CancelWorking();
        }

        private void HideCurrentFormUntilMethodExecuting(Action method)
        {
            if (method == null)
                return;
            // The window is hidden only while the method runs; a null method leaves it untouched.
            IsHiddenWindow = true;
            method();
            IsHiddenWindow = false;
        }
    }
}
