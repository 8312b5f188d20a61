/*
 * A WPF control that lists counter types in a grid and shows the selected one in an edit panel.
 * Load fetches the types and special units, then reselects by Id. Any change to SelectCounterType
 * runs ShowSelectCounterType, which puts the selected object in the edit panel in View mode. Add
 * and Edit swap in a new object or one freshly loaded by Id. Saving or adding validates, clears
 * whichever of Unit or SpecialUnit is unused, persists the object, and reloads. Menu command
 * bindings are attached on Loaded and removed on Unloaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DBServices;
using Resources.Services;
using Resources.Validators;
using UIMessager;
using UIMessager.Services;
using BaseLib.Services;
using Shared.Managers;
using static Shared.Module;
using DBServices.PMS;
using System.ComponentModel;

namespace PMSModule.Forms.Fleet.Directories
{
    /// <summary>
    /// Interaction logic for CounterTypesPanel.xaml
    /// </summary>
    public partial class CounterTypesPanel : UserControl
    {
        /// <summary>
        /// Mode of the edit panel. ShowSelectCounterType sets it to None or View, GetReadyForAdding
        /// sets it to Add, and GetReadyForEditing sets it to Edit.
        /// </summary>
        public static readonly DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(CounterTypesPanel), new FrameworkPropertyMetadata(ActionMode.None));
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        #region constructor
        public CounterTypesPanel()
        {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Without the manage right, both the menu and the context menu are collapsed, so
                // the Add, Edit and Delete commands are not offered.
                if (!UserAccess.Can_ManageInformationBooks)
                {
                    Menu.Visibility = ContextMenu.Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region CommandBinding
        /// <summary>
        /// The same binding objects go to both menus, so both reach the same handlers. Delete
        /// reuses the Edit CanExecute handler, so both commands are enabled only while a counter
        /// type is selected.
        /// </summary>
        private void InitializeCommands()
        {
            CommandBinding cbAdd = new CommandBinding(MenuCommands.Add);
            cbAdd.Executed += new ExecutedRoutedEventHandler(cmdAdd_Executed);
            Menu.CommandBindings.Add(cbAdd); ContextMenu.CommandBindings.Add(cbAdd);
            CommandBinding cbEdit = new CommandBinding(MenuCommands.Edit);
            cbEdit.Executed += new ExecutedRoutedEventHandler(cmdEdit_Executed);
            cbEdit.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            Menu.CommandBindings.Add(cbEdit); ContextMenu.CommandBindings.Add(cbEdit);
            CommandBinding cbDel = new CommandBinding(MenuCommands.Delete);
            cbDel.Executed += new ExecutedRoutedEventHandler(cmdDel_Executed);
            cbDel.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            Menu.CommandBindings.Add(cbDel); ContextMenu.CommandBindings.Add(cbDel);
        }
        /// <summary>
        /// Pairs with InitializeCommands on Loaded. Without this, each later Loaded would add a
        /// second set of bindings to the same menus.
        /// </summary>
        private void ClearCommands()
        {
            Menu.CommandBindings.Clear(); ContextMenu.CommandBindings.Clear();
        }
        #endregion

        #region page metods

        private void CounterTypePan_Loaded(object sender, RoutedEventArgs e)
        {
           InitializeCommands();
        }
        private void CounterTypePan_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            GetReadyForAdding();
        }
        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectCounterType == null) return;
            GetReadyForEditing();
        }
        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectCounterType == null) return;
            // Load is called without an argument, so it falls back to SelectCounterType, which is
            // the deleted object. No reloaded item has its Id, so the selection becomes null.
            if (Delete())
                Load();
        }
        /// <summary>
        /// Passes EditingCounterType so that, after reloading, the grid selects the row with the
        /// same Id as the added object.
        /// </summary>
        private bool AddingExecute()
        {
            if (Add())
            {
                Load(EditingCounterType); return true;
            }
            return false;
        }
        /// <summary>
        /// The list is reloaded whenever Save returns true, whatever WasSaved reports.
        /// </summary>
        private bool SavingExecute()
        {
            bool WasSaved;
            if (Save(out WasSaved))
            {
                Load(EditingCounterType); return true;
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
        /// <summary>
        /// After a successful add, a fresh blank object is prepared so another entry can follow. On
        /// failure, the entered data stays in the panel.
        /// </summary>
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            if (AddingExecute())
                GetReadyForAdding();
        }

        /// <summary>
        /// Drops pending changes by pointing the panel back at the selected object. In Edit and Add
        /// mode the panel held a separate object, so that object is discarded.
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowSelectCounterType();
        }
        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens only when LoadChangeInfo reports success for the selected item.
            if (SelectCounterType != null && PMSModuleManager.LoadChangeInfo(SelectCounterType, true))
                popupForViewChangeInfo.IsOpen = true;
        }

        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (SelectCounterType != null);
        }

        #endregion

        #region dependencin properties
        public static readonly DependencyProperty UseSpecialUnitTypeProperty = DependencyProperty.Register("UseSpecialUnitType", typeof(Boolean), typeof(CounterTypesPanel), new FrameworkPropertyMetadata(false));
        public Boolean UseSpecialUnitType
        {
            get { return (Boolean)GetValue(UseSpecialUnitTypeProperty); }
            set { SetValue(UseSpecialUnitTypeProperty, value); }
        }
        #endregion

        #region CounterTypesList

        /// <summary>
        /// Just the grid's ItemsSource, so it is null until Load first assigns it.
        /// </summary>
        private ObservableCollection<PMS_CounterType> TypesList
        {
            get { return (ObservableCollection<PMS_CounterType>)GridOfTypes.ItemsSource; }
            set { GridOfTypes.ItemsSource = value; }
        }
        #endregion

        #region EditingCounterType
        /// <summary>
        /// The edit panel's DataContext. In View mode it is the same instance as SelectCounterType;
        /// in Edit mode it is a separately loaded copy; in Add mode it is a new object.
        /// </summary>
        private PMS_CounterType EditingCounterType
        {
            get { return (PMS_CounterType)EditPanel.DataContext; }
            set { EditPanel.DataContext = value; }
        }
        #endregion

        #region SelectCounterType
        public static readonly DependencyProperty SelectCounterTypeProperty = DependencyProperty.Register("SelectCounterType", typeof(PMS_CounterType), typeof(CounterTypesPanel), new FrameworkPropertyMetadata(null, SelectCounterTypeProperty_OnChanged));
        public PMS_CounterType SelectCounterType
        {
            get { return (PMS_CounterType)GetValue(SelectCounterTypeProperty); }
            set { SetValue(SelectCounterTypeProperty, value); }
        }


        /// <summary>
        /// Runs on every selection change, including a change to null, so it replaces any
        /// in-progress add or edit with the selected item in View mode.
        /// </summary>
        private static void SelectCounterTypeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((CounterTypesPanel)obj).ShowSelectCounterType();
        }
        #endregion

        #region Special unit
        private List<SpecialUnit> SpecialUnits
        {
            get { return (List<SpecialUnit>)cmb_specialUnitType.ItemsSource; }
            set { cmb_specialUnitType.ItemsSource = value; }
        }
        #endregion
        #region Load & Save & Add & Del metods
        /// <summary>
        /// With no argument, Load keeps the current selection. It reloads the special units and the
        /// full type list on each call. On error it shows a message and returns false, leaving the
        /// list unchanged.
        /// </summary>
        public bool Load(PMS_CounterType selectType = null)
        {
            if (selectType == null && SelectCounterType != null)
                selectType = SelectCounterType;

            try
            {
                SpecialUnits = SpecialUnit.GetValues();
                TypesList = new ObservableCollection<PMS_CounterType>(PMS_CounterType.GetAll());
                Select(selectType); return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); return false; }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.LoadData, e, true); return false; }
        }
        private void Select(PMS_CounterType type)
        {
            // The list holds new objects from GetAll, so the old instance is matched by Id rather
            // than by reference. For example, a previous selection with Id 5 maps to the reloaded
            // item with Id 5, or to null if that item is gone.
            SelectCounterType = type != null ? TypesList.Where(p => p.Id == type.Id).FirstOrDefault() : null;
            if (SelectCounterType != null)
                GridOfTypes.ScrollIntoView(SelectCounterType);
        }
        private void ShowSelectCounterType()
        {
            EditingCounterType = SelectCounterType;
            Action = SelectCounterType == null ? ActionMode.None : ActionMode.View;
            // True only when a type is selected and its SpecialUnit has a value. This decides
            // which unit field is kept and validated.
            UseSpecialUnitType = (SelectCounterType != null && EditingCounterType.SpecialUnit.HasValue);
        }
        private void GetReadyForAdding()
        {
            EditingCounterType = new PMS_CounterType(); Action = ActionMode.Add;
            // Follows the new object's own SpecialUnit value, so the special-unit choice starts
            // from the object's default.
            UseSpecialUnitType = EditingCounterType.SpecialUnit.HasValue;
            txtName.Focus();
        }
        private bool GetReadyForEditing()
        {
            try
            {
                // Edits go to a copy loaded by Id, so the grid's instance stays unchanged until a
                // save and reload. UseSpecialUnitType keeps the value set when the item was shown.
                EditingCounterType = new PMS_CounterType(SelectCounterType.Id); Action = ActionMode.Edit; txtName.Focus(); 
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); return false; }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.LoadData, e, true); return false; }
        }

        private bool Add()
        {
            // Add passes true to the validator, while Save passes false. On failure a generic
            // incorrect-input message is shown and nothing is persisted.
            if (HasErrors(true))
            { UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate); return false; }

            try
            {
                PrepareUnitTypeAndUnit();
                EditingCounterType.AddComplex(); return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); return false; }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.AddData, e, true); return false; }
        }

        private bool Save(out bool WasSaved)
        {
            WasSaved = false;
            if (HasErrors(false))
            { UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate); return false; }
            try
            {
                PrepareUnitTypeAndUnit();
                WasSaved = EditingCounterType.Save(); return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); return false; }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.SaveData, e, true); return false; }
        }

        /// <summary>
        /// The name is always checked. The special-unit combo is checked only in special-unit mode.
        /// The combo check comes first in the expression, so it still runs when the name already
        /// failed and both controls get validated.
        /// </summary>
        private bool HasErrors(Boolean updateSource)
        {
            Boolean wasError = ValidateHelper.HasErrors(txtName, updateSource);

            if (UseSpecialUnitType)
            {
                wasError = ValidateHelper.HasErrors(cmb_specialUnitType, updateSource) || wasError;
            }

            return wasError;
        }
        /// <summary>
        /// Returns true only when the delete call completes. Deletion is refused with an
        /// information message if the type is in use or was ever exported, and a No on the
        /// confirmation also returns false. Errors are shown and yield false.
        /// </summary>
        private bool Delete()
        {
            try
            {
                if (SelectCounterType.IsUsed())
                {
                    UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mNotDelCounterTypeBecauseIsUsed);
                }
                else if (SelectCounterType.WasEverExported())
                {
                    UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mNotDelCounterTypenBecauseWasExported);
                }
                else if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelCounterType) == MessageBoxResult.No)
                { return false; }
                else
                {
                    SelectCounterType.Delete(); return true;
                }
                return false;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); return false; }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.DeleteData, e, true); }
            return false;
        }

        /// <summary>
        /// Unit and SpecialUnit are kept exclusive: the one not chosen is set to null before the
        /// object is added or saved.
        /// </summary>
        private void PrepareUnitTypeAndUnit()
        {

            if (UseSpecialUnitType)
            {
                EditingCounterType.Unit = null;
            }

            else
            {
                EditingCounterType.SpecialUnit = null;
            }
               

        }
        #endregion
    }
}
