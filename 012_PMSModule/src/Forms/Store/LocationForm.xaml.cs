/*
 * Lists store locations in a grid and lets the user view, add, edit and delete them in an edit
 * panel beside it. The grid's ItemsSource holds the list and the panel's DataContext holds the
 * record being shown or edited. A change of SelectLocation runs ShowSelectLocation through its
 * dependency property callback, which rebinds the panel and sets Action to View or None. Add, Save
 * and Delete each show their own errors and return a flag, and the handlers reload the list after
 * a success. Command bindings are attached on Loaded and removed on Unloaded.
 */
using BaseLib;
using BaseLib.Services;
using DBServices.PMS;
using Resources.Services;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Forms.Store
{
    /// <summary>
    /// Логика взаимодействия для LocationForm.xaml
    /// </summary>
    public partial class LocationForm : Window
    {
        #region Properties

        /// <summary>
        /// The list is kept only in the grid's ItemsSource and the getter casts it back, so it is
        /// null until Load has assigned it.
        /// </summary>
        private ObservableCollection<PMS_StoreLocation> LocationList
        {
            get { return (ObservableCollection<PMS_StoreLocation>)GridOfLocations.ItemsSource; }
            set { GridOfLocations.ItemsSource = value; }
        }

        /// <summary>
        /// The record the edit panel is bound to: the selected row itself in view mode, a blank
        /// instance when adding, and a separate instance built from the selected Id when editing.
        /// </summary>
        private PMS_StoreLocation EditingLocation
        {
            get { return (PMS_StoreLocation)EditPanel.DataContext; }
            set { EditPanel.DataContext = value; }
        }

        /// <summary>
        /// Public so a caller can read the selection or preset it; Load uses a preset value as the
        /// row to reselect when called without an argument.
        /// </summary>
        public PMS_StoreLocation SelectLocation
        {
            get { return (PMS_StoreLocation)GetValue(SelectLocationProperty); }
            set { SetValue(SelectLocationProperty, value); }
        }
        /// <summary>
        /// The change callback runs ShowSelectLocation, so any assignment that changes the value,
        /// including the one in Select, also rebinds the edit panel and resets Action.
        /// </summary>
        public static readonly DependencyProperty SelectLocationProperty =
            DependencyProperty.Register("SelectLocation", typeof(PMS_StoreLocation), typeof(LocationForm),
            new FrameworkPropertyMetadata(null, SelectLocationProperty_OnChanged));

        #endregion

        #region Actions and DependencyProperties

        /// <summary>
        /// Mode of the form: None with nothing selected, View for a selected row, Add or Edit while
        /// the panel holds an unsaved record.
        /// </summary>
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(ActionMode), typeof(LocationForm),
            new FrameworkPropertyMetadata(ActionMode.None));

        /// <summary>
        /// Together with the store-manage access right, decides whether the menu and context menu
        /// stay visible.
        /// </summary>
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }
        public static readonly DependencyProperty IsConstructorModeProperty =
            DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(LocationForm),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Passed to GetStoreLocations to choose which locations are loaded; when true, new
        /// locations get the current ship's Id.
        /// </summary>
        private bool IsShipStore { get; set; }

        #endregion

        #region Contructor

        public LocationForm(bool isShipStore, bool isConstructorMode)
        {
            // IsConstructorMode is set before InitializeComponent so markup bound to it starts
            // with the passed value.
            IsConstructorMode = isConstructorMode;

            IsShipStore = isShipStore;

            InitializeComponent();

            // Outside the designer only: both menus are hidden unless the form is in constructor
            // mode and the user has store-manage access, which leaves a plain viewer.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                if (!IsConstructorMode || !Shared.Module.UserAccess.IsStore_manage)
                    Menu.Visibility = ContextMenu.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Load
        /// </summary>
        public bool Load(PMS_StoreLocation selectLocation = null)
        {
            // With no argument the current SelectLocation is reselected after the reload, so a
            // plain Load() keeps the user's row if its Id is still in the list.
            if (selectLocation == null && SelectLocation != null)
                selectLocation = SelectLocation;

            // A null result means the load failed; the caller gets false, and the Loaded handler
            // then closes the window.
            LocationList = DirectoriesManager.GetStoreLocations(IsShipStore);
            if (LocationList == null)
                return false;

            // Select matches by Id, so the object passed in need not be one of the reloaded list's
            // items.
            Select(selectLocation);
            return true;
        }

        /// <summary>
        /// Выбрать элемент, если это возможно
        /// </summary>
        private void Select(PMS_StoreLocation location)
        {
            // Only an item from the current list is assigned, so the grid can highlight it; with a
            // null argument or no Id match, SelectLocation becomes null.
            SelectLocation = location == null ? null : LocationList.Where(p => p.Id == location.Id).FirstOrDefault();
            //Do scroll
            if (SelectLocation != null)
                GridOfLocations.ScrollIntoView(SelectLocation);
        }

        /// <summary>
        /// Show the selectItem to edit ot to pupup
        /// </summary>
        private void ShowSelectLocation()
        {
            // Cancel also calls this, discarding an unsaved new or edited record by rebinding the
            // panel to the selected row.
            EditingLocation = SelectLocation;
            Action = SelectLocation != null ? ActionMode.View : ActionMode.None;
        }

        /// <summary>
        /// Make editng panel ready to add
        /// </summary>
        private void GetReadyForAdding()
        {
            // A blank record; for a ship store it is tied to the current ship before the user
            // types anything.
            EditingLocation = new PMS_StoreLocation();
            if (IsShipStore) EditingLocation.IdShip = Shared.Module.CurrentShipId;
            Action = ActionMode.Add;
            txtName.Focus();
        }

        /// <summary>
        /// Make editing panel ready to edit
        /// </summary>
        private bool GetReadyForEditing()
        {
            try
            {
                // Edits go to a separate instance built from the selected Id, so the grid row is
                // not touched until Save succeeds and the list reloads; if this throws, Action
                // stays as it was and false is returned.
                EditingLocation = new PMS_StoreLocation(SelectLocation.Id);
                Action = ActionMode.Edit;
                txtName.Focus();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();    //Залоггировали ошибку
            }
            catch (Exception ex)
            {
                // Any other exception is shown as a load-data error.
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.LoadData, ex, true);
            }

            return false;
        }

        /// <summary>
        /// Добавить
        /// </summary>
        private bool Add()
        {
            //Check if EditedItem has errors
            if (global::Resources.Validators.ValidateHelper.HasErrors(EditPanel, true))
            {
                // Validation of the panel runs first, passing true as the second argument unlike
                // Save; any error stops the add with a message before anything is written.
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                // After success AddingExecute passes EditingLocation to Load, which reselects the
                // row by its Id.
                EditingLocation.AddComplex();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();    //Залоггировали ошибку
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.AddData, ex, true);
            }

            return false;
        }

        /// <summary>
        /// Сохранить
        /// </summary>
        private bool Save(out bool WasSaved)
        {
            // WasSaved starts false so every early return and failed path reports no save.
            WasSaved = false;
            //Check if EditedItem has errors
            if (global::Resources.Validators.ValidateHelper.HasErrors(EditPanel))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                // The method returns true whenever Save does not throw, even if Save returns
                // false; WasSaved carries that result separately.
                WasSaved = EditingLocation.Save();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();    //Залоггировали ошибку
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.SaveData, ex, true);
            }

            return false;
        }

        /// <summary>
        /// Удалить
        /// </summary>
        private bool Delete()
        {
            try
            {
                // A location that still holds store items is refused before the user is even asked
                // to confirm.
                if (SelectLocation.HasStoreItems())
                {
                    UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mNotDelStoreLocationBecauseIsUsed);
                    return false;
                }

                // Only an explicit No cancels; any other dialog result goes on to delete.
                if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelStoreLocation) == MessageBoxResult.No)
                    return false;
                // The grid is not updated here; cmdDel_Executed reloads the list when this returns
                // true.
                SelectLocation.DeleteAndCreateRemoveCommandForCompany();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();    //Залоггировали ошибку
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.DelData,
                    ex, true);
            }
            return false;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Инициализировать команды
        /// </summary>
        private void InitializeCommands()
        {
            // Add has no CanExecute handler, so WPF leaves it enabled; Edit and Delete are enabled
            // only while a row is selected. Each binding is added to both menus so the commands
            // work from either.
            var cmdAdd = new CommandBinding(MenuCommands.Add);
            cmdAdd.Executed += new ExecutedRoutedEventHandler(cmdAdd_Executed);
            Menu.CommandBindings.Add(cmdAdd);
            ContextMenu.CommandBindings.Add(cmdAdd);

            var cmdEdit = new CommandBinding(MenuCommands.Edit);
            cmdEdit.Executed += new ExecutedRoutedEventHandler(cmdEdit_Executed);
            cmdEdit.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            Menu.CommandBindings.Add(cmdEdit);
            ContextMenu.CommandBindings.Add(cmdEdit);

            var cmdDel = new CommandBinding(MenuCommands.Delete);
            cmdDel.Executed += new ExecutedRoutedEventHandler(cmdDel_Executed);
            cmdDel.CanExecute += new CanExecuteRoutedEventHandler(cmdDel_CanExecute);
            Menu.CommandBindings.Add(cmdDel);
            ContextMenu.CommandBindings.Add(cmdDel);
        }

        /// <summary>
        /// Очистить команды
        /// </summary>
        private void ClearCommands()
        {
            // Clearing on Unloaded and re-adding on Loaded keeps each binding attached once per
            // load of the window.
            Menu.CommandBindings.Clear();
            ContextMenu.CommandBindings.Clear();
        }

        #endregion

        #region Events handlers

        /// <summary>
        /// При инициализации формы
        /// </summary>
        private void LocationForm_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();

            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                // The design-time check keeps the designer from querying data; if the list cannot
                // be loaded, the window closes instead of showing an empty grid.
                if (!Load())
                    Close();
            }
        }

        private void LocationForm_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            GetReadyForAdding();
        }

        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Repeats the CanExecute guard, since GetReadyForEditing reads SelectLocation.Id.
            if (SelectLocation == null)
                return;

            GetReadyForEditing();
        }

        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectLocation == null)
                return;
            // Load() without an argument tries to reselect the deleted row by its Id; when that Id
            // is no longer in the list, nothing is selected and Action becomes None.
            if (Delete())
                Load();
        }

        /// <summary>
        /// Добавление записи и перезагрузка окна
        /// </summary>
        /// <returns></returns>
        private bool AddingExecute()
        {
            if (Add())
            {
                Load(EditingLocation);
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Редактирование записи и перезагрузка окна
        /// </summary>
        /// <returns></returns>
        private bool SavingExecute()
        {
            bool WasSaved;
            if (Save(out WasSaved))
            {
                // Reloads whenever Save returned true, whether or not WasSaved is true, and
                // reselects the edited row by its Id.
                Load(EditingLocation);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// BtnSave - редактирование объекта
        /// </summary>
        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            SavingExecute();
        }

        /// <summary>
        /// BtnAdd - добавление
        /// </summary>
        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            AddingExecute();
        }

        /// <summary>
        /// BtnAddApply - добавление с подготовкой к добавлению следующего
        /// </summary>
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            //Если добавление прошло успешно, то создаем следующий объект
            if (AddingExecute())
                GetReadyForAdding();
        }

        /// <summary>
        /// Отмена
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowSelectLocation();
        }

        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens only when change info was loaded for the selected row.
            if (SelectLocation != null && PMSModuleManager.LoadChangeInfo(SelectLocation, true))
                popupForViewChangeInfo.IsOpen = true;
        }

        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Edit and Delete share this rule: both need a selected row.
            e.CanExecute = SelectLocation != null;
        }

        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectLocation != null;
        }

        #endregion

        #region PropertiesChange events

        /// <summary>
        /// Dependency property callbacks are static and registered once per type; obj is the form
        /// whose selection changed.
        /// </summary>
        private static void SelectLocationProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((LocationForm)obj).ShowSelectLocation();
        }

        #endregion
    }

}
