/*
 * Shows the store's items in two tab panels, a section tree and a search list, and in selecting
 * mode hands the chosen item to a caller-supplied delegate. Changing ActiveTab reloads the panel
 * for that tab, and a change of current ship in the vessel chooser reloads it too. The delegate's
 * out flags decide whether the form reloads, shows a message or closes after a selection. Buttons
 * open the locations form and four report windows; for a ship store in the company module they do
 * nothing until a current ship is chosen.
 */
using BaseLib;
using BaseLib.Services;
using DBServices.PMS;
using Resources.Services;
using Shared.Managers;
using Shared.Vessels;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace PMSModule.Forms.Store
{
    public partial class StoreForm : Window
    {
        /// <summary>
        /// Returns whether the item was accepted; only then does cmdSelect_Executed act on the
        /// three out flags.
        /// </summary>
        public delegate bool ActionOnSelectingStoreItem(PMS_StoreItem storeItem, out bool showMsgAboutSelecting,
            out bool requiredReloadStore, out bool closeFormAfterSelection);

        #region Properties

        /// <summary>
        /// Setting it to Sections or Search reloads that tab's panel through
        /// ActiveTabProperty_OnChanged; None, the default, selects no panel.
        /// </summary>
        public StoreTabsType ActiveTab
        {
            get { return (StoreTabsType)GetValue(ActiveTabProperty); }
            set { SetValue(ActiveTabProperty, value); }
        }
        public static readonly DependencyProperty ActiveTabProperty =
            DependencyProperty.Register("ActiveTab", typeof(StoreTabsType), typeof(StoreForm),
            new FrameworkPropertyMetadata(StoreTabsType.None, ActiveTabProperty_OnChanged));

        /// <summary>
        /// Needed together with a selected item for the Select command to be enabled.
        /// </summary>
        public bool IsSelectingMode
        {
            get { return (bool)GetValue(IsSelectingModeProperty); }
            set { SetValue(IsSelectingModeProperty, value); }
        }
        public static readonly DependencyProperty IsSelectingModeProperty =
            DependencyProperty.Register("IsSelectingMode", typeof(bool), typeof(StoreForm),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Passed on to LocationForm, which keeps its editing menus only in this mode.
        /// </summary>
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }
        public static readonly DependencyProperty IsConstructorModeProperty =
            DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(StoreForm),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Decides the window title, the mode panel's visibility, whether buttons need a current
        /// ship, and which store the locations form and reports work on.
        /// </summary>
        public bool IsShipStore
        {
            get { return (bool)GetValue(IsShipStoreProperty); }
            set { SetValue(IsShipStoreProperty, value); }
        }
        public static readonly DependencyProperty IsShipStoreProperty =
            DependencyProperty.Register("IsShipStore", typeof(bool), typeof(StoreForm),
            new FrameworkPropertyMetadata(false));

        public VesselChoiceViewModel VesselChoiceVM { get; private set; }

        /// <summary>PMS_StoreItem. Выбранная единица хранения в активном режиме. В остальных вкладках возвращает null</summary>
        private PMS_StoreItem SelectStoreItem
        {
            // Read from whichever tab panel is active, so switching tabs changes the item the
            // Select command acts on.
            get
            {
                switch (ActiveTab)
                {
                    case StoreTabsType.Sections: return storeSectionTabPanel.SelectStoreItem;
                    case StoreTabsType.Search: return storeSearchTabPanel.SelectStoreItem;
                    default: return null;
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>Устанавливает делегат или метод который будет вызван после добавления запчасти в форму</summary>
        public event ActionOnSelectingStoreItem AddTheSelectingStoreItem;

        /// <summary>
        /// Applied to the search panel once on Loaded, after that panel's own Load succeeds; null
        /// leaves the search unfiltered.
        /// </summary>
        private PMS_StoreItemFilterCondition _FilterCondition;
        /// <summary>
        /// When false, items whose SpareLib is inactive cannot be selected.
        /// </summary>
        private bool _AllowToSelectUnActiveSpare;

        #endregion

        #region Contructor

        /// <param name="allowToSelectUnActiveSpare">Добавлять запчасти, которые неактивны в запасаной части</param>
        /// <param name="addTheSelectingStoreItemMethod">Делегат или метод который будет вызван после добавления запчасти в форму</param>
        public StoreForm(bool isShipStore, PMS_StoreItemFilterCondition filterCondition = null,
            bool isSelectingMode = false, bool allowToSelectUnActiveSpare = true,
            ActionOnSelectingStoreItem addTheSelectingStoreItemMethod = null, bool showSearctTab = false)
        {
            // IsShipStore and the filter are set before InitializeComponent, while ActiveTab is
            // set after it because its change callback calls Load on the tab panels, which must
            // exist by then. ActiveTab starts at None, so either value assigned here fires that
            // callback.
            IsShipStore = isShipStore;

            _FilterCondition = filterCondition;

            InitializeComponent();

            IsSelectingMode = isSelectingMode;

            _AllowToSelectUnActiveSpare = allowToSelectUnActiveSpare;

            ControlVisability();

            if (IsShipStore)
                this.Title = Properties.Resources.txtStore;

            // The assignment replaces any handler added earlier; with a null method the Select
            // command does nothing.
            AddTheSelectingStoreItem = addTheSelectingStoreItemMethod;

            ActiveTab = showSearctTab ? StoreTabsType.Search : StoreTabsType.Sections;

            VesselChoiceVM = new VesselChoiceViewModel(true, false);
            // The handler is attached before VesselChoiceVM.Load, so a ship change raised while it
            // loads also reloads the store.
            VesselChoiceVM.CurrentShip_Change += ReLoadOnCurrentShipChanged;
            VesselChoiceVM.Load();
            vesselChoicePanel.DataContext = VesselChoiceVM;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Инициализация комманд
        /// </summary>
        private void InitializeCommands()
        {
            var cmdSelect = new CommandBinding(MenuCommands.Select);
            cmdSelect.Executed += new ExecutedRoutedEventHandler(cmdSelect_Executed);
            cmdSelect.CanExecute += new CanExecuteRoutedEventHandler(cmdSelect_CanExecute);
            // Bound on the window itself, so the Select command routed from any element inside it
            // reaches this binding.
            CommandBindings.Add(cmdSelect);
        }

        /// <summary>
        /// Очистка команд
        /// </summary>
        private void ClearCommands()
        {
            CommandBindings.Clear();
        }

        /// <summary>
        /// Load
        /// </summary>
        private void storeForm_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();

            // The search panel is loaded whichever tab is active; a failure closes the window, and
            // only after success is the preset filter applied.
            if (!storeSearchTabPanel.Load())
                Close();
            else if (_FilterCondition != null)
                storeSearchTabPanel.SetFilterConditionAndLoad(_FilterCondition);
        }

        /// <summary>
        /// Unload
        /// </summary>
        private void storeForm_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        /// <summary>
        /// Установить видимость панелей и функций
        /// </summary>
        private void ControlVisability()
        {
            //Это нужно, так как один и тот же экземляр формы будет использоваться для разных целей

            //Та же самая СЗЧ - может работать на 2-х уровнях - комменда и кораблик. На каждом уровне должны быть свои составы записей
            if (IsShipStore && BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Ship)
                ModePanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Load
        /// </summary>
        public bool Load()
        {
            // Returns false for None or any other tab value, otherwise the result of the active
            // panel's own load.
            switch (ActiveTab)
            {
                case StoreTabsType.Search: return storeSearchTabPanel.ReLoad();
                case StoreTabsType.Sections: return storeSectionTabPanel.LoadStoreTree();
            }
            return false;
        }

        private void ReLoadOnCurrentShipChanged()
        {
            // The result is ignored, so a failed reload keeps the window open.
            Load();
        }

        #endregion

        #region Commands execution

        private void cmdSelect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Nothing happens without a selected item or a subscribed delegate.
            if (SelectStoreItem == null || AddTheSelectingStoreItem == null)
                return;

            // The flags are handled in order, reload, message, then close, so a requested reload
            // runs before the window may close.
            if (AddTheSelectingStoreItem(SelectStoreItem, out bool showMsgAboutSelecting, out bool requiredReloadStore, out bool closeFormAfterSelection))
            {
                if (requiredReloadStore)
                    Load();

                if (showMsgAboutSelecting)
                    UIMessager.Services.Message.InfoMessage.Show(Properties.ResourcesMsg.mOkAddSpareFromLib, this, 2);

                if (closeFormAfterSelection)
                    Close();
            }
        }

        #endregion

        #region Event handlers

        private void BtnLocations_Click(object sender, RoutedEventArgs e)
        {
            // For a ship store in the company module a current ship must be chosen first;
            // otherwise the click is ignored without a message.
            if(IsShipStore && BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                if (Shared.Module.CurrentShip == null)
                    return;

            // Modal, so the store window stays blocked until the locations window is closed.
            LocationForm locationForm = new LocationForm(IsShipStore, IsConstructorMode);
            locationForm.ShowDialog();
        }

        private void cmdSelect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // E.g. with allowToSelectUnActiveSpare false and an item whose SpareLib.IsActive is
            // false, the command is disabled even in selecting mode.
            e.CanExecute = IsSelectingMode && SelectStoreItem != null &&
                (_AllowToSelectUnActiveSpare || SelectStoreItem.SpareLib.IsActive);
        }

        #endregion

        #region PropertiesChange events

        /// <summary>
        /// Any ActiveTab change, including the one made in the constructor, reloads the newly
        /// active panel.
        /// </summary>
        private static void ActiveTabProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((StoreForm)obj).Load();
        }

        #endregion

        #region Reports

        private void BtnInventoryReport_Click(object sender, RoutedEventArgs e)
        {
            // Same current-ship guard as the locations button; each report window receives
            // IsShipStore.
            if (IsShipStore && BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                if (Shared.Module.CurrentShip == null)
                    return;

            var reportWindow = new PMSModule.Reports.ReportStoreInventoryForm(IsShipStore);
            reportWindow.ShowDialog();
        }

        private void BtnSpareDeleteReport_Click(object sender, RoutedEventArgs e)
        {
            if (IsShipStore && BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                if (Shared.Module.CurrentShip == null)
                    return;

            var reportWindow = new Reports.ReportStoreConsumptionForm(IsShipStore);
            reportWindow.ShowDialog();
        }

        private void BtnStockReport_Click(object sender, RoutedEventArgs e)
        {
            if (IsShipStore && BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                if (Shared.Module.CurrentShip == null)
                    return;

            var reportWindow = new Reports.ReportStoreStockForm(IsShipStore);
            reportWindow.ShowDialog();
        }

        private void BtnCriticalReport_Click(object sender, RoutedEventArgs e)
        {
            if (IsShipStore && BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                if (Shared.Module.CurrentShip == null)
                    return;

            // This report is opened through ViewCreator rather than constructed here.
            ViewCreator.ReportStoreCriticalForm_Show(IsShipStore);
        }

        #endregion
    }
}
