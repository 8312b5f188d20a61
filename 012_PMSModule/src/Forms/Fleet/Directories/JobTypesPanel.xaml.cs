/*
 * Lists job types in a grid and lets the user view, add, edit and delete them through an edit
 * panel whose DataContext is the job type being worked on. Load fetches every job type, rebuilds
 * the grid's collection and reselects an item by Id. Any change of SelectJobType puts that object
 * into the edit panel and sets Action to View, or to None when nothing is selected. The Add, Edit
 * and Delete commands are bound to both menus on Loaded and cleared on Unloaded, and the menus are
 * hidden from users who cannot manage information books.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib;
using DBServices.PMS;
using Resources.Validators;
using Shared;
using Shared.Managers;
using UIMessager;
using UIMessager.Services;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using ServiceMenuCommands = Resources.Services.MenuCommands;
using ErrorTypes = UIMessager.Services.Message.MsgError.BaseType;
using Message = UIMessager.Services.Message;

namespace PMSModule.Forms.Fleet.Directories
{
    public partial class JobTypesPanel
    {
        #region Dependency Property

        /// <summary>
        /// Mode of the panel: None with no selection, View for a selected item, Add or Edit while
        /// the edit panel holds a new or re-created job type.
        /// </summary>
        public static DependencyProperty ActionProperty = DependencyProperty.Register("Action",
            typeof(BaseLib.Services.ActionMode), typeof(JobTypesPanel), new FrameworkPropertyMetadata(BaseLib.Services.ActionMode.None));

        /// <summary>
        /// The change callback fires whenever a different object is assigned, including Load's
        /// reselection, and replaces whatever the edit panel was holding.
        /// </summary>
        public static DependencyProperty SelectJobTypeProperty = DependencyProperty.Register("SelectJobType",
            typeof(PMS_JobType), typeof(JobTypesPanel), new FrameworkPropertyMetadata(null,SelectJobTypeProperty_OnChanged));

        public BaseLib.Services.ActionMode Action
        {
            get => (BaseLib.Services.ActionMode)GetValue(ActionProperty);

            set
            {
                SetValue(ActionProperty, value);
                
            }
        }

        #endregion

        #region Constructor

        public JobTypesPanel()
        {
            InitializeComponent();
            
            // Returns before the user-access check so the designer never reaches
            // Shared.Module.UserAccess.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            
            if (!Shared.Module.UserAccess.Can_ManageInformationBooks)
            {
                // Only hides the menus; the command bindings are still attached on Loaded.
                Menu.Visibility = ContextMenu.Visibility = Visibility.Collapsed;
            }
        }
        
        private void InitializeCommands()
        {
            // The same CommandBinding object is added to both Menu and ContextMenu, so one handler
            // serves both; Add has no CanExecute handler and is always enabled.
            CommandBinding com = new CommandBinding(ServiceMenuCommands.Add);
            com.Executed += cmdAdd_Executed;
            Menu.CommandBindings.Add(com);
            ContextMenu.CommandBindings.Add(com);

            com = new CommandBinding(ServiceMenuCommands.Edit);
            com.Executed += cmdEdit_Executed;
            com.CanExecute += cmdEdit_CanExecute;
            Menu.CommandBindings.Add(com);
            ContextMenu.CommandBindings.Add(com);


            com = new CommandBinding(ServiceMenuCommands.Delete);
            com.Executed += cmdDel_Executed;
            com.CanExecute += cmdDel_CanExecute;
            Menu.CommandBindings.Add(com);
            ContextMenu.CommandBindings.Add(com);
        }
        
        private void ClearCommands()
        {
            // Clear removes every binding on both menus, not just the three added in
            // InitializeCommands.
            Menu.CommandBindings.Clear();
            ContextMenu.CommandBindings.Clear();
        }
        #endregion

        #region Event

        /// <summary>
        /// Loaded can fire again when the panel re-enters the visual tree; Unloaded clears the
        /// bindings first, so they do not pile up.
        /// </summary>
        private void JobTypePan_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }
 

        private void JobTypePan_Unloaded(object sender, RoutedEventArgs e)
        {
          ClearCommands();
        }
        
        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            GetReadyForAdding();
        }

        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectJobType == null) return;

            GetReadyForEditing();
        }

        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectJobType == null) return;

            // The list is reloaded only after a successful delete; Load then falls back to the
            // deleted item, finds no match for its Id, and leaves the selection empty.
            if (Delete()) Load();
        }
        
        private bool AddingExecute()
        {
            if (Add())
            {
                // Reselects by EditingJobType's Id, so the grid lands on the added record when the
                // reloaded list contains that Id.
                Load(EditingJobType);
                return true;
            }

            return false;
        }

        private bool SavingExecute()
        {
            // The WasSaved flag is ignored: the list reloads whenever Save returned without an
            // exception.
            if (Save(out _))
            {
                Load(EditingJobType);
                return true;
            }

            return false;
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            SavingExecute();
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            AddingExecute();
        }

        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            // Load's reselection first switches the panel to View through the SelectJobType
            // callback; GetReadyForAdding then puts it back into Add with a blank record for the
            // next entry.
            if (AddingExecute()) GetReadyForAdding();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowSelectJobType();
        }

        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens only when LoadChangeInfo reports success for the selected job type.
            if (SelectJobType != null && PMSModuleManager.LoadChangeInfo(SelectJobType,true)) popupForViewChangeInfo.IsOpen = true;
        }

        #endregion

        #region Commands
        //---По редактированию -----------------------------------------
        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
           e.CanExecute = SelectJobType !=null;
        }
        //------------------По удалению------------------------
        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Replacement job types cannot be deleted, so the command is disabled for them.
            e.CanExecute = SelectJobType != null && !SelectJobType.IsReplacement;
        }

        #endregion

        #region Events


        private static void SelectJobTypeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var panel = (JobTypesPanel)obj;
            panel.ShowSelectJobType();
        }

        #endregion

        #region Control Properties

        private ObservableCollection<PMS_JobType> TypesList
        {
            // Holds the collection assigned by Load; Select reads it only after Load has set it.
            get => (ObservableCollection<PMS_JobType>)GridOfTypes.ItemsSource;
            set => GridOfTypes.ItemsSource = value;
        }

        private PMS_JobType EditingJobType
        {
            // Add and Save validate EditPanel, so the object in its DataContext is the one that
            // gets written.
            get => (PMS_JobType)EditPanel.DataContext;
            set => EditPanel.DataContext = value;
        }

        public PMS_JobType SelectJobType
        {
            get => (PMS_JobType)GetValue(SelectJobTypeProperty);
            set => SetValue(SelectJobTypeProperty, value);
        }

       
        #endregion

        #region Methods

        public bool Load(PMS_JobType selectType=null)
        {
            // With no argument the current selection is kept, so a plain reload stays on the same
            // record.
            if (selectType == null && SelectJobType != null) selectType = SelectJobType;

            try
            {
                var res = PMS_JobType.GetAll();
                // A null result becomes an empty collection, so the grid never gets a null
                // ItemsSource from here.
                TypesList = res != null ? new ObservableCollection<PMS_JobType>(res) : new ObservableCollection<PMS_JobType>();
                Select(selectType);
                return true;
            }
            catch(UserMsgException ex){ex.Show();}
            catch (Exception ex) { new UserMsg().Show(ErrorTypes.UnExpectable, ex); }
            return false;
        }

        private void Select(PMS_JobType type)
        {
            // The match is by Id because the reloaded list holds new instances: if Id 5 was
            // selected, the new object with Id 5 becomes selected, and if Id 5 is gone the
            // selection becomes null.
            SelectJobType = type != null
                ? TypesList.Where(p => p.Id == type.Id).FirstOrDefault()
                : null;
            if(SelectJobType !=null) GridOfTypes.ScrollIntoView(SelectJobType);
        }

        private void ShowSelectJobType()
        {
            // The grid's own object is shown for viewing, so cancelling an edit simply drops the
            // separate editing copy.
            EditingJobType = SelectJobType;
            Action = SelectJobType !=null ? BaseLib.Services.ActionMode.View : BaseLib.Services.ActionMode.None;
        }

        private void GetReadyForAdding()
        {
            EditingJobType = new PMS_JobType();
            Action = BaseLib.Services.ActionMode.Add;
            txtName.Focus();
        }

        private bool GetReadyForEditing()
        {

            try
            {

                // Edits a separate instance built from the selected Id, so changes in the edit
                // panel do not touch the grid's object until a reload; if construction throws, the
                // error is shown and the mode stays unchanged.
                EditingJobType = new PMS_JobType(SelectJobType.Id);
                Action = BaseLib.Services.ActionMode.Edit;
                txtName.Focus();
                return true;
            }
            catch(UserMsgException ex){ex.Show();}
            catch (Exception ex) { new UserMsg().Show(ErrorTypes.UnExpectable, ex); }
            return false;
        }

        private bool Add()
        {
            // Add passes true and Save passes false to the validator; on errors a message is shown
            // and nothing is written.
            if (ValidateHelper.HasErrors(EditPanel, true))
            {
                Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                EditingJobType.AddComplex();
                return true;
            }
            catch(UserMsgException ex){ex.Show();}
            catch (Exception ex) { new UserMsg().Show(ErrorTypes.CanNotAdd, ex); }
            return false;
        }

        private bool Save(out bool WasSaved)
        {
            WasSaved = false;
            if (ValidateHelper.HasErrors(EditPanel, false))
            {
                Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                // WasSaved carries Save's own result, while this method returns true whenever no
                // exception occurred.
                WasSaved = EditingJobType.Save();
                return true;
            }
            catch(UserMsgException ex){ex.Show();}
            catch (Exception ex) { new UserMsg().Show(ErrorTypes.CanNotSave, ex); }
            return false;
        }

        private bool Delete()
        {
            try
            {
                // Usage in jobs and export history are checked before any confirmation, so a
                // blocked delete never asks the user.
                if (SelectJobType.IsUsedInJobs())
                {
                    Message.MsgInformation.Show(Properties.ResourcesMsg.mNotDelJobTypeBecauseHasJobs);
                    return false;
                }

                if (SelectJobType.WasEverExported())
                {
                    Message.MsgInformation.Show(Properties.ResourcesMsg.mNotDelJobTypenBecauseWasExported);
                    return false;
                }

                if (Message.MsgConfirm.Show(PMSModule.Properties.ResourcesMsg.mConfirmDelJobType) ==
                    MessageBoxResult.No) return false;
                SelectJobType.Delete();
                return true;
            }
            catch(UserMsgException ex){ex.Show();}
            catch (Exception ex) { new UserMsg().Show(ErrorTypes.CanNotDelete, ex); }
            return false;

        }
        #endregion




    }
}
