/*
 * Shows a paged, sortable grid of store items and the menu and context-menu commands that act on
 * them. Items come either from one store section or from a filter condition. Each load path ends
 * with StoreManager filling the grid's ItemsSource, using the shared PageNavigation and
 * CurrentSorter; Select then restores the previous selection by Id. The bool dependency properties
 * decide which buttons SetControlsVisible shows, and the CanExecute handlers decide which are
 * enabled. Command bindings are added on Loaded and cleared on Unloaded.
 */
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DBServices.PMS;

namespace PMSModule.Forms.Store.StoreItems
{
    public partial class StoreItemsPanel
    {
        #region Dependency Properties

        /// <summary>
        /// Switches the panel into editing mode. When true, the add, edit, delete and section
        /// buttons are shown, and the reserve, reception, consumption and history buttons are
        /// hidden. Any change re-runs SetControlsVisible.
        /// </summary>
        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register(
            nameof(IsConstructorMode),
            typeof(bool),
            typeof(StoreItemsPanel),
            new FrameworkPropertyMetadata(false, IsConstructorModeProperty_OnChanged)
        );
        public bool IsConstructorMode
        {
            get => (bool)GetValue(IsConstructorModeProperty);
            set => SetValue(IsConstructorModeProperty, value);
        }

        /// <summary>
        /// Only narrows the Add button's visibility in constructor mode. cmdAdd_CanExecute never
        /// reads it. It reuses the constructor-mode callback so that a change refreshes the
        /// buttons.
        /// </summary>
        public static DependencyProperty CanAddingProperty = DependencyProperty.Register(
            nameof(CanAdding),
            typeof(bool),
            typeof(StoreItemsPanel),
            new FrameworkPropertyMetadata(true, IsConstructorModeProperty_OnChanged)
        );
        public bool CanAdding
        {
            get => (bool)GetValue(CanAddingProperty);
            set => SetValue(CanAddingProperty, value);
        }

        /// <summary>
        /// Passed to every StoreManager load and to each opened form, and it feeds the visibility
        /// rules. It reuses the constructor-mode callback so that a change refreshes the buttons.
        /// </summary>
        public static DependencyProperty IsShipStoreProperty = DependencyProperty.Register(
            nameof(IsShipStore),
            typeof(bool),
            typeof(StoreItemsPanel),
            new FrameworkPropertyMetadata(false, IsConstructorModeProperty_OnChanged)
        );
        public bool IsShipStore
        {
            get => (bool)GetValue(IsShipStoreProperty);
            set => SetValue(IsShipStoreProperty, value);
        }

        /// <summary>
        /// Computed inside SetControlsVisible, so a value set from outside is overwritten the next
        /// time visibility is recomputed. It has no change callback, so setting it refreshes
        /// nothing here.
        /// </summary>
        public static DependencyProperty IsOrderAndReserveManageableProperty = DependencyProperty.Register(
            nameof(IsOrderAndReserveManageable),
            typeof(bool),
            typeof(StoreItemsPanel),
            new FrameworkPropertyMetadata(false)
        );
        public bool IsOrderAndReserveManageable
        {
            get => (bool)GetValue(IsOrderAndReserveManageableProperty);
            set => SetValue(IsOrderAndReserveManageableProperty, value);
        }
        
        /// <summary>
        /// When non-null, the panel is section-bound and ReLoadStoreItems prefers section loading
        /// over any filter. A change resets paging, reloads the items and refreshes the buttons.
        /// </summary>
        public static DependencyProperty StoreSectionProperty = DependencyProperty.Register(
            nameof(StoreSection),
            typeof(PMS_StoreSection),
            typeof(StoreItemsPanel),
            new FrameworkPropertyMetadata(null, StoreSectionProperty_OnChanged)
        );
        public PMS_StoreSection StoreSection
        {
            get => (PMS_StoreSection) GetValue(StoreSectionProperty);
            set => SetValue(StoreSectionProperty, value);
        }

        /// <summary>
        /// Read by every command and by most CanExecute handlers. After each successful load,
        /// Select replaces it with the matching instance from the new collection, or with null when
        /// that item is not on the loaded page.
        /// </summary>
        public static DependencyProperty SelectedStoreItemProperty = DependencyProperty.Register(
            nameof(SelectedStoreItem),
            typeof(PMS_StoreItem),
            typeof(StoreItemsPanel),
            new FrameworkPropertyMetadata(null, null)
        );
        public PMS_StoreItem SelectedStoreItem
        {
            get => (PMS_StoreItem)GetValue(SelectedStoreItemProperty);
            set => SetValue(SelectedStoreItemProperty, value);
        }
        
