/*
 * Shows the reserves of one store item for a ship as two lists: plain ship reserves and job-plan
 * reserves. It refreshes them after edits. A caller loads the panel through one of the
 * LoadReserveLists overloads or ReLoadStoreReserveInfoAndReserveLists, which set
 * CurrentStoreInfoForShip and then fill StoreReserveItems and StoreReserveForJobPlanItems through
 * StoreManager. Each change of CurrentStoreInfoForShip re-runs ControlVisability, which hides or
 * shows the job-plan panel. The button handlers open ReserveForm or ConsumptionForm, or delete a
 * reserve. They then reload the store totals and the list matching the reserve's type, and set
 * requiredReloadReserveList so the host can tell its own data is stale.
 */
namespace PMSModule.Forms.Store.Reserve
{
    using PMSModule.UIEntities;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.ObjectModel;
    using DBServices.PMS;
    using BaseLib;
    using BaseLib.Services;
    using global::PMSModule.Forms.Store.Inventory;

    /// <summary>
    /// Логика взаимодействия для ReserveDetailedInfoPanel.xaml
    /// </summary>
    public partial class ReserveDetailedInfoPanel : UserControl
    {
        #region ---------------------------------------------------- DEPENDENCY & DATA PROPERTIES ------------------------------------------------

        #region ------------------------------------------------------------ [Action] -------------------------------------------------------------

        /// <summary>
        /// Registered in the static constructor with default ActionMode.None; no other member of
        /// this class reads or writes it.
        /// </summary>
        public static DependencyProperty ActionProperty;
        /// <summary>
        /// [Action]
        /// </summary>
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        #endregion
        #region ------------------------------------------- [CurrentStoreInfoAndOrderForShip] -------------------------------------------

        /// <summary>
        /// Holds the store item and ship the lists belong to. Its change callback runs
        /// ControlVisability, so each assignment of a new object re-evaluates the job-plan panel.
        /// Assigning an equal value again fires no callback.
        /// </summary>
        public static DependencyProperty CurrentStoreInfoForShipProperty;
        /// <summary>
        /// [CurrentStoreInfoForShip]
        /// </summary>
        public UI_StoreReserveAndOrderForShip CurrentStoreInfoForShip
        {
            get { return (UI_StoreReserveAndOrderForShip)GetValue(CurrentStoreInfoForShipProperty); }
            set { SetValue(CurrentStoreInfoForShipProperty, value); }
        }

        #endregion
        #region ------------------------------------------------------------- [StoreReserveItems] ---------------------------------------------------------

        /// <summary>
        /// Filled by LoadReserveForShip with whatever StoreManager returns, including null, which
        /// the loader reports as failure.
        /// </summary>
        public static DependencyProperty StoreReserveItemsProperty;
        /// <summary>
        /// [StoreReserveItems]
        /// </summary>
        public ObservableCollection<PMS_StoreReserve> StoreReserveItems
        {
            get { return (ObservableCollection<PMS_StoreReserve>)GetValue(StoreReserveItemsProperty); }
            set { SetValue(StoreReserveItemsProperty, value); }
        }

        #endregion
        #region ------------------------------------------------------------- [StoreReserveForJobPlanItems] ---------------------------------------------------------

        /// <summary>
        /// Written only by LoadReserveForShipForjobPlan, and only when that method does not return
        /// early.
        /// </summary>
        public static DependencyProperty StoreReserveForJobPlanItemsProperty;
        /// <summary>
        /// [StoreReserveForJobPlanItems]
        /// </summary>
        public ObservableCollection<PMS_StoreReserveForJobPlan> StoreReserveForJobPlanItems
        {
            get { return (ObservableCollection<PMS_StoreReserveForJobPlan>)GetValue(StoreReserveForJobPlanItemsProperty); }
            set { SetValue(StoreReserveForJobPlanItemsProperty, value); }
        }

        #endregion
        #region ------------------------------------------------------ [IsShipStore] -------------------------------------------------------

