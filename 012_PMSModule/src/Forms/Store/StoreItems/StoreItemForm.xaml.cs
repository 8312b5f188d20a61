/*
 * Adds or edits one store item in a dialog window, built either from a spare-library entry
 * (adding) or from an existing store item (editing). Both public constructors first run the
 * private one, which fixes the ship-store flag, decides whether minimum-number fields may show and
 * sets control visibility. They then prepare CurrentStoreItem, Action and the location list, and
 * report the outcome in IsLoadedSuccessful. The Add and Save buttons validate the edit panel,
 * write the item, record the outcome in WasChanged and close on success. Closing asks for
 * confirmation when an addition is pending or edits are unsaved or invalid, and can cancel the
 * close.
 */
using BaseLib;
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using PMSModule.UIEntities;
using Resources.Validators;
using Shared.Services;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace PMSModule.Forms.Store.StoreItems
{
    /// <summary> Interaction logic for StoreItemForm.xaml </summary>
    public partial class StoreItemForm : Window
    {
        #region dependency properties
        /// <summary>
        /// Defaults to View until a prepare method switches it to Add or Edit.
        /// </summary>
        public static DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(StoreItemForm),
            new FrameworkPropertyMetadata(ActionMode.View));
        
        public static DependencyProperty CurrentStoreItemProperty = DependencyProperty.Register("CurrentStoreItem", typeof(PMS_StoreItem), typeof(StoreItemForm), 
            new FrameworkPropertyMetadata(null));
        #endregion

        #region properties
        public PMS_StoreItem CurrentStoreItem
        {
            get { return (PMS_StoreItem)GetValue(CurrentStoreItemProperty); }
            set { SetValue(CurrentStoreItemProperty, value); }
        }

        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        
        /// <summary>Source of locations for cmb_Locations </summary>
        private ObservableCollection<EntityItem<PMS_StoreLocation>> LocationList
        {
            // The combo box's ItemsSource doubles as the storage, so the list is loaded once per
            // window and a later prepare call reuses it.
            get { return (ObservableCollection<EntityItem<PMS_StoreLocation>>)cmb_Locations.ItemsSource; }
            set { cmb_Locations.ItemsSource = value; }
        }
        #endregion
        
        #region public methods
        /// <summary>
        /// Add the new item based on sourseSpare item to current store
        /// </summary>
        public bool GetReadyForAdding(PMS_StoreSection section = null)
        {
            // The manager builds the item from sourceSpareLib. A null result means preparation
            // failed, and the constructor then sets IsLoadedSuccessful to false.
            CurrentStoreItem = StoreManager.PrepareStoreItemForAddingToStore(sourceSpareLib, null, IsShipStore, section);
            if (CurrentStoreItem == null) return false;

            // A positive Id opens the form in Edit mode even though it was started for adding; an
            // Id of 0 or below gives Add.
            Action = CurrentStoreItem.Id > 0 ? ActionMode.Edit : ActionMode.Add;
            if (LocationList == null)
                LocationList = DirectoriesManager.GetStoreLocationItems(IsShipStore, false);
            // The list is checked again because the directory load can return null; without
            // locations the form reports failure.
            if (LocationList == null) return false;

            cmb_Locations.Focus();
            return true;
        }
        /// <summary>
        /// Load Source item for editing 
        /// </summary>
        public bool GetReadyForEditing()
        {
            // The form binds to whatever ReloadStoreItem returns, not to sourceStoreItem directly.
            CurrentStoreItem = StoreManager.ReloadStoreItem(sourceStoreItem, IsShipStore, true);
            if (CurrentStoreItem == null) return false;
            
            Action = ActionMode.Edit;
            if (LocationList == null)
                LocationList = DirectoriesManager.GetStoreLocationItems(IsShipStore, false);
            if (LocationList == null) return false;

            cmb_Locations.Focus();
            return true;
        }

        /// <summary> Save source item, to DB </summary>
        private bool Save(out bool WasSaved)
        {
            WasSaved = false;
            // Validation errors stop the save before anything is written; the second argument
            // differs from the one Add passes.
            if (ValidateHelper.HasErrors(EditPanel, false))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            try
            {
                // The return value means the attempt did not throw, while WasSaved carries what
                // Save reported, so a call can succeed with WasSaved false.
                WasSaved = CurrentStoreItem.Save();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException exception)
            {
                exception.Show();
            }
            catch (Exception error)
            {
                // Any other exception is shown as a generic save error. Both catch paths fall
                // through to return false with WasSaved still false.
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Save, error, true);
            }
            return false;
        }
        /// <summary> Add new item </summary>
        private bool Add()
        {
            if (ValidateHelper.HasErrors(EditPanel, true))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            try
            {
                // The item's Add receives a delegate to PMSModuleManager.UpdateChangeInfo, and
                // success is assumed whenever Add does not throw.
                CurrentStoreItem.Add(new PMS_ChangingEntity.UpdateChangeInfoForEntity(PMSModuleManager.UpdateChangeInfo));
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException exception)
            {
                exception.Show();
            }
            catch (Exception error)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Add, error, true);
            }
            return false;
        }
        /// <summary> Request for confirmation </summary>
        public bool CheckFinishUserWork()
        {
            // Moving focus off the current editor lets a binding that updates on lost focus push
            // its value before the checks below read it.
            btnCancel.Focus();
            // Because && binds tighter than ||, this reads: an Add whose item still has an Id of 0
            // or below, or an Edit with changed values or validation errors. Only those cases
            // prompt. The result is negated, so a false from Complate makes this return true and
            // keeps the window open.
            if (Action == ActionMode.Add && CurrentStoreItem != null && CurrentStoreItem.Id <= 0 ||
                Action == ActionMode.Edit && (CurrentStoreItem != null && CurrentStoreItem.WasPropertiesValuesChanged || ValidateHelper.HasErrors(EditPanel, false)))
                return !FormActionsCompletion.Complate(Action, AddingExecute, SavingExecute);
            else return false;
        }
        #endregion
        #region private properties
        public bool IsLoadedSuccessful { get; private set; }
        private PMS_SpareLib sourceSpareLib { get; set; }
        private PMS_StoreItem sourceStoreItem { get; set; }
        private bool IsShipStore { get; set; }
        /// <summary>
        /// Public, but fixed in the constructor before visibility is applied; setting it later does
        /// not rerun SetControlsVisability.
        /// </summary>
        public bool ShowMinNumberOnShip { get; set; }
        #endregion
        #region ctor 
        private StoreItemForm(bool isShipStore)
        {
            InitializeComponent();
            IsShipStore = isShipStore;
            if (isShipStore)
            {
                var setting = PMSCompanySetting.CompanySetting;
                // On a ship store, the minimum-number fields show unless a company setting exists
                // and disallows them; with no setting, they show. Other stores always show them.
                ShowMinNumberOnShip = setting == null || !setting.DisallowMinNumberOnShip;
            }
            else
                ShowMinNumberOnShip = true;
            // Runs last because it reads ShowMinNumberOnShip and IsShipStore, both set just above.
            SetControlsVisability();
        }
        /// <summary> Загрузка формы для создании новой запчасти </summary>
        public StoreItemForm(PMS_SpareLib selectLibSpare, bool isShipStore, PMS_StoreSection section) : this(isShipStore)
        {
            // sourceSpareLib must be assigned before GetReadyForAdding reads it.
            sourceSpareLib = selectLibSpare;
            IsLoadedSuccessful = GetReadyForAdding(section);
        }
        /// <summary> Загрузка формы для редактирования записи (с учетом запчастей)</summary>
        public StoreItemForm(PMS_StoreItem selectStoreItem, bool isShipStore) : this(isShipStore)
        {
            // sourceStoreItem must be assigned before GetReadyForEditing reloads it.
            sourceStoreItem = selectStoreItem;
            IsLoadedSuccessful = GetReadyForEditing();
        }
        #endregion
        /// <summary>Установка видимости контролов с учетом модуля (компания/судно) </summary>
        private void SetControlsVisability()
        {
            // The plain required label shows only in the company module. The additional label and
            // the per-object group show only outside it, so exactly one of the two sets is
            // visible.
            lbl_RequiredInStore.Visibility = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company
                ? Visibility.Visible
                : Visibility.Collapsed;

            lbl_RequiredInStoreAdditionally.Visibility = groupRequiredInStoreForObjects.Visibility = AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company
                ? Visibility.Visible
                : Visibility.Collapsed;

            if (!ShowMinNumberOnShip)
            {
                groupRequiredInStoreAdditional.Visibility = Visibility.Collapsed;
            }
            // The main required group also hides for a non-ship store opened in the company
            // module. For example, a company store with the minimum number allowed still hides it.
            if (!ShowMinNumberOnShip || !IsShipStore && AppManager.CommonInfo.Module_IsCompany)
            {
                groupRequiredInStore.Visibility = Visibility.Collapsed;
            }

            // Ship stores replace three label texts with on-board wording; other stores keep the
            // XAML text.
            if (IsShipStore)
            {
                lbl_RequiredInStoreForObjects.Text = Properties.Resources.txtRequiredInStoreForObjects_OnBoard;
                lbl_RequiredInStoreAdditionally.Text = Properties.Resources.txtRequiredInStoreAdditionally_OnBoard;
                lbl_RequiredInStoreTotal.Text = Properties.Resources.txtRequiredInStoreTotal_OnBoard;
            }
        }

        #region event handlers
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The window closes only when the add succeeded; on failure it stays open after the
            // error is shown.
            if (AddingExecute())
                Close();
        }
        
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Closes only when Save reported no error, even if nothing was actually written.
            if (SavingExecute())
                Close();
        }
        
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region properties

        /// <summary>
        /// Changes are completed
        /// </summary>
        public bool WasChanged { get; private set; }
        #endregion

        private bool AddingExecute()
        {
            // WasChanged mirrors the add result, so a failed attempt resets it to false.
            WasChanged = Add();
            return WasChanged;
        }

        private bool SavingExecute()
        {
            bool changed;
            // WasChanged is updated only when Save returned true, so a failed save keeps its
            // earlier value.
            if (Save(out changed))
            {
                WasChanged = changed;
                return true;
            }
            return false;
        }
        
        private void storeItemForm_Closing(object sender, CancelEventArgs e)
        {
            // Returning true from CheckFinishUserWork cancels the close and keeps the window open.
            e.Cancel = CheckFinishUserWork();
        }
    }
}