        /// <summary>
        /// Created in the constructor with the module's default page size and
        /// ReLoadStoreItemsByCurrentNavigator as its load method. It is also handed to StoreManager
        /// on every load.
        /// </summary>
        public static DependencyProperty PageNavigationProperty = DependencyProperty.Register(
            nameof(PageNavigation),
            typeof(PageNavigator),
            typeof(StoreItemsPanel),
            new FrameworkPropertyMetadata(null, null)
        );
        public PageNavigator PageNavigation
        {
            get => (PageNavigator)GetValue(PageNavigationProperty);
            set => SetValue(PageNavigationProperty, value);
        }
        
        #endregion
        
        #region Parametrs
        
        /// <summary>
        /// True exactly when a section is set, the same test ReLoadStoreItems makes directly.
        /// </summary>
        private bool IsStoreItemsOwnedBySection => StoreSection != null;

        /// <summary>
        /// Backed directly by the grid's ItemsSource, so the grid holds the only copy. It is null
        /// after a load where StoreManager returned null; ItemsCount and WasLoadedSuccessful report
        /// that case.
        /// </summary>
        private ObservableCollection<PMS_StoreItem> StoreItems
        {
            get => (ObservableCollection<PMS_StoreItem>) GridOfStoreItems.ItemsSource;
            set => GridOfStoreItems.ItemsSource = value;
        }

        /// <summary>Количество загруженных записей запаса (0, если записи не загружены)</summary>
        public int ItemsCount => StoreItems != null ? StoreItems.Count : 0;

        /// <summary>Были ли загружены с БД записи запаса (false => если произошла ошибка </summary>
        public bool WasLoadedSuccessful => StoreItems != null;

        /// <summary>
        /// Evaluates to false when no user access record is present, which keeps add, edit and
        /// delete disabled.
        /// </summary>
        private bool HasAccessOnModify => Shared.Module.UserAccess?.IsStore_manage ?? false;

        #endregion

        #region Controlls
        
        /// <summary>
        /// Kept across reloads so that paging, sorting and command refreshes reuse the last filter.
        /// It is set only through LoadStoreItemsByFilterCondition.
        /// </summary>
        private PMS_StoreItemFilterCondition CurrentFilterCondition { get; set; }
        
        /// <summary>
        /// Replaced by the sorter overload of ReLoadStoreItems when a grid header is clicked. Later
        /// page loads keep that order.
        /// </summary>
        private PMS_StoreItemSorter CurrentSorter { get; set; }

        #endregion
        
        // CONSTRUCTOR, INITIALIZE and etc.
        #region initialize region
        public StoreItemsPanel()
        {
            // Must run first so that the named controls used below exist.
            InitializeComponent();
            
            if (!DesignerProperties.GetIsInDesignMode(this)) // убирает развалы вида при дизайне 
            {
                // Applies the initial visibility from the property defaults. Later property
                // changes call it again through the change callbacks.
                SetControlsVisible();
            }
            
            // load orders callback
            orderAndReserveInfoPanel.OnOrderingAndReserveChanged += ReLoadStoreItems;

            // standart sorter
            CurrentSorter = new PMS_StoreItemSorter(PMS_StoreItemSorter.StoreItemSortParameters.RegistrationNumber);

            // No load happens in the constructor. Items appear only once a section or a filter is
            // supplied.
            PageNavigation = new PageNavigator(
                pageSize: Shared.ModuleSettings.RecordsCountOnPageByDefault,
                loadMethod: ReLoadStoreItemsByCurrentNavigator
            );
        }
        
		/// <summary>
		/// Commands are bound here rather than in the constructor. The Unloaded handler clears
		/// them, so a panel that returns to the visual tree binds them again.
		/// </summary>
		private void StoreItemsP_Loaded(object sender, RoutedEventArgs e)
		{
            InitializeCommands();
        }