        /// <summary>
        /// Defaults to false. Its value is passed to StoreManager.ReloadStoreItem whenever store
        /// data is reloaded, and to ConsumptionForm.
        /// </summary>
        public static DependencyProperty IsShipStoreProperty;
        /// <summary>
        /// [IsShipStore] Судовой склад?
        /// </summary>
        public bool IsShipStore
        {
            get { return (bool)GetValue(IsShipStoreProperty); }
            set { SetValue(IsShipStoreProperty, value); }
        }

        #endregion

        #endregion

        #region ------------------------------------------------------------- PUBLIC METHODS ------------------------------------------------------

        /// <summary>
        /// Uses the given info as is, without reloading the store item or recounting reserve sums.
        /// The two loads are joined with &amp;&amp;, so if the ship list fails, the job-plan list
        /// is not loaded and false is returned. A null argument returns false and leaves the panel
        /// untouched.
        /// </summary>
        public bool LoadReserveLists(UI_StoreReserveAndOrderForShip currentStoreInfoForShip)
        {
            if (currentStoreInfoForShip == null)
                return false;
            CurrentStoreInfoForShip = currentStoreInfoForShip;
            return LoadReserveForShip() && LoadReserveForShipForjobPlan();
        }

        /// <summary>
        /// Wraps the store item and ship in a new info object, then reloads the item and recounts
        /// reserve sums before loading both lists. Any step returning false stops the chain and the
        /// overload returns false. The ship is not checked here and is passed on as given.
        /// </summary>
        public bool LoadReserveLists(PMS_StoreItem storeItem,DBServices.UsualEntity.Ship ship)
        {
            if (storeItem == null)
                return false;
            CurrentStoreInfoForShip = new UI_StoreReserveAndOrderForShip(storeItem, ship);
            return ReLoadStoreReserveInfo() && LoadReserveForShip() && LoadReserveForShipForjobPlan();
        }

        /// <summary>
        /// Runs the same chain as the store-item overload, but starts from an existing info object.
        /// Its StoreItem and Ship feed ReLoadStoreReserveInfo, which replaces
        /// CurrentStoreInfoForShip again with a fresh object.
        /// </summary>
        public bool ReLoadStoreReserveInfoAndReserveLists(UI_StoreReserveAndOrderForShip currentStoreInfoForShip)
        {
            if (currentStoreInfoForShip == null)
                return false;
            CurrentStoreInfoForShip = currentStoreInfoForShip;
            return ReLoadStoreReserveInfo() && LoadReserveForShip() && LoadReserveForShipForjobPlan();
        }

        /// <summary>
        /// Fetches the store item anew through StoreManager and wraps it with the current ship in a
        /// new info object. On the overload paths CurrentStoreInfoForShip therefore changes twice
        /// and ControlVisability runs again. If the reload returns null, the old info stays and
        /// false is returned. Otherwise the result is what CountReserveSumForShip reports for the
        /// new object. CurrentStoreInfoForShip must be non-null before the call.
        /// </summary>
        private bool ReLoadStoreReserveInfo()
        {
            var newStoreItem = StoreManager.ReloadStoreItem(CurrentStoreInfoForShip.StoreItem, IsShipStore, false, true);
            if (newStoreItem == null)
                return false;
            CurrentStoreInfoForShip = new UI_StoreReserveAndOrderForShip(newStoreItem, CurrentStoreInfoForShip.Ship);
            return StoreManager.CountReserveSumForShip(CurrentStoreInfoForShip);
        }

        /// <summary>
        /// Assigns the result even when it is null, so a failed load clears the bound list.
        /// </summary>
        private bool LoadReserveForShip()
        {
            StoreReserveItems = StoreManager.LoadReserveForShip(CurrentStoreInfoForShip);
            return StoreReserveItems != null;
        }

