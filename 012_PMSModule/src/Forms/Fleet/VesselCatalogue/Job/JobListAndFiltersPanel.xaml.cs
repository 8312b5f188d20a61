/*
 * Wraps a job list panel and a filter panel in one control and keeps their filtering in step. The
 * host sets the dependency properties, then calls one of the initialize methods. That call builds
 * a filter view model that matches the list panel's mode and gives the same instance to both the
 * list panel and the filter panel. The full-mode button opens a modal job form on that shared
 * filter, then refreshes either the catalogue tree or the job list.
 */
using DBServices;
using DBServices.PMS;
using PMSModule.UI.Directories;
using System.Windows;
using System.Windows.Controls;
using UI;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job {
    /// <summary>
    /// Логика взаимодействия для JobListAndFiltersPanel.xaml
    /// </summary>
    public partial class JobListAndFiltersPanel : UserControl{
#region Properties
        #region DependencyProperty
        /// <summary>
        /// Each of these dependency properties defaults to false, and CurrentObject defaults to
        /// null. This code-behind reads only CurrentObject and IsConstructorMode, and only when the
        /// full job form is opened.
        /// </summary>
        public static readonly DependencyProperty ShowFilterOfPartitionsProperty = DependencyProperty.Register(
            "ShowFilterOfPartitions", typeof(bool), typeof(JobListAndFiltersPanel), 
            new FrameworkPropertyMetadata(false));
        public bool ShowFilterOfPartitions {
            get { return (bool)GetValue(ShowFilterOfPartitionsProperty); }
            set { SetValue(ShowFilterOfPartitionsProperty, value); }
        }

        public static readonly DependencyProperty HasExtendedDisplayModeProperty = DependencyProperty.Register(
            "HasExtendedDisplayMode", typeof(bool), typeof(JobListAndFiltersPanel),
            new FrameworkPropertyMetadata(false));
        public bool HasExtendedDisplayMode {
            get { return (bool)GetValue(HasExtendedDisplayModeProperty); }
            set { SetValue(HasExtendedDisplayModeProperty, value); }
        }

        public static readonly DependencyProperty ShowPeriodsProperty = DependencyProperty.Register(
            "ShowPeriods", typeof(bool), typeof(JobListAndFiltersPanel),
            new FrameworkPropertyMetadata(false));
        public bool ShowPeriods {
            get { return (bool)GetValue(ShowPeriodsProperty); }
            set { SetValue(ShowPeriodsProperty, value); }
        }

        public static readonly DependencyProperty IsLoadingModeProperty = DependencyProperty.Register(
            "IsLoadingMode", typeof(bool), typeof(JobListAndFiltersPanel),
            new FrameworkPropertyMetadata(false));
        public bool IsLoadingMode {
            get { return (bool)GetValue(IsLoadingModeProperty); }
            set { SetValue(IsLoadingModeProperty, value); }
        }

        public static readonly DependencyProperty IsConstructorModeProperty = DependencyProperty.Register(
            "IsConstructorMode", typeof(bool), typeof(JobListAndFiltersPanel),
            new FrameworkPropertyMetadata(false));
        public bool IsConstructorMode {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }

        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject",
            typeof(PMS_Object), typeof(JobListAndFiltersPanel),
            new FrameworkPropertyMetadata(null));
        public PMS_Object CurrentObject {
            get { return (PMS_Object)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }
        #endregion

        #region JobFilterAndSearchConditionVM
        /// <summary>
        /// Forwards to the list panel and keeps no state of its own.
        /// </summary>
        public bool IsLoadSuccessfuly { get { return jobListPanel.IsLoadSuccessfuly; } }

        /// <summary>
        /// Replaced on every initialize call; the list panel and the full job form both get this
        /// same instance.
        /// </summary>
        public ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        /// <summary>
        /// Builds a fresh filter view model and loads the filters with the defaults of LoadFilters.
        /// </summary>
        public void JobFilter_InitializeAndLoad() {
            jobFilter_InitializeAndLoad(null);
        }
        /// <summary>
        /// The passed view model only supplies its Responsible and JobType values to the new
        /// filter. It is not kept itself.
        /// </summary>
        public void JobFilter_InitializeAndSet(ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM) {
            jobFilter_InitializeAndLoad(jobFilterAndSearchConditionVM);
        }
        /// <summary>
        /// Call this after jobListPanel.Mode is set, because the mode decides how the view model is
        /// built. Only JobsOfObject and JobsForQuickPlanning create a new instance; any other mode
        /// keeps the previous property value.
        /// </summary>
        private void jobFilter_InitializeAndLoad(ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM = null) {
            switch (jobListPanel.Mode) {
                case JobListPanelMode.JobsOfObject:
                    // In object mode the list panel's Filter is passed twice and the partition
                    // filter is hidden.
                    JobFilterAndSearchConditionVM = new ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel(jobListPanel.Filter, jobListPanel.Filter);
                    JobFilterAndSearchConditionVM.ShowPartitionFilter = false;
                    break;
                case JobListPanelMode.JobsForQuickPlanning:
                    // In quick-planning mode the Filter is passed three times, and partition
                    // filter visibility is left at the view model's default.
                    JobFilterAndSearchConditionVM = new ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel(jobListPanel.Filter, jobListPanel.Filter, jobListPanel.Filter);
                    break;
            }
            // Status, job name and object search are hidden in both modes.
            JobFilterAndSearchConditionVM.ShowStatusFilter = false;
            JobFilterAndSearchConditionVM.ShowJobNameSearch = false;
            JobFilterAndSearchConditionVM.ShowObjectSearch = false;
            // The list panel gets the instance before the filters load, so both panels share one
            // state.
            jobListPanel.JobFilterAndSearchConditionVM = JobFilterAndSearchConditionVM;
            // Carries over the responsible and job type choices when a view model was passed;
            // otherwise the default filters load.
            if (jobFilterAndSearchConditionVM != null) JobFilterAndSearchConditionVM.LoadFilters(jobFilterAndSearchConditionVM.Responsible, jobFilterAndSearchConditionVM.JobType);
            else JobFilterAndSearchConditionVM.LoadFilters();
            // Binding is set last, so the filter panel sees the fully loaded view model.
            jobFiltersPan.DataContext = JobFilterAndSearchConditionVM;
        }
        #endregion
        #endregion

        public JobListAndFiltersPanel() {
            InitializeComponent();
        }

        private void BtnJobFullMode_Click(object sender, RoutedEventArgs e) {
            // ShowDialog blocks until the form closes, so the refresh below runs only afterwards.
            JobListForm form = new JobListForm(this.CurrentObject, this.JobFilterAndSearchConditionVM, this.IsConstructorMode);
            form.ShowDialog();
            // If a temporary editor was opened and a tree callback is set, the whole catalogue
            // tree is refreshed. Otherwise only the job list reloads, and that includes the case
            // where an editor was opened but no callback exists.
            if (form.HasBeenOpenedTempEditorForm && jobListPanel.RefreshCatalogueTree != null) jobListPanel.RefreshCatalogueTree(); 
            else jobListPanel.LoadJobs();
        }
        private void BtnAllJobsHistory_Click(object sender, RoutedEventArgs e) {
            // Opens the history for all jobs, without regard to CurrentObject or the filters.
            ViewCreator.AllJobHistoryForm_Show();
        }
    }
}