        /// <summary>
        /// Hides or shows menu items and separators from the mode flags and the running module
        /// type. Enabling is left to the CanExecute handlers. In constructor mode, the reserve,
        /// reception/consumption and history groups are always collapsed. Reception/consumption is
        /// also collapsed for a ship store when the module is Ship.
        /// </summary>
        private void SetControlsVisible()
        {
            // A ship store under a company module is the only case that gives false. For example,
            // IsShipStore true and Module_IsCompany true gives false, while IsShipStore false
            // gives true whatever the module.
            IsOrderAndReserveManageable = !IsShipStore || !BaseLib.AppManager.CommonInfo.Module_IsCompany;

            //add
            BtnM_Add.Visibility = IsConstructorMode && CanAdding ? Visibility.Visible : Visibility.Collapsed;
            //edit
            BtnM_Edit.Visibility = BtnCM_Edit.Visibility = IsConstructorMode ? Visibility.Visible : Visibility.Collapsed;
            //del
            BtnM_Del.Visibility = BtnCM_Del.Visibility = IsConstructorMode ? Visibility.Visible : Visibility.Collapsed;
            //set section
            BtnM_SetSection.Visibility = BtnCM_SetSection.Visibility = IsConstructorMode ? Visibility.Visible : Visibility.Collapsed;
            //unSetSection
            BtnM_UnSetSection.Visibility = BtnCM_UnSetSection.Visibility = IsConstructorMode ? Visibility.Visible : Visibility.Collapsed;
            //reserve
            BtnM_Reserve.Visibility = BtnCM_Reserve.Visibility = MSeparator1.Visibility = MCSeparator1.Visibility =
                IsConstructorMode || !IsShipStore || 
                (BaseLib.AppManager.CommonInfo.Module != BaseLib.CommonProgrammInfo.TypeModule.Company 
                 && BaseLib.AppManager.CommonInfo.Module != BaseLib.CommonProgrammInfo.TypeModule.Company)
                    ? Visibility.Collapsed 
                    : Visibility.Visible;
            // reception and consumption
            BtnM_AddSpare.Visibility = BtnCM_AddSpare.Visibility = BtnM_DelSpare.Visibility = BtnCM_DelSpare.Visibility = MSeparator2.Visibility =  MCSeparator2.Visibility =
                IsConstructorMode || IsShipStore && BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Ship 
                    ? Visibility.Collapsed 
                    : Visibility.Visible;
            // history
            BtnM_History.Visibility = BtnCM_History.Visibility = MSeparator3.Visibility = MCSeparator3.Visibility =
                IsConstructorMode ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Binds each routed command to its Executed and CanExecute handlers. The same
        /// CommandBinding instance is added to both the main menu and the context menu, so both
        /// menus enable and disable together.
        /// </summary>
        private void InitializeCommands()
        {
            // добавить запись
            CommandBinding addCommand = new CommandBinding(global::Resources.Services.MenuCommands.Add);
            addCommand.Executed += cmdAdd_Executed;
            addCommand.CanExecute += cmdAdd_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(addCommand);
            StoreItemsContextMenu.CommandBindings.Add(addCommand);
            // изменить запись
            CommandBinding editCommand = new CommandBinding(global::Resources.Services.MenuCommands.Edit);
            editCommand.Executed += cmdEdit_Executed;
            editCommand.CanExecute += cmdEdit_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(editCommand);
            StoreItemsContextMenu.CommandBindings.Add(editCommand);
            // удалить запись
            CommandBinding deleteCommand = new CommandBinding(global::Resources.Services.MenuCommands.Delete);
            deleteCommand.Executed += cmdDel_Executed;
            deleteCommand.CanExecute += cmdDel_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(deleteCommand);
            StoreItemsContextMenu.CommandBindings.Add(deleteCommand);
            // set location in store
            CommandBinding setToSectionCommand = new CommandBinding(Services.PMSMenuCommands.SetToStoreSection);
            setToSectionCommand.Executed += cmdSetToSection_Executed;
            setToSectionCommand.CanExecute += cmdSetToSection_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(setToSectionCommand);
            StoreItemsContextMenu.CommandBindings.Add(setToSectionCommand);
            // unset location in store
            CommandBinding unSetFromSectionCommand = new CommandBinding(Services.PMSMenuCommands.UnSetFromStoreSection);
            unSetFromSectionCommand.Executed += cmdUnSetFromSection_Executed;
            unSetFromSectionCommand.CanExecute += cmdUnSetFromSection_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(unSetFromSectionCommand);
            StoreItemsContextMenu.CommandBindings.Add(unSetFromSectionCommand);
            // view files list
            CommandBinding viewFilesListCommand = new CommandBinding(global::Resources.Services.MenuCommands.Files);
            viewFilesListCommand.Executed += cmdFiles_Executed;
            viewFilesListCommand.CanExecute += cmdFiles_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(viewFilesListCommand);
            StoreItemsContextMenu.CommandBindings.Add(viewFilesListCommand);
            // reserving
            CommandBinding reserveCommand = new CommandBinding(Services.PMSMenuCommands.Reserve);
            reserveCommand.Executed += cmdReserve_Executed;
            reserveCommand.CanExecute += cmdReserve_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(reserveCommand);
            StoreItemsContextMenu.CommandBindings.Add(reserveCommand);
            // reception spare in store
            CommandBinding receptionCommand = new CommandBinding(Services.PMSMenuCommands.StoreReception);
            receptionCommand.Executed += cmdReception_Executed;
            receptionCommand.CanExecute += cmdReception_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(receptionCommand);
            StoreItemsContextMenu.CommandBindings.Add(receptionCommand);
            // consumption spare from store
            CommandBinding consumptionCommand = new CommandBinding(Services.PMSMenuCommands.StoreConsumption);
            consumptionCommand.Executed += cmdConsumption_Executed;
            consumptionCommand.CanExecute += cmdConsumption_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(consumptionCommand);
            StoreItemsContextMenu.CommandBindings.Add(consumptionCommand);
            // spare history
            CommandBinding historyCommand = new CommandBinding(Services.PMSMenuCommands.StoreItemHistory);
            historyCommand.Executed += cmdHistory_Executed;
            historyCommand.CanExecute += cmdHistory_CanExecute;
            StoreItemList_Menu.CommandBindings.Add(historyCommand);
            StoreItemsContextMenu.CommandBindings.Add(historyCommand);
        }

        /// <summary>
        /// Removes every binding from both menus, so InitializeCommands can add them again on the
        /// next Loaded without doubling.
        /// </summary>
        private void ClearCommands()
        {
            StoreItemList_Menu.CommandBindings.Clear();
            StoreItemsContextMenu.CommandBindings.Clear();
        }

        private void spareListPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        #endregion
        
        #region Loading Data

        /// <summary>
        /// Parameterless adapter that matches the navigator's load-method shape; the bool result of
        /// the reload is dropped.
        /// </summary>
        private void ReLoadStoreItemsByCurrentNavigator()
        {
            ReLoadStoreItems();
        }
        
        /// <summary>
        /// Reloads without a specific target, so the load methods fall back to the current
        /// selection.
        /// </summary>
        private bool ReLoadStoreItems()
        {
            return ReLoadStoreItems(SelectItem: null);
        }

        /// <summary>
        /// Used as the grid-sorting reload callback. The sorter is stored before loading, so this
        /// load and later page loads use it.
        /// </summary>
        private bool ReLoadStoreItems(PMS_StoreItemSorter sorter)
        {
            CurrentSorter = sorter;
            return ReLoadStoreItems(SelectItem: null);
        }

        /// <summary>
        /// Chooses the data source. A set section wins over a filter, so a panel with both loads
        /// only the section's items. With neither, it returns false and leaves the grid untouched.
        /// </summary>
        private bool ReLoadStoreItems(PMS_StoreItem SelectItem)
        {
            // if it items of concrete StoreSection
            if (StoreSection != null) return LoadStoreItemsBySection(SelectItem);
            // else if current filter condition is created
            if (CurrentFilterCondition != null) return LoadStoreItemsByCurrentFilterCondition(SelectItem);
            // else filter is not created and nothing to do
            return false;
        }

        /// <summary>
        /// The defaulted argument lets the section-change callback call it without a target. It
        /// returns false when no section is set; otherwise the result tells whether StoreManager
        /// returned a collection.
        /// </summary>
        private bool LoadStoreItemsBySection(PMS_StoreItem SelectItem = null)
        {
            if (StoreSection == null) return false;

            // if select item not specified use the current
            if (SelectItem == null && SelectedStoreItem != null) 
                SelectItem = SelectedStoreItem;
            
            // load store items by section
            StoreItems = StoreManager.LoadStoreItemsForSection(StoreSection, IsShipStore, PageNavigation, CurrentSorter);
            
            // Must follow the assignment so that the selection is looked up in the new collection,
            // not the replaced one.
            Select(SelectItem);
            return WasLoadedSuccessful;
        }
        
        /// <summary>
        /// Public entry for applying a filter. A null filter reuses the previous one, so passing
        /// null acts as a refresh. Paging is reset first so the results start from the first page.
        /// </summary>
        public bool LoadStoreItemsByFilterCondition(PMS_StoreItemFilterCondition filter)
        {
            // if define - set as current
            if (filter != null) CurrentFilterCondition = filter;

            // reset offset page
            PageNavigation?.Reset();
            
            return LoadStoreItemsByCurrentFilterCondition();
        }
        
        /// <summary>
        /// Follows the same steps as LoadStoreItemsBySection but queries by the stored filter. It
        /// returns false until some filter has been set.
        /// </summary>
        private bool LoadStoreItemsByCurrentFilterCondition(PMS_StoreItem SelectItem = null)
        {
            if (CurrentFilterCondition == null) return false;
            
            // if select item not specified use the current
            if (SelectItem == null && SelectedStoreItem != null) 
                SelectItem = SelectedStoreItem;
            
            // load spares by filter

            StoreItems = StoreManager.LoadStoreItemsByFilterCondition(CurrentFilterCondition, IsShipStore, PageNavigation, CurrentSorter);
            
            Select(SelectItem);
            return WasLoadedSuccessful;
        }

        /// <summary>
        /// Matches by Id because each load yields new objects. For example, an edited item with Id
        /// 7 is reselected as the freshly loaded Id 7 instance and scrolled into view. If it is not
        /// on the page, the selection becomes null. When the load failed, the method returns early
        /// and the old selection stays.
        /// </summary>
        private void Select(PMS_StoreItem selectStoreItem)
        {
            if (StoreItems == null) return;
            
            SelectedStoreItem = selectStoreItem != null
                ? StoreItems.Where(i => i.Id == selectStoreItem.Id).FirstOrDefault()
                : null;
            
            if(SelectedStoreItem != null)
                GridOfStoreItems.ScrollIntoView(SelectedStoreItem);
        }
        #endregion
        
        #region COMMANDS
        
        /// <summary>
        /// Opens the spare library in selecting mode. Each pick goes through
        /// OnSelectSpareFromLibForAdding, which may create an item. The panel reloads once after
        /// the dialog closes, however many items were added.
        /// </summary>
        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
             // add store item by spare library
             var spareLibForm = new SpareLibrary.SpareLibraryForm(
                 SpareLibrary.SpareLibraryForm.SpareLibPanelMode.Selecting,
                 BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company,
                 SpareLibrary.SpareLibTabsType.MaterialCatalogs,
                 OnSelectSpareFromLibForAdding
             );
             spareLibForm.ShowDialog();
                    
             ReLoadStoreItems();
        }
        
        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedStoreItem == null) return;

