using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib.Services;
using DBServices.PMS;
using PMSModule.Services;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// The jobs of the catalogue object (or, for quick planning, the ship's jobs that need a plan),
    /// filtered by the filter view model, with the commands that add, edit, delete, copy, execute,
    /// postpone, plan a job and show its history.
    /// </summary>
    public partial class JobListPanel : UserControl
    {
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode",
            typeof(JobListPanelMode), typeof(JobListPanel), new FrameworkPropertyMetadata(JobListPanelMode.JobsOfObject));
        public JobListPanelMode Mode
        {
            get { return (JobListPanelMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public static readonly DependencyProperty CurrentObjectProperty = DependencyProperty.Register("CurrentObject",
            typeof(PMS_Object), typeof(JobListPanel), new FrameworkPropertyMetadata(null, CurrentObjectProperty_OnChanged));
        public PMS_Object CurrentObject
        {
            get { return (PMS_Object)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        public static readonly DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode",
            typeof(bool), typeof(JobListPanel), new FrameworkPropertyMetadata(false));
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }

        public static readonly DependencyProperty ShowPeriodsProperty = DependencyProperty.Register("ShowPeriods",
            typeof(bool), typeof(JobListPanel), new FrameworkPropertyMetadata(false));
        public bool ShowPeriods
        {
            get { return (bool)GetValue(ShowPeriodsProperty); }
            set { SetValue(ShowPeriodsProperty, value); }
        }

        /// <summary>
        /// Set by the owner: reloads the whole catalogue tree (after a change that reaches other
        /// objects, such as a job copied to them).
        /// </summary>
        public VesselCatalogueForm.RefreshCatalogueTree RefreshCatalogueTree;

        /// <summary>
        /// Set by the owner: keeps which tree nodes are expanded before the tree is reloaded.
        /// </summary>
        public Action SaveExpandedSettings;

        public static readonly DependencyProperty JobFilterAndSearchConditionVMProperty = DependencyProperty.Register("JobFilterAndSearchConditionVM",
            typeof(JobFilterAndSearchConditionViewModel), typeof(JobListPanel), new FrameworkPropertyMetadata(null));
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM
        {
            get { return (JobFilterAndSearchConditionViewModel)GetValue(JobFilterAndSearchConditionVMProperty); }
            set { SetValue(JobFilterAndSearchConditionVMProperty, value); }
        }

        public delegate void OnJobPlanChangedHandler();
        /// <summary>
        /// A job of the list was planned, executed, postponed or restarted, so its plan may differ.
        /// </summary>
        public event OnJobPlanChangedHandler JobPlanChanged;

        public bool IsLoadSuccessfuly { get; private set; }

        /// <summary>
        /// Whether the template editor was opened from this list (its changes may reach the whole
        /// catalogue).
        /// </summary>
        public bool HasBeenOpenedTempEditorForm { get; private set; }

        public ObservableCollection<UI_Job> Jobs
        {
            get { return (ObservableCollection<UI_Job>)JobsGrid.ItemsSource; }
            private set { JobsGrid.ItemsSource = value; }
        }

        public UI_Job SelectedJob
        {
            get { return JobsGrid.SelectedItem as UI_Job; }
        }

        public JobListPanel()
        {
            InitializeComponent();
        }

        #region Loading

        /// <summary>
        /// Loads the jobs by the mode and the filters; false (and an empty list) when they could
        /// not be loaded. The selected job stays selected.
        /// </summary>
        public bool LoadJobs()
        {
            if (DesignerProperties.GetIsInDesignMode(this) || JobFilterAndSearchConditionVM == null)
                return IsLoadSuccessfuly = false;

            int? selectedId = SelectedJob != null ? SelectedJob.Id : (int?)null;
            ObservableCollection<UI_Job> jobs = null;
            switch (Mode)
            {
                case JobListPanelMode.JobsOfObject:
                    // Without an object there is nothing to list, which is no failure.
                    if (CurrentObject == null)
                    {
                        Jobs = null;
                        return IsLoadSuccessfuly = true;
                    }
                    jobs = JobManager.GetJobsForObjectByTypeByResponsible(JobFilterAndSearchConditionVM.JobType,
                        JobFilterAndSearchConditionVM.Responsible, CurrentObject, ShowPeriods);
                    break;
                case JobListPanelMode.JobsForQuickPlanning:
                    jobs = JobManager.GetJobsForQuickPlanningForCurrentShipByTypeByResponsible(JobFilterAndSearchConditionVM.JobType,
                        JobFilterAndSearchConditionVM.Responsible, JobFilterAndSearchConditionVM.Partition);
                    break;
            }
            Jobs = jobs;
            IsLoadSuccessfuly = jobs != null;
            if (selectedId.HasValue) Select(selectedId.Value);
            return IsLoadSuccessfuly;
        }

        /// <summary>
        /// A filter changed: the list is loaded again under it.
        /// </summary>
        public void Filter()
        {
            LoadJobs();
        }

        public void Select(int jobId)
        {
            if (Jobs == null) return;
            UI_Job job = Jobs.FirstOrDefault(j => j.Id == jobId);
            JobsGrid.SelectedItem = job;
            if (job != null) JobsGrid.ScrollIntoView(job);
        }

        /// <summary>
        /// The object's counters changed: the periods the jobs hold are dropped, so they are read
        /// again when next shown.
        /// </summary>
        public void ClearPeriodListForEachJob()
        {
            if (Jobs == null) return;
            foreach (UI_Job job in Jobs)
                job.PeriodList = null;
        }

        private static void CurrentObjectProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((JobListPanel)obj).LoadJobs();
        }

        private bool ReloadAfterSaving(UI_IJob job)
        {
            bool result = LoadJobs();
            if (job != null) Select(job.Id);
            return result;
        }

        #endregion

        #region Commands

        private void JobListPanel_Loaded(object sender, RoutedEventArgs e)
        {
            AddCommand(global::Resources.Services.MenuCommands.Add, cmdAdd_Executed, cmdAdd_CanExecute);
            AddCommand(global::Resources.Services.MenuCommands.Edit, cmdEdit_Executed, cmdEdit_CanExecute);
            AddCommand(global::Resources.Services.MenuCommands.Delete, cmdDelete_Executed, cmdEdit_CanExecute);
            AddCommand(global::Resources.Services.MenuCommands.Copy, cmdCopy_Executed, cmdSelected_CanExecute);
            AddCommand(PMSMenuCommands.DoJob, cmdExecute_Executed, cmdSelected_CanExecute);
            AddCommand(PMSMenuCommands.PosponeJob, cmdPostpone_Executed, cmdSelected_CanExecute);
            AddCommand(PMSMenuCommands.RestartJob, cmdRestart_Executed, cmdSelected_CanExecute);
            AddCommand(PMSMenuCommands.PlanOfJob, cmdPlanOfJob_Executed, cmdSelected_CanExecute);
            AddCommand(PMSMenuCommands.JobHistory, cmdHistory_Executed, cmdSelected_CanExecute);
        }

        private void JobListPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            CommandBindings.Clear();
        }

        private void AddCommand(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            var binding = new CommandBinding(command);
            binding.Executed += executed;
            binding.CanExecute += canExecute;
            CommandBindings.Add(binding);
        }

        private void cmdAdd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Mode == JobListPanelMode.JobsOfObject && IsConstructorMode && CurrentObject != null && CurrentObject.CanBeUse;
        }

        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Mode == JobListPanelMode.JobsOfObject && IsConstructorMode && SelectedJob != null;
        }

        private void cmdSelected_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedJob != null;
        }

        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            JobsGrid.UnselectAll();
            new JobEditForm(ActionMode.Add, null, CurrentObject, ReloadAfterSaving).ShowDialog();
        }

        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            new JobEditForm(ActionMode.Edit, SelectedJob, CurrentObject, ReloadAfterSaving).ShowDialog();
        }

        private void cmdDelete_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (JobManager.DeleteJob(SelectedJob)) LoadJobs();
        }

        /// <summary>
        /// A copy goes to other objects, so the whole tree is reloaded (keeping its expanded
        /// nodes) when the owner can do it; otherwise only this list.
        /// </summary>
        private void cmdCopy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewCreator.CopyJobForm_Show(SelectedJob, () =>
            {
                if (RefreshCatalogueTree == null)
                {
                    LoadJobs();
                    return;
                }
                if (SaveExpandedSettings != null) SaveExpandedSettings();
                RefreshCatalogueTree();
            });
        }

        private void cmdExecute_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewCreator.ExecuteJobForm_Show(SelectedJob, null, executed => { if (executed) ReloadAfterPlanChange(); });
        }

        private void cmdPostpone_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewCreator.PostponeJobForm_Show(SelectedJob, () => ReloadAfterPlanChange());
        }

        private void cmdRestart_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewCreator.RestartJobForm_Show(SelectedJob, restarted => { if (restarted) ReloadAfterPlanChange(); });
        }

        private void cmdPlanOfJob_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewCreator.AllPlanForJobView_Show(SelectedJob);
            ReloadAfterPlanChange();
        }

        private void ReloadAfterPlanChange()
        {
            LoadJobs();
            if (JobPlanChanged != null)
                JobPlanChanged();
        }

        private void cmdHistory_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewCreator.JobHistoryForm_Show(SelectedJob);
        }

        /// <summary>
        /// A job made by a template is changed in the template editor, opened on its template job;
        /// the list is read again afterwards.
        /// </summary>
        private void BtnTemplate_Click(object sender, RoutedEventArgs e)
        {
            UI_Job job = ((FrameworkElement)sender).DataContext as UI_Job;
            if (job == null || !job.IsUseTemplate) return;
            HasBeenOpenedTempEditorForm = true;
            var selector = new Templates.TemplateEditorForm.TemplEditorSelector { TObjJob = job.TJob };
            PMSModuleManager.OpenTemplateEditor(selector, LoadJobs);
        }

        #endregion
    }
}
