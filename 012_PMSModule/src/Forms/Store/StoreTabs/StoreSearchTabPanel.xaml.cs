/*
 * Searches store items by a filter condition and shows the results in storeItemsPan. The filter
 * object is the DataContext of FiltersPanel, and the location combo is filled from
 * DirectoriesManager for ship or shore stores. Load must run before searching, since it creates
 * the filter that the Search command requires. A search runs from the Search command, the Enter
 * key in a text box or a location change; it stops on validation errors and reports when nothing
 * was found. The command binding lives on the control itself, added on Loaded and cleared on
 * Unloaded.
 */
namespace PMSModule.Forms.Store.StoreTabs
{
    #region Using Directives

    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using DBServices.PMS;

    using PMSModule.ViewModels;

    using BaseLib.Services;

    using UIMessager.Services.Message;
    using UIMessager.Services.UserMsgManager;
    using UIMessager.Properties;

    using Resources.Services;
    using Resources.Validators;

    using Resources;
    using Shared;
    using Converters;

    #endregion
    /// <summary>
    /// Interaction logic for StoreSearchTabPanel.xaml
    /// </summary>
    public partial class StoreSearchTabPanel : UserControl
    {
        #region Fields

        public static DependencyProperty IsConstructorModeProperty =
           DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(StoreSearchTabPanel), new FrameworkPropertyMetadata(false));

        public static DependencyProperty IsShipStoreProperty =
          DependencyProperty.Register("IsShipStore", typeof(bool), typeof(StoreSearchTabPanel), new FrameworkPropertyMetadata(false));

        #endregion

        #region Properties

        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }
        public bool IsShipStore
        {
            get { return (bool)GetValue(IsShipStoreProperty); }
            set { SetValue(IsShipStoreProperty, value); }
        }

        /// <summary>
        /// Backed directly by the location combo's ItemsSource.
        /// </summary>
        private ObservableCollection<DBServices.EntityItem<PMS_StoreLocation>> LocationList
        {
            get { return (ObservableCollection<DBServices.EntityItem<PMS_StoreLocation>>)cmb_LocationList.ItemsSource; }
            set { cmb_LocationList.ItemsSource = value; }
        }

        /// <summary>
        /// Backed by FiltersPanel.DataContext; it stays null until Load or
        /// SetFilterConditionAndLoad runs, and while null the Search command is disabled.
        /// </summary>
        private PMS_StoreItemFilterCondition CurrentFilterCondition
        {
            get { return (PMS_StoreItemFilterCondition)FiltersPanel.DataContext; }
            set { FiltersPanel.DataContext = value; }
        }


        public PMS_StoreItem SelectStoreItem
        {
            get { return storeItemsPan.SelectedStoreItem; }
        }

        #endregion

        public StoreSearchTabPanel()
        {
            InitializeComponent();
        }

        #region EventHandlers

        private void storeSearchPanel_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }

        private void storeSearchPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        /// <summary>
        /// Creates a blank filter with IdLocation set to TypeItem.None and loads the locations; it
        /// does not search. Returns false when the location list could not be loaded.
        /// </summary>
        public bool Load()
        {
            CurrentFilterCondition = new PMS_StoreItemFilterCondition() { IdLocation = (int)DBServices.TypeItem.None };
            return LoadLocationList();
        }

        public bool ReLoad()
        {
            // Passes a null filter rather than CurrentFilterCondition to the items panel.
            return loadByFilterCondition(null);
        }

        public void SetFilterConditionAndLoad(PMS_StoreItemFilterCondition filter)
        {
            // A new condition is built from the given one, so the filter fields edit this new
            // object, not the caller's.
            CurrentFilterCondition = new PMS_StoreItemFilterCondition(filter);
            Search();
        }

        private bool loadByFilterCondition(PMS_StoreItemFilterCondition filter)
        {
            return storeItemsPan.LoadStoreItemsByFilterCondition(filter);
        }

        private bool LoadLocationList()
        {
            LocationList = DirectoriesManager.GetStoreLocationItems(IsShipStore, false);
            return LocationList != null;
        }

        private void cmdSearch_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Search();
        }

        private void Search()
        {
            // Any validation error inside FiltersPanel blocks the search.
            if (ValidateHelper.HasErrors(FiltersPanel))
            {
                MsgError.Show(global::UIMessager.Properties.Resources.mErIncorrectInputDate);
                return;
            }

            // A failed load leaves the existing results and shows no empty-result message.
            if (!loadByFilterCondition(CurrentFilterCondition))
                return;

            if (storeItemsPan.ItemsCount == 0)
                InfoMessage.Show(global::Resources.Properties.Resources.mNoResultSearch, null, 2);
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                Search();
        }

        private void cmb_LocationList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count != 0)//выбор был сделан пользователем
                Search();
        }

        #endregion

        #region Commands

        private void InitializeCommands()
        {
            CommandBinding cmdSearch = new CommandBinding(MenuCommands.Search);
            cmdSearch.Executed += cmdSearch_Executed;
            cmdSearch.CanExecute += cmdSearch_CanExecute;
            // Bound on the control itself, so the Search command raised from any child element
            // reaches this handler.
            this.CommandBindings.Add(cmdSearch);

        }

        private void ClearCommands()
        {
            this.CommandBindings.Clear();
        }

        private void cmdSearch_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CurrentFilterCondition != null;
        }
        #endregion
    }
}