            // The form may fail to load its data. In that case it is neither shown nor asked
            // whether anything changed.
            var f = new StoreItemForm(SelectedStoreItem, IsShipStore);
            if (f.IsLoadedSuccessful) f.ShowDialog();
            // Passing the edited item keeps it selected after the refresh.
            if (f.IsLoadedSuccessful && f.WasChanged) ReLoadStoreItems(SelectedStoreItem);
        }
        
        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedStoreItem == null) return;

            // Reloads only when the store call reports success. Select then clears the selection
            // if the item no longer appears on the page.
            if (StoreManager.SetUnActiveStoreItem(SelectedStoreItem)) ReLoadStoreItems(SelectedStoreItem);
        }
        
        private void cmdSetToSection_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedStoreItem == null) return;
            
            var f = new ChoiceStoreSectionForm(SelectedStoreItem);
            f.ShowDialog();
            // Reloads only when the dialog reports that the item was placed in a section.
            if (f.WasIncludingDone) ReLoadStoreItems(SelectedStoreItem);
        }
        
        private void cmdUnSetFromSection_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedStoreItem == null || !SelectedStoreItem.IsInStoreSection) return;

            // Reloads only when the store call reports success, passing the item so it stays
            // selected if still listed.
            if (StoreManager.UnSetStoreItemFromSection(SelectedStoreItem)) ReLoadStoreItems(SelectedStoreItem);
        }
        
        private void cmdFiles_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedStoreItem == null) return;

            // The file list belongs to the item's library spare, passed as
            // SelectedStoreItem.SpareLib, not to the store item itself.
            var f = new FileLibrary.FileListForm(SelectedStoreItem.SpareLib, false, false);
            f.ShowDialog();
        }

        private void cmdReserve_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // cmdReserve_CanExecute enables this command only with a selection, as the handlers
            // for reception, consumption and history do for theirs.
            var f = new Reserve.ReserveDetailedInfoForm(SelectedStoreItem, IsShipStore);
            if (f.IsLoadedSuccessful) f.ShowDialog();
            if (f.WasChanged) ReLoadStoreItems(SelectedStoreItem);
        }

        private void cmdReception_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var f = new Inventory.ReceptionForm(SelectedStoreItem);
            f.ShowDialog();
            // Reloads without a target, so the load methods' fallback keeps the current selection.
            if (f.WasStoreInventoryRecordAdded) ReLoadStoreItems();
        }
        
        private void cmdConsumption_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var f = new Inventory.ConsumptionForm(SelectedStoreItem, IsShipStore);
            f.ShowDialog();
            // Also reloads when the form reports that the shown store data is no longer current,
            // even if no inventory record was added.
            if (f.WasStoreInventoryRecordAdded || f.IsStoreInfoBecomeNotActual) ReLoadStoreItems();
        }

        private void cmdHistory_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the history modally and reloads nothing afterwards.
            new Inventory.SpareHistoryForm(SelectedStoreItem, IsShipStore).ShowDialog();
        }

        #endregion
        #region Changing properties callbacks
        
        /// <summary>
        /// Static callback for section changes. It resets paging, then loads the new section's
        /// items. When the section becomes null, that load returns false and the grid keeps its
        /// previous rows. Finally it refreshes the buttons.
        /// </summary>
        private static void StoreSectionProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // reset offset
            ((StoreItemsPanel)obj).PageNavigation.Reset();
            // load items for section
            ((StoreItemsPanel)obj).LoadStoreItemsBySection();
            ((StoreItemsPanel)obj).SetControlsVisible();
        }
        
        /// <summary>
        /// Shared by IsConstructorMode, CanAdding and IsShipStore, whose changes only re-run
        /// SetControlsVisible here.
        /// </summary>
        private static void IsConstructorModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((StoreItemsPanel) obj).SetControlsVisible();
        }

        private void GridOfStoreItems_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Hands header-click sorting to the module manager together with the sorter overload
            // of ReLoadStoreItems as the reload callback.
            PMSModuleManager.Grid_Sorting(ref e, new PMSModuleManager.ReloadItemsInDataGrid<PMS_StoreItemSorter>(ReLoadStoreItems));
        }

        #endregion

        #region Actions Methods
        
        /// <summary>
        /// Callback for each library pick. It leaves the library form open for further picks and
        /// opens the item form preloaded with the picked spare and the current section, which may
        /// be null. It returns true only when that form loaded and reports a change.
        /// </summary>
        private bool OnSelectSpareFromLibForAdding(PMS_SpareLib selectLibSpare, out bool closeFormAfterSelection)
        {
            closeFormAfterSelection = false;
            var f = new StoreItemForm(selectLibSpare, IsShipStore, StoreSection);
            if (f.IsLoadedSuccessful) f.ShowDialog();
            return f.IsLoadedSuccessful && f.WasChanged;
        }
        
        #endregion

        #region CanExecute

        private void cmdAdd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Add needs constructor mode and store-manage access but no selection.
            e.CanExecute = IsConstructorMode && HasAccessOnModify;
        }
        
        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Edit and delete also need a selection, on top of constructor mode and store-manage
            // access.
            e.CanExecute = IsConstructorMode && HasAccessOnModify && SelectedStoreItem != null;
        }

        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsConstructorMode && HasAccessOnModify && SelectedStoreItem != null;
        }

        private void cmdSetToSection_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Placing in a section needs constructor mode and a selection, but not store-manage
            // access.
            e.CanExecute = IsConstructorMode && SelectedStoreItem != null;
        }

        private void cmdUnSetFromSection_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Also requires that the item is currently in a section, so unsetting is offered only
            // where it applies.
            e.CanExecute = IsConstructorMode && SelectedStoreItem != null && SelectedStoreItem.IsInStoreSection;
        }
        
        private void cmdFiles_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Viewing files needs only a selection and works in every mode.
            e.CanExecute = SelectedStoreItem != null;
        }

        private void cmdReserve_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Reserve, reception, consumption and history need only a selection here. In
            // constructor mode their buttons are hidden by SetControlsVisible.
            e.CanExecute = SelectedStoreItem != null;
        }

        private void cmdReception_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedStoreItem != null;
        }
        
        private void cmdConsumption_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedStoreItem != null;
        }

        private void cmdHistory_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedStoreItem != null;
        }

        #endregion
    }
}
