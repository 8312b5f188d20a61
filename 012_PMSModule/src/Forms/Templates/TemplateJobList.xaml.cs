/*
 * Shows and edits the jobs of the template object held by the node in the DataContext, in a grid
 * with a menu and a context menu. A new DataContext clears the grid, and the jobs are loaded only
 * once the control is in maximized mode. Add and Edit open a JobEditForm and give it LoadJobList
 * as a callback, so the form can reload this list. Delete reloads the list when JobManager reports
 * success. The command bindings are added on Loaded and removed on Unloaded. Double-clicking is
 * not used for viewing: a row's view button opens a popup with the job's full data.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BaseLib.Services;
using DBServices.PMS;
using PMSModule.Forms.Fleet.VesselCatalogue.Job;

namespace PMSModule.Forms.Templates
{
    /// <summary>
    /// Логика взаимодействия для TemplateJobList.xaml
    /// </summary>
    public partial class TemplateJobList : UserControl
    {
        /// <summary>
        /// Set in the static constructor. The default is false, and a change re-checks whether the
        /// job list needs loading.
        /// </summary>
        public static DependencyProperty IsMaximazedModeProperty;
        public static DependencyProperty ActionProperty;

        public bool IsMaximazedMode { get { return (bool)GetValue(IsMaximazedModeProperty); } set { SetValue(IsMaximazedModeProperty, value); } }
        public ActionMode Action { get { return (ActionMode)GetValue(ActionProperty); } set { SetValue(ActionProperty, value); } }

        /// <summary>
        /// This cast fails at runtime if the DataContext is anything other than a PMS_TemplateNode.
        /// When the DataContext is null, both this property and OriginalTObject are null.
        /// </summary>
        PMS_TemplateNode OriginalTNode { get { return (PMS_TemplateNode)DataContext; } }
        PMS_TObject OriginalTObject { get { return OriginalTNode?.TObject; } }
        /// <summary>
        /// The grid's ItemsSource is where the loaded list is kept. A null value means "not loaded
        /// yet", which is the test DecideToLoadJobList uses.
        /// </summary>
        private ObservableCollection<UIEntities.UI_TJob> TJobList { get { return (ObservableCollection<UIEntities.UI_TJob>)JobsGrid.ItemsSource; } set { JobsGrid.ItemsSource = value; } }
        private UIEntities.UI_IJob SelectedTJob { get { return (UIEntities.UI_IJob)JobsGrid.SelectedItem; } set { JobsGrid.SelectedItem = value; } }

        public TemplateJobList()
        {
            InitializeComponent();
            // The spares panel inside this control always runs maximized, whatever this control's
            // own mode is.
            sparesForJobPanel.IsMaximazedMode = true;
        }
        static TemplateJobList()
        {
            var metadata = new FrameworkPropertyMetadata(false, IsMaximazedModeProperty_OnChanged);
            IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(TemplateJobList), metadata);

            var metadata2 = new FrameworkPropertyMetadata(ActionMode.None);
            ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(TemplateJobList), metadata2);
        }
        //Commands
        private void InitializeCommands()
        {
            var cmdAdd = new CommandBinding(global::Resources.Services.MenuCommands.Add);
            cmdAdd.Executed += cmdAddTJob_Executed;
            cmdAdd.CanExecute += cmdAddTJob_CanExecute;
            JobListMenu.CommandBindings.Add(cmdAdd);
            JobListContextMenu.CommandBindings.Add(cmdAdd);

            var cmdEdit = new CommandBinding(global::Resources.Services.MenuCommands.Edit);
            cmdEdit.Executed += cmdEditTJob_Executed;
            cmdEdit.CanExecute += cmdEditTJob_CanExecute;
            JobListMenu.CommandBindings.Add(cmdEdit);
            JobListContextMenu.CommandBindings.Add(cmdEdit);

            var cmdDel = new CommandBinding(global::Resources.Services.MenuCommands.Delete);
            cmdDel.Executed += cmdDelTJob_Executed;
            cmdDel.CanExecute += cmdEditTJob_CanExecute;
            JobListMenu.CommandBindings.Add(cmdDel);
            JobListContextMenu.CommandBindings.Add(cmdDel);

            var cmdCopy = new CommandBinding(global::Resources.Services.MenuCommands.Copy);
            cmdCopy.Executed += cmdCopy_Executed;
            cmdCopy.CanExecute += cmdCopy_CanExecute;
            JobListMenu.CommandBindings.Add(cmdCopy);
            JobListContextMenu.CommandBindings.Add(cmdCopy);
        }
        private void ClearCommands()
        {
            // Removing every binding is what stops a later Loaded event from adding a second copy
            // of each command.
            JobListMenu.CommandBindings.Clear();
            JobListContextMenu.CommandBindings.Clear();
        }
        private void TJobListPanel_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }
        private void TJobListPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        //Methods
        private bool LoadJobList(UIEntities.UI_IJob SelectTJob = null)
        {
            if (OriginalTObject == null) return false;

            // When no job is given, the current selection is captured before the grid's source is
            // replaced, so the same row can be selected again after the reload.
            if (SelectTJob == null && SelectedTJob != null) SelectTJob = SelectedTJob;

            ObservableCollection<UIEntities.UI_TJob> TJList = null;
            // The list is only replaced on success. If the call fails, the grid keeps its old
            // items and the method returns false.
            if (JobManager.GetTJobsForTObject(ref TJList, OriginalTObject, true))
            {
                TJobList = TJList;
                Select(SelectTJob);
                return true;
            }
            else return false;
        }
        public void Select(PMS_TJob SelectTJob)
        {
            if (SelectTJob == null) return;
            Select(SelectTJob.Id);
        }
        public void Select(UIEntities.UI_IJob SelectTJob
            )
        {
            if (SelectTJob == null) return;
            Select(SelectTJob.Id);
        }
        private void Select(int Id)
        {
            // Rows are matched by Id, not by reference. This lets a job object from a form or from
            // the old list select its new row instance.
            SelectedTJob = TJobList.Where(j => j.Id == Id).FirstOrDefault();
            if (SelectedTJob != null) JobsGrid.ScrollIntoView(SelectedTJob);
        }
        private void DecideToLoadJobList()
        {
            // Loading waits until there is an object, the control is maximized and nothing is
            // loaded yet. For example, a DataContext change while not maximized leaves the list
            // empty until IsMaximazedMode becomes true.
            if (OriginalTObject != null && IsMaximazedMode && TJobList == null) LoadJobList();
        }
        private void SetDefaultMode()
        {
            // With a row selected the mode is View; with none it is None.
            Action = SelectedTJob != null ? ActionMode.View : ActionMode.None;
        }
        //Command Handlers
        private void cmdAddTJob_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            JobsGrid.UnselectAll();
            // The selection is cleared first, so a reload triggered by the form does not re-select
            // the previously selected row.
            JobEditForm f = new JobEditForm(ActionMode.Add, null, OriginalTObject, new JobEditForm.OnSavingChanges(LoadJobList));
            f.ShowDialog();
        }
        private void cmdEditTJob_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedTJob == null) return;
            JobEditForm f = new JobEditForm(ActionMode.Edit, SelectedTJob, OriginalTObject, new JobEditForm.OnSavingChanges(LoadJobList));
            f.ShowDialog();
        }
        private void cmdDelTJob_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedTJob == null) return;
            // The deleted job is passed in as the row to re-select. On success the list is
            // reloaded.
            if (JobManager.DeleteJob(SelectedTJob)) LoadJobList(SelectedTJob);
        }
        private void cmdCopy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var f = new TemplateCopyJobForm(OriginalTObject);
            f.ShowDialog();
            // The list only needs reloading when the copy landed in this same template object.
            if (f.WasCopiedInCurentTObj)
            {
                LoadJobList();
                SetDefaultMode();
            }
        }
        //Property Changed
        private void TJobListPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This is skipped at design time, where the DataContext may not be a template node.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Setting the list to null marks it as unloaded, so DecideToLoadJobList fetches
                // the jobs for the new node.
                TJobList = null;
                DecideToLoadJobList();
                SetDefaultMode();
            }
        }
        static private void IsMaximazedModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((TemplateJobList)obj).DecideToLoadJobList();
        }
        private void JobsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetDefaultMode();
        }
        //CanExecute
        private void cmdAddTJob_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = OriginalTObject != null;
        }
        private void cmdEditTJob_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The null check on OriginalTObject comes first. It also guarantees OriginalTNode is
            // non-null before IsNodeOfMainTemplate is read. Delete uses this same rule.
            e.CanExecute = OriginalTObject != null && SelectedTJob != null && OriginalTNode.IsNodeOfMainTemplate;
        }
        private void cmdCopy_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }
        //Работа с Popup
        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            var job = ((FrameworkElement)sender).DataContext as UIEntities.UI_IJob;

            jobFullDataPanel.CurrentJob = job;
            // The popup opens only if the panel reports that its data loaded.
            popupForViewJob.IsOpen = jobFullDataPanel.LoadData();
        }
        private void ClosePopup()
        {
            popupForViewJob.IsOpen = false;
        }
    }
}
