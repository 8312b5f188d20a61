/*
 * Builds a spare-parts library window that puts a tabbed catalogue panel beside a search panel and
 * switches which of the two is maximized. In Selecting mode the window subscribes to both panels'
 * SelectSpare events. It reloads the picked spare's actual state and asks for confirmation when
 * the spare is use-only, then passes it to the caller's callback. The callback decides whether the
 * spare is accepted and whether the window closes. SpareSearchPanel fills its catalogue combo in
 * Load, holds its filter as the filter panel's DataContext, and runs searches through its list
 * panel. Window_Loaded closes the window when that catalogue load fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using MVVMHelper;
using Resources.Validators;
using PMSModule.Properties;
using UI;
using UIMessager;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions;
using ViewSolutions;
using BaseLib.Services;
using System.Windows.Controls.Primitives;


namespace PMSModule.Forms.SpareLibrary
{
    /// <summary>
    /// Interaction logic for SpareTabCataloguePanel.xaml
    /// </summary>
    public partial class SpareTabCataloguePanel : UserControl
    {
        /// <summary>
        /// Dependency property with default false; no change callback is registered, so any effect
        /// of setting it comes from whatever reads or binds to it.
        /// </summary>
        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode",
        typeof(bool), typeof(SpareTabCataloguePanel), new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }

        /// <summary>
        ///  Спецификация выбранная на закладке Каталоги
        /// </summary>
        public PMS_SpareLib SelectSpareOnCatalogTab
        {
            // Yields the list panel's current selection, which is null when nothing is selected in
            // the list.
            get 
            {
                if (SpareListPanel.SelectedSpare != null)
                    return SpareListPanel.SelectedSpare;
                else
                    return null;
            }
        }

        public SpareTabCataloguePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The success flag comes from the catalogue list panel and is returned unchanged.
        /// </summary>
        public bool Load()
        {
            return CatalogueListPanel.LoadCatalogueList();
        }
    }

    /// <summary>
    /// Библиотека спецификаций
    /// </summary>
    public partial class SpareLibraryForm : System.Windows.Window
    {
        #region Privite
        /// <summary>
        /// Normal is for browsing; Selecting wires the panels' selection events so chosen spares
        /// reach the AddTheSelectingSpare callback.
        /// </summary>
        public enum SpareLibPanelMode { Normal, Selecting }

        /// <summary>
        /// Return true when the spare is accepted; setting closeFormAfterSelection to true then
        /// makes OnSelectSpare close the window instead of recording the spare.
        /// </summary>
        public delegate bool ActionOnSelectingSpare(PMS_SpareLib spare, out bool closeFormAfterSelection);

        private SpareLibraryPanelType _panelInFullSize;

        /// <summary>
        /// The setter calls SetMaximazedPanel, so assigning this property is what updates both
        /// panels; writing the backing field alone would leave the panels as they were.
        /// </summary>
        private SpareLibraryPanelType PanelInFullSize
        {
            get
            {
                return _panelInFullSize;
            }
            set
            {
                _panelInFullSize = value;
                SetMaximazedPanel();
            }
        }

        private SpareLibPanelMode LibMode { get; set; }

        /// <summary>
        /// The constructor assigns the callback directly, replacing any handlers; when it is null,
        /// OnSelectSpare ignores every selection.
        /// </summary>
        public event ActionOnSelectingSpare AddTheSelectingSpare;

        public PMS_SpareLib LastSelectedSpare { get; private set; }

        /// <summary>
        /// Created only in Selecting mode and left null in Normal mode; each spare accepted without
        /// closing the window is appended, so the same spare can appear more than once.
        /// </summary>
        public List<PMS_SpareLib> ApplicableActionsToSpares { get; private set; }
        #endregion


        public SpareLibraryForm(SpareLibPanelMode mode, bool forUsingOnlyConfirmSpares, SpareLibTabsType selectTab = SpareLibTabsType.MaterialCatalogs,  ActionOnSelectingSpare addTheSelectingSpare = null)
        {
            InitializeComponent();

            // Going through the property makes the catalogue tabs maximized and the search panel
            // normal from the start.
            PanelInFullSize = SpareLibraryPanelType.Catalogs;

            LibMode = mode;
            // Only Selecting mode subscribes OnSelectSpare and creates the accepted-spares list;
            // any other value falls through to Normal with selection switched off.
            switch (mode)
            {
                case SpareLibPanelMode.Selecting:

                    spareTabLibrary.IsSelectingMode = true;
                    spareSearchPanel.IsSelectingMode = true;
                    spareTabLibrary.SelectSpare += OnSelectSpare;
                    spareSearchPanel.SelectSpare += OnSelectSpare;
                    ApplicableActionsToSpares = new List<PMS_SpareLib>();

                    break;
                case SpareLibPanelMode.Normal:
                default:

                    spareTabLibrary.IsSelectingMode = false;
                    spareSearchPanel.IsSelectingMode = false;

                    break;
            }

            // Constructor mode is turned on only when the caller does not restrict the window to
            // confirmed spares and the current user may create ship catalogue entries; otherwise
            // the panels keep their default of false.
            if (!forUsingOnlyConfirmSpares && global::Shared.Module.UserAccess.IsShipCatalogue_create)
            {
                spareTabLibrary.IsConstructorMode = true;
                spareSearchPanel.IsConstructorMode = true;
            }

            AddTheSelectingSpare = addTheSelectingSpare;

            // Picks the tab shown on opening; it defaults to the material catalogues.
            spareTabLibrary.ActiveTab = selectTab;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A false result means the catalogue list could not be loaded and the error was
            // already shown, so the window closes right after loading.
            if (!spareSearchPanel.Load())
            {
                Close();
                return;
            }
        }

        private void SetMaximazedPanel()
        {
            // The enum has two values, so exactly one panel is maximized: Search gives true/false
            // and Catalogs gives false/true.
            spareSearchPanel.IsMaximazedMode = (PanelInFullSize == SpareLibraryPanelType.Search);

            spareTabLibrary.IsMaximazedMode = (PanelInFullSize == SpareLibraryPanelType.Catalogs);
        }

        #region Actions
        enum SpareLibraryPanelType { Search, Catalogs }

        private void BtnExpandFullSizeSearch_Click(object sender, RoutedEventArgs e)
        {
            PanelInFullSize = SpareLibraryPanelType.Search;
            // Expanding the search to full size also switches its action to View.
            spareSearchPanel.Action = ActionMode.View;
        }

        private void BtnExpandTabs_Click(object sender, RoutedEventArgs e)
        {
            PanelInFullSize = SpareLibraryPanelType.Catalogs;
        }

        private void BtnShrinkSearch_Click(object sender, RoutedEventArgs e)
        {
            // Shrinking resets the search action to None before giving full size back to the
            // catalogue tabs.
            spareSearchPanel.Action = ActionMode.None;
            PanelInFullSize = SpareLibraryPanelType.Catalogs;
        }

        private void BtnExpandSearch_Click(object sender, RoutedEventArgs e)
        {
            spareSearchPanel.Action = ActionMode.View;
        }
        #endregion

        
        /// <summary>
        /// Runs only in Selecting mode. It does nothing without a spare or a callback, and it stops
        /// when the spare's actual state cannot be reloaded, so later steps work on fresh data.
        /// </summary>
        private void OnSelectSpare(PMS_SpareLib spareSelected)
        {   
            if (spareSelected != null && AddTheSelectingSpare != null)
            {
                bool _wasRefresh = false;
                    if (!PMSModuleManager.LoadActualStateForEntity(spareSelected))
                        return;
                    spareSelected.RefreshProperties();
                // A use-only spare needs the user's confirmation; _wasRefresh records that this
                // path was taken so the state can be refreshed or restored afterwards.
                if (spareSelected.State == EntityState.NormalOnlyUse)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(global::PMSModule.Properties.ResourcesMsg.mSelectSpareWithComfirm) != System.Windows.MessageBoxResult.Yes)
                        return;
                    _wasRefresh = true;
                }

                bool closeFormAfterSelection;
                // The callback decides acceptance; its out flag is read only when it returns true.
                if (AddTheSelectingSpare(spareSelected, out closeFormAfterSelection))
                {
                    // Closing returns before the spare is recorded, so LastSelectedSpare and
                    // ApplicableActionsToSpares do not get a spare that closed the window.
                    if (closeFormAfterSelection)
                    {
                        this.Close();
                        return;
                    }

                    LastSelectedSpare = spareSelected;
                    ApplicableActionsToSpares.Add(LastSelectedSpare);

                    // A confirmed use-only spare has its properties refreshed again after
                    // acceptance.
                    if (_wasRefresh)
                        spareSelected.RefreshProperties();

                    UIMessager.Services.Message.InfoMessage.Show(global::PMSModule.Properties.ResourcesMsg.mOkAddSpareFromLib, this);
                    // After the info message, the tab panel is asked to reload if it needs to, so
                    // it reflects the accepted spare.
                    spareTabLibrary.ReLoadIfNeed();
                }
                else
                {
                    // On rejection, a confirmed use-only spare has its ChangeInfo.State set back
                    // to NormalOnlyUse.
                    if (_wasRefresh)
                        spareSelected.ChangeInfo.State = EntityState.NormalOnlyUse;
                }
            }
        }

        #region Local Services for Owner
        /// <summary>
        /// Позиционировует окно на выбраном каталоге и разделе
        /// </summary>
        /// <param name="catalog"></param>
        /// <param name="section"></param>
        public void Select(PMS_MaterialCatalogue catalog, PMS_MaterialCatalogueSection section)
        {
            // Returns immediately unless the material catalogues tab is active.
            if (spareTabLibrary.ActiveTab != SpareLibTabsType.MaterialCatalogs) return;
        }

        /// <summary>
        /// Позиционировует окно на выбраном узле шаблонов
        /// </summary>
        /// <param name="templNode"></param>
        public void Select(PMS_TemplateNode templNode)
        {
            // Positioning only works on the templates tab; on other tabs the call is ignored.
            if (spareTabLibrary.ActiveTab != SpareLibTabsType.Templates) return;
            spareTabLibrary.SpareTemplatesPanel.TemplListPanel.Select(templNode, true);
        }

        /// <summary>
        ///  Возвращает выбранную запись на закладке Каталоги Суднового Каталога
        /// </summary>
        /// <returns></returns>
        public PMS_Object_Spare GetSelectedObjectFromShipCatalog(int? shipId)
        {
            // Returns null unless the last selection came from the tab panel and the ship
            // catalogues tab is active.
            if (!spareTabLibrary.SelectionWasExecutedFromThisPanel || spareTabLibrary.ActiveTab != SpareLibTabsType.ShipCatalogs)
                return null;

            // When a ship id is given, it must be the ship selected in the panel; a null id skips
            // this check.
            if (shipId.HasValue && !spareTabLibrary.SpareVesCatPanel.IsShipSelected(shipId.Value))
                return null;

            return spareTabLibrary.SpareVesCatPanel.GetObjectForselectedSpare();
        }
        #endregion
    }

    /// <summary>
    /// Панель фильтра
    /// </summary>
    public partial class SpareSearchPanel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Defaults to false; the window's SetMaximazedPanel sets it.
        /// </summary>
        public static DependencyProperty IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(SpareSearchPanel), new FrameworkPropertyMetadata(false));
       
        /// <summary>
        /// Defaults to View; the window sets None or View when the panel is shrunk or expanded.
        /// </summary>
        public static DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(SpareSearchPanel), new FrameworkPropertyMetadata(ActionMode.View));
        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode",
        typeof(bool), typeof(SpareSearchPanel), new FrameworkPropertyMetadata(false));

        public static DependencyProperty IsSelectingModeProperty = DependencyProperty.Register("IsSelectingMode",
              typeof(bool), typeof(SpareSearchPanel), new FrameworkPropertyMetadata(false));

        public bool IsMaximazedMode
        {
            get { return (bool)GetValue(IsMaximazedModeProperty); }
            set { SetValue(IsMaximazedModeProperty, value); }
        }

        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }


        public bool IsSelectingMode
        {
            get { return (bool)GetValue(IsSelectingModeProperty); }
            set { SetValue(IsSelectingModeProperty, value); }
        }

        public delegate void OnBtnSelectClick(PMS_SpareLib spare);
        public event OnBtnSelectClick SelectSpare;

        /// <summary>
        /// PMS_Condition
        /// </summary>
        private PMS_SpareFilterCondition CurrentFilterCondition
        {
            // The filter object is FiltersPanel's DataContext, so the filter controls and Search
            // share one instance; the cast throws if the DataContext holds some other non-null
            // type.
            get
            {
                return (PMS_SpareFilterCondition)FiltersPanel.DataContext;
            }
            set
            {
                FiltersPanel.DataContext = value;
            }
        }
        /// <summary>
        /// After each successful search this is replaced by a condition built from
        /// CurrentFilterCondition, so it describes the filter behind the shown results.
        /// </summary>
        private PMS_SpareFilterCondition ActualFilterCondition { get; set; }

        private PMS_SpareLib SpareSelected
        {
            get
            {
                return spareListPanel.SelectedSpare;
            }
        }

        public SpareSearchPanel()
        {
            InitializeComponent();
        }

        #region Command
        /// <summary>
        /// The bindings are added on Loaded and cleared on Unloaded, because Loaded can fire again
        /// after an unload and would otherwise add the same bindings twice.
        /// </summary>
        private void InitializeCommands()
        {
            // Выбрать
            var cbSelect = new CommandBinding(global::Resources.Services.MenuCommands.Select);
            cbSelect.Executed += cmdSelect_Executed;
            cbSelect.CanExecute += cmdSelect_CanExecute;
            this.CommandBindings.Add(cbSelect);

            // Поиск
            var cbSearch = new CommandBinding(global::Resources.Services.MenuCommands.Search);
            cbSearch.Executed += cmdSearch_Executed;
            cbSearch.CanExecute += cmdSearch_CanExecute;
            this.CommandBindings.Add(cbSearch);
        }

        private void ClearCommands()
        {
            // Removes every command binding on this control, not only the two added in
            // InitializeCommands.
            this.CommandBindings.Clear();
        }
        #endregion

        private void spSearchPanel_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }

        private void spSearchPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        public bool Load()
        {
            // Starts with a fresh filter whose catalogue id is TypeItem.None, which matches the
            // "not selected" item put first in the combo.
            CurrentFilterCondition = new PMS_SpareFilterCondition() { IdMaterialCatalog = (int)TypeItem.None };

            var catalogs = LoadCatalogList();
            // Null means loading failed and the error was already shown; the window then closes.
            if (catalogs == null) return false;

            ObservableCollection<EntityItem<PMS_MaterialCatalogue>> catLst = new ObservableCollection<EntityItem<PMS_MaterialCatalogue>>();
            var itemNS = new EntityItem<PMS_MaterialCatalogue>(TypeItem.None, global::Resources.Properties.Resources.txtNotSelected);
            catLst.Add(itemNS);

            // "All" is offered only for more than one catalogue. With 1 catalogue the combo holds
            // "not selected" plus that catalogue; with 3 it holds "not selected", "All" and the
            // three.
            if (catalogs.Count > 1)
            {
                var itemA = new EntityItem<PMS_MaterialCatalogue>(TypeItem.All, global::Resources.Properties.Resources.txtAll);
                catLst.Add(itemA);
            }

            foreach (var cat in catalogs)
                catLst.Add(new EntityItem<PMS_MaterialCatalogue>(cat));

            cmb_CatalogList.ItemsSource = catLst;

            return true;
        }

        /// <summary>
        /// Возвращает вобзможность загрузить спецификации по фильтру
        /// </summary>
        /// <param name="filter"></param>
        public bool LoadByFilterCondition(PMS_SpareFilterCondition filter)
        {
            return spareListPanel.LoadSparesByFilterCondition(filter);
        }

        private ObservableCollection<PMS_MaterialCatalogue> LoadCatalogList()
        {
            try
            {
                return PMS_MaterialCatalogue.GetAll();
            }
            catch (UserMsgException ex)
            {
                // Both catch blocks show the error to the user and then fall through to return
                // null, which callers treat as a failed load.
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.ER, ex, true);
            }

            return null;
        }

        #region Search
        private void cmdSearch_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Поиск
        /// </summary>
        private void Search()
        {
            // Validation errors inside the filter panel block the search and show an
            // incorrect-input message instead.
            if(ValidateHelper.HasErrors(FiltersPanel, false))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return;
            }

            // The remembered filter changes only when loading succeeds; a successful load with
            // zero rows also shows a "no results" info message.
            if (LoadByFilterCondition(CurrentFilterCondition))
            {
                ActualFilterCondition = new PMS_SpareFilterCondition(
                      CurrentFilterCondition, null);
                if (spareListPanel.SparesCount == 0)
                    UIMessager.Services.Message.InfoMessage.Show(global::Resources.Properties.Resources.mNoResultSearch, null, 2);
            }
        }

        /// <summary>
        /// Обработчик Выбрать
        /// </summary>
        private void cmdSelect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The current selection is passed even when it is null; OnSelectSpare ignores null.
            if (SelectSpare != null)
                SelectSpare(SpareSelected);
        }

        /// <summary>
        /// Выбрать
        /// </summary>
        private void cmdSelect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Select requires selecting mode and a selected spare. In the ship module a use-only
            // spare cannot be selected; elsewhere it can, and OnSelectSpare asks for confirmation.
            e.CanExecute = IsSelectingMode && SpareSelected != null
                && (BaseLib.AppManager.CommonInfo.Module != BaseLib.CommonProgrammInfo.TypeModule.Ship
                    || SpareSelected.State != EntityState.NormalOnlyUse);
        }

        // Поиск
        private void cmdSearch_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanSearch();
        }

        /// <summary>
        /// Returns true, so the Search command is always enabled.
        /// </summary>
        private bool CanSearch()
        {
            return true;
        }

        #endregion

        private void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Pressing Enter in a filter text box runs the same search as the Search command.
            if (e.Key == System.Windows.Input.Key.Return)
                Search();
        }

        private void cmb_CatalogList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped when nothing was deselected, such as the first selection when the combo had
            // none, so only a real change of catalogue starts a search.
            if (e.RemovedItems.Count == 0)
                return;

            Search();
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Searches again on toggle only when a name or catalogue number has been entered.
            if (CurrentFilterCondition != null &&
                (!string.IsNullOrEmpty(CurrentFilterCondition.Name) || !string.IsNullOrEmpty(CurrentFilterCondition.CatalogueNumber)))
                Search();
        }
    }
}
