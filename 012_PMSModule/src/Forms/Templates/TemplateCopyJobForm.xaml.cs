/*
 * Runs a dialog that copies single jobs between template objects. Both template panels open on the
 * current object's template with that object selected. Each job list reloads when its list's data
 * context changes. The copy command duplicates the job selected on the left and pastes it onto the
 * object selected in the right panel, then refreshes the affected lists. `WasCopiedInCurentTObj`
 * tells the caller whether the object it passed in received a job.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DBServices.PMS;
using PMSModule.UIEntities;
using Resources.Services;
using UIMessager.Services.Message;

namespace PMSModule.Forms.Templates
{
    public partial class TemplateCopyJobForm
    {
        #region Properties

        /// <summary>
        /// The list control's `ItemsSource` is the single store for the job list; setting null
        /// empties the list.
        /// </summary>
        private ObservableCollection<UI_TJob> TJobListCopyFrom
        {
            //Job list
            get => (ObservableCollection<UI_TJob>)lst_JobsCopyFrom.ItemsSource;
            set => lst_JobsCopyFrom.ItemsSource = value;
        }

        private ObservableCollection<UI_TJob> TJobListCopyTo
        {
            //Job list
            get => (ObservableCollection<UI_TJob>)lst_JobsCopyTo.ItemsSource;
            set => lst_JobsCopyTo.ItemsSource = value;
        }

        /// <summary>
        /// The job selected in the source list, read as `PMS_TJob`; null when nothing is selected,
        /// which disables the copy command.
        /// </summary>
        private PMS_TJob TJobCopy
        {//Job for copy
            get => (PMS_TJob)lst_JobsCopyFrom.SelectedItem; 
        }
        
        private PMS_TObject CurrentTObj { get; set; }

        /// <summary>
        /// Null when the target panel has no template selected; otherwise the object of that tree's
        /// selected node.
        /// </summary>
        private PMS_TObject TObjCopyTo
        {
            get =>
                TemplListPanelTo.TemplateSelected != null ?
                    ((PMS_TemplateNode)TemplListPanelTo.TemplateSelected.TemplateTree.CurrentSelectNode).TObject :
                    null;
        }

        /// <summary>
        /// True once any copy has landed on `CurrentTObj`, matched by id against the target panel's
        /// selected node.
        /// </summary>
        public bool WasCopiedInCurentTObj { get; private set; }

        #endregion

        public TemplateCopyJobForm(PMS_TObject currentTObj)
        {
            InitializeComponent();
            CurrentTObj = currentTObj;
        }
        #region Commands

        private void InitializeCommands()
        {
            // The binding is added on load and removed in `Window_Unloaded`, where
            // `CommandBindings.Clear` drops every binding on the window, not just this one.
            CommandBinding cb_Copy = new CommandBinding(MenuCommands.Copy);
            cb_Copy.Executed += cmdCopy_Executed;
            cb_Copy.CanExecute += cmdCopy_CanExecute;
            CommandBindings.Add(cb_Copy);
        }

        private void ClearCommands()
        {
            CommandBindings.Clear();
        }

        #endregion

        #region Event Handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();

            if (!LoadTemplListPanels())
            {
                Close();
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        private bool LoadTemplListPanels()
        {
            // Both panels must load. Only then is `CurrentTObj` selected in each, so both sides
            // start on the caller's object.
            if (TemplListPanelFrom.LoadTmpList(CurrentTObj.CurrentTemplate) &&
                TemplListPanelTo.LoadTmpList(CurrentTObj.CurrentTemplate))
            {
                TemplListPanelFrom.SelectNodeByID(CurrentTObj.Id);
                TemplListPanelTo.SelectNodeByID(CurrentTObj.Id);
                return true;
            }
            return false;
        }

        private bool LoadJobListCopyFrom()
        {
            ObservableCollection<UI_TJob> UITList = null;
            // `GetTJobsForTObject` fills `UITList` through `ref`; on failure the list's current
            // contents are left unchanged and false is returned.
            if (JobManager.GetTJobsForTObject(ref UITList, TemplListPanelFrom.NodeSelected.TObject, false))
            {
                TJobListCopyFrom = UITList;
                return true;
            }
            return false;
        }

        private bool LoadJobListCopyTo()
        {
            ObservableCollection<UI_TJob> UITList = null;
            if (JobManager.GetTJobsForTObject(ref UITList, TemplListPanelTo.NodeSelected.TObject, false))
            {
                TJobListCopyTo = UITList;
                return true;
            }
            return false;
        }

        #endregion

        #region Data context events

        private void LoadJobsCopyFrom_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Without both a template and a node selected there is no object to read jobs from, so
            // the list is emptied.
            if (TemplListPanelFrom.TemplateSelected != null && TemplListPanelFrom.NodeSelected != null)
                LoadJobListCopyFrom();
            else
                TJobListCopyFrom = null;
        }

        private void LoadJobsCopyTo_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (TemplListPanelTo.TemplateSelected != null && TemplListPanelTo.NodeSelected != null)
                LoadJobListCopyTo();
            else
                TJobListCopyTo = null;
        }

        #endregion


        #region Button - Copy Jobs

        private void cmdCopy_Executed(
            object sender,
            ExecutedRoutedEventArgs e)
        {
            if (TJobCopy == null) return;

            if (CreateCopy())
            {
                InfoMessage.Show(global::Resources.Properties.Resources.mOkCoping, this, 2);
                // Compares node ids rather than instances to detect that the caller's own object
                // received the job.
                if (TemplListPanelTo.NodeSelected.ID == CurrentTObj.Id)
                    WasCopiedInCurentTObj = true;
                LoadJobListCopyTo();
                // When source and target are the same node, the source list also gains the new
                // job, so it is reloaded as well.
                if (TemplListPanelFrom.NodeSelected.ID == TemplListPanelTo.NodeSelected.ID)
                    LoadJobListCopyFrom();
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private bool CreateCopy()
        {
            try
            {
                // Errors from copying or pasting are caught below; user-facing ones show their own
                // message, others are reported as an internal error.
                var tJobCopy = TJobCopy.CreateCopy();

                tJobCopy.PasteCopyTo(TObjCopyTo);

                return true;

            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException exum)
            { exum.Show(); }
            catch (Exception ex)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.InternalError, ex, true); }

            return false;
        }

        private void cmdCopy_CanExecute(
            object sender,
            CanExecuteRoutedEventArgs e)
        {
            // The command runs only with both a target object and a selected job;
            // `cmdCopy_Executed` still rechecks the job itself.
            e.CanExecute = TObjCopyTo != null && TJobCopy != null;
        }

        #endregion

    }
}