        private bool LoadReserveForShipForjobPlan()
        {
            // In the company module, or for an inner-company reserve, the job-plan list is not
            // loaded and the method reports success. This matches the job-plan panel being
            // collapsed in ControlVisability. StoreReserveForJobPlanItems keeps its previous
            // value.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company ||
                CurrentStoreInfoForShip.IsInnerCompanyReserve)
                return true;
            // A null from StoreManager is stored in the property and reported as false.
            StoreReserveForJobPlanItems = StoreManager.LoadReserveForShipForJobPlan(CurrentStoreInfoForShip);
            return StoreReserveForJobPlanItems != null;
        }

        #endregion

        #region ---------------------------------------------------------- CONTROLS -----------------------------------------------------------

        /// <summary>
        /// Edits the reserve bound to the clicked row. If the form fails to load, it is not shown
        /// and its flags stay false, so nothing reloads. After a change, only the list matching the
        /// reserve's runtime type is reloaded. A DataContext that is not an IStoreReserve becomes
        /// null through the as cast and is handed to ReserveForm that way.
        /// </summary>
        private void Btn_ReserveEditClick(object sender, RoutedEventArgs e)
        {
            var reserve = ((FrameworkElement)sender).DataContext as IStoreReserve;
            var frmReserve = new ReserveForm(reserve, null);
            if (frmReserve.IsLoadedSuccessful)
                frmReserve.ShowDialog();
            if (frmReserve.WasChanged || frmReserve.IsReserveInfoBecomeNotActual)
            {
                // The reload results are ignored, and requiredReloadReserveList is set whether or
                // not they succeeded.
                ReLoadStoreReserveInfo();
                if (reserve is PMS_StoreReserve)
                    LoadReserveForShip();
                if (reserve is PMS_StoreReserveForJobPlan)
                    LoadReserveForShipForjobPlan();
                requiredReloadReserveList = true;
            }
        }

        /// <summary>
        /// Creates a new ship reserve for the current item, so only the ship list is reloaded
        /// afterwards. CurrentStoreInfoForShip must be set, because its StoreItem and Ship are read
        /// directly.
        /// </summary>
        private void BtnReserve_Click(object sender, RoutedEventArgs e)
        {
            var frmReserve = new ReserveForm(CurrentStoreInfoForShip.StoreItem, CurrentStoreInfoForShip.Ship, null);
            if (frmReserve.IsLoadedSuccessful)
                frmReserve.ShowDialog();
            if (frmReserve.WasChanged || frmReserve.IsReserveInfoBecomeNotActual)
            {
                ReLoadStoreReserveInfo();
                LoadReserveForShip();
                requiredReloadReserveList = true;
            }
        }

        /// <summary>
        /// Deletes the row's reserve through StoreManager with no prompt in this handler. Only a
        /// true result triggers the reload of totals and the matching list.
        /// </summary>
        private void Btn_ReserveDelClick(object sender, RoutedEventArgs e)
        {
            var reserve = ((FrameworkElement)sender).DataContext as IStoreReserve;
            if (StoreManager.DeleteReserve(reserve))
            {
                ReLoadStoreReserveInfo();
                if (reserve is PMS_StoreReserve)
                    LoadReserveForShip();
                if (reserve is PMS_StoreReserveForJobPlan)
                    LoadReserveForShipForjobPlan();
                requiredReloadReserveList = true;
            }
        }

        /// <summary>
        /// Opens ConsumptionForm for the row's reserve without a load check, passing IsShipStore. A
        /// recorded inventory entry or stale store info leads to the same reloads as an edit.
        /// </summary>
        private void BtnConsumption_Click(object sender, RoutedEventArgs e)
        {
            var reserve = ((FrameworkElement)sender).DataContext as IStoreReserve;
            var frmConsumption = new ConsumptionForm(reserve, IsShipStore);
            frmConsumption.ShowDialog();
            if (frmConsumption.WasStoreInventoryRecordAdded || frmConsumption.IsStoreInfoBecomeNotActual)
            {
                ReLoadStoreReserveInfo();
                if (reserve is PMS_StoreReserve)
                    LoadReserveForShip();
                if (reserve is PMS_StoreReserveForJobPlan)
                    LoadReserveForShipForjobPlan();
                requiredReloadReserveList = true;
            }
        }

        #endregion


        #region --------------------------------------------------------------- PROPERTIES ---------------------------------------------------------

        /// <summary>
        /// [Актуализированное свойство] Характеризует потребоность в перезагрузке информации о детальном резервирвоании
        /// </summary>
        public bool requiredReloadReserveList { get; private set; }
        #endregion

        #region ----------------------------------------------------------- INTERFACE ASSEMBLY -----------------------------------------------------

        /// <summary>
        /// ControlVisability is not run in the designer, so AppManager.CommonInfo is not read
        /// there. At run time it returns at once while CurrentStoreInfoForShip is still null, and
        /// the property callback repeats it once data is set.
        /// </summary>
        public ReserveDetailedInfoPanel()
        {
            InitializeComponent();
            if (!DesignerProperties.GetIsInDesignMode(this))
                ControlVisability();
        }

        /// <summary>
        /// Registers the dependency properties once per type. Only CurrentStoreInfoForShip gets a
        /// change callback; the list properties default to null and IsShipStore defaults to false.
        /// </summary>
        static ReserveDetailedInfoPanel()
        {
            FrameworkPropertyMetadata actionMetadata = new FrameworkPropertyMetadata(ActionMode.None);

            ActionProperty = DependencyProperty.Register(
                "Action", typeof(ActionMode), typeof(ReserveDetailedInfoPanel), actionMetadata);

            FrameworkPropertyMetadata currentStoreInfoAndOrderForShipPropertyMetadata =
                new FrameworkPropertyMetadata(null, CurrentStoreInfoForShipProperty_OnChanged);

            CurrentStoreInfoForShipProperty = DependencyProperty.Register(
                "CurrentStoreInfoForShip",
                typeof(UI_StoreReserveAndOrderForShip),
                typeof(ReserveDetailedInfoPanel),
                currentStoreInfoAndOrderForShipPropertyMetadata);

            FrameworkPropertyMetadata storeReserveItemsPropertyMetadata =
                new FrameworkPropertyMetadata(null);

            StoreReserveItemsProperty = DependencyProperty.Register(
                "StoreReserveItems",
                typeof(ObservableCollection<PMS_StoreReserve>),
                typeof(ReserveDetailedInfoPanel),
                storeReserveItemsPropertyMetadata);

            FrameworkPropertyMetadata storeReserveForJobPlanItemsPropertyMetadata =
                new FrameworkPropertyMetadata(null);

            StoreReserveForJobPlanItemsProperty = DependencyProperty.Register(
                "StoreReserveForJobPlanItems",
                typeof(ObservableCollection<PMS_StoreReserveForJobPlan>),
                typeof(ReserveDetailedInfoPanel),
                storeReserveForJobPlanItemsPropertyMetadata);

            FrameworkPropertyMetadata isShipStorePropertyMetadata =
                new FrameworkPropertyMetadata(false);
            IsShipStoreProperty = DependencyProperty.Register(
                "IsShipStore",
                typeof(bool),
                typeof(ReserveDetailedInfoPanel),
                isShipStorePropertyMetadata);
        }

        #endregion

        #region ---------------------------------------------------------- OTHER METHODS ------------------------------------------------------


        /// <summary>
        /// The static callback required by the property metadata forwards to the instance whose
        /// value changed.
        /// </summary>
        private static void CurrentStoreInfoForShipProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((ReserveDetailedInfoPanel)obj).ControlVisability();
        }

        /// <summary>
        /// Collapses the job-plan panel in the company module or for an inner-company reserve, and
        /// shows it otherwise. With no info loaded, the panel keeps its current visibility.
        /// </summary>
        private void ControlVisability()
        {
            if (CurrentStoreInfoForShip == null)
                return;
            reserveInfoJobPlanPanel.Visibility =
                AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company ||
                CurrentStoreInfoForShip.IsInnerCompanyReserve
                    ? Visibility.Collapsed
                    : Visibility.Visible;
        }
        #endregion
    }
}
