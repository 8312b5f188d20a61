/*
 * Shows reserve and order information for one store item and reloads it when its bound properties
 * change. Setting CurrentStoreItem or IsLoadingMode reruns both the count load and the per-ship
 * detail load. Setting ShowFullInfo reruns only the detail load, and IsShipStore has no callback,
 * so changing it alone triggers nothing. The per-ship rows fill ReserveAndOrderForShips, and their
 * buttons open reserve dialogs or a popup for the row bound to the clicked element. After a dialog
 * reports a change, a subscriber to OnOrderingAndReserveChanged does the refresh; with no
 * subscriber, the panel reloads itself.
 */
using DBServices;
using DBServices.PMS;
using PMSModule.Forms.Store.Reserve;
using PMSModule.UI;
using PMSModule.UIEntities;
using Shared.Services;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Store.StoreItems
{
    /// <summary>
    /// Логика взаимодействия для OrderingAndReserveInfoPanel.xaml
    /// </summary>
    public partial class OrderingAndReserveInfoPanel : UserControl
    {
        #region Dependency Properties
        // IsLoadingMode: Loaded OrderingAndReserveInfo Data regarding CurrentStoreItem 
        public static DependencyProperty IsLoadingModeProperty = DependencyProperty.Register("IsLoadingMode", typeof(bool), typeof(OrderingAndReserveInfoPanel),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(IsLoadingModeProperty_OnChanged)));

        // ShowFullInfo: Loaded Full Data or not
        public static DependencyProperty ShowFullInfoProperty = DependencyProperty.Register("ShowFullInfo", typeof(bool), typeof(OrderingAndReserveInfoPanel),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(ShowFullInfoProperty_OnChanged)));

        // An is it Ship Store 
        public static DependencyProperty IsShipStoreProperty = DependencyProperty.Register("IsShipStore", typeof(bool), typeof(OrderingAndReserveInfoPanel),
            new FrameworkPropertyMetadata(false));

        // The selected (current) StoreItem we work with 
        public static DependencyProperty CurrentStoreItemProperty = DependencyProperty.Register("CurrentStoreItem", typeof(PMS_StoreItem), typeof(OrderingAndReserveInfoPanel),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(CurrentStoreItemProperty_OnChanged)));
        
        /// <summary>
        /// Holds one row per ship from StoreManager.GetReserveForEachShip. It is replaced only when
        /// the detail load passes its guards; otherwise the previous collection stays.
        /// </summary>
        public static DependencyProperty ReserveAndOrderForShipsProperty = DependencyProperty.Register("ReserveAndOrderForShips", typeof(ObservableCollection<UI_StoreReserveAndOrderForShip>), typeof(OrderingAndReserveInfoPanel),
            new FrameworkPropertyMetadata(null));
        #endregion

        #region public properties
        
        public bool IsLoadingMode
        {
            get { return (bool)GetValue(IsLoadingModeProperty); }
            set { SetValue(IsLoadingModeProperty, value); }
        }
        public bool ShowFullInfo
        {
            get { return (bool)GetValue(ShowFullInfoProperty); }
            set { SetValue(ShowFullInfoProperty, value); }
        }
        public bool IsShipStore
        {
            get { return (bool)GetValue(IsShipStoreProperty); }
            set { SetValue(IsShipStoreProperty, value); }
        }
        public PMS_StoreItem CurrentStoreItem
        {
            get { return (PMS_StoreItem)GetValue(CurrentStoreItemProperty); }
            set { SetValue(CurrentStoreItemProperty, value); }
        }
        
        public ObservableCollection<UI_StoreReserveAndOrderForShip> ReserveAndOrderForShips
        {
            get { return (ObservableCollection<UI_StoreReserveAndOrderForShip>)GetValue(ReserveAndOrderForShipsProperty); }
            set { SetValue(ReserveAndOrderForShipsProperty, value); }
        }
        #endregion

        /// <summary>
        /// The bool a handler returns is never read by this panel.
        /// </summary>
        public delegate bool OrderingAndReserveInfoChangedMethod();
        // Event raised when reserve or order info was changed
        public event OrderingAndReserveInfoChangedMethod OnOrderingAndReserveChanged;

        public OrderingAndReserveInfoPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load Reserve and Order Count 
        /// </summary>
        public void LoadReserveAndOrderCountInfo()
        {
            // Counting needs both an item and loading mode; without either, the call does nothing.
            if (CurrentStoreItem == null || !IsLoadingMode) return;
            
            StoreManager.CountReserveForStoreItem(CurrentStoreItem);
        }
        
        /// <summary>
        /// Load Reserve in Ships and Main Item data of current store item
        /// </summary>
        /// <returns></returns>
        public bool LoadReserveAndOrderDetailInfo()
        {
            // Details load only for a non-ship store with loading mode and full info both on. For
            // example, with IsShipStore true the method returns false and leaves
            // ReserveAndOrderForShips as it was.
            if (CurrentStoreItem == null || IsShipStore || !IsLoadingMode || !ShowFullInfo) return false;

            ReserveAndOrderForShips = StoreManager.GetReserveForEachShip(CurrentStoreItem);
            // Returns true only when the manager returned a collection, so a null result reads as
            // a failed load.
            return ReserveAndOrderForShips != null;
        }
        
        /// <summary>
        /// Reload Reserve and Order Count and Detail 
        /// </summary>
        private void reLoadReserveAndOrderInfo()
        {
            // Count runs before detail, and each call checks its own guards, so in ship-store mode
            // only the count part does any work.
            LoadReserveAndOrderCountInfo();
            LoadReserveAndOrderDetailInfo();
        }

        /// <summary>
        /// Reload Reserve and Store Items 
        /// </summary>
        private void reLoadReserveAndStoreItem()
        {
            // When a subscriber exists it is responsible for the refresh, and the local reload is
            // skipped.
            if (OnOrderingAndReserveChanged != null)
                OnOrderingAndReserveChanged();
            else
                reLoadReserveAndOrderInfo();
        }

        #region events handlers
        private void BtnReserve_Click(object sender, RoutedEventArgs e)
        {
            // Each button sits inside a row template, so the row's DataContext tells which ship's
            // reserve the click is about.
            UI_StoreReserveAndOrderForShip currentReserve = (sender as FrameworkElement).DataContext as UI_StoreReserveAndOrderForShip;
            // The form receives reLoadReserveAndOrderInfo as a callback, which gives it a way to
            // refresh this panel while it is still open.
            ReserveForm reserveWindow = new ReserveForm(CurrentStoreItem, currentReserve.Ship, reLoadReserveAndOrderInfo);
            if (reserveWindow.IsLoadedSuccessful) reserveWindow.ShowDialog();
            // Both flags are checked even when the dialog was not shown, so a form that failed to
            // load still leads to a refresh if it set either flag.
            if (reserveWindow.WasChanged || reserveWindow.IsReserveInfoBecomeNotActual)
                reLoadReserveAndStoreItem();
        }

        private void BtnShowReserve_Click(object sender, RoutedEventArgs e)
        {
            UI_StoreReserveAndOrderForShip currentReserve = (sender as FrameworkElement).DataContext as UI_StoreReserveAndOrderForShip;
            // The popup opens only when the detail panel reports that its lists loaded; a false
            // result keeps it closed.
            popupForViewReserve.IsOpen = reserveDetailedInfoPanel.LoadReserveLists(currentReserve);
        }

        private void BtnEditReserve_Click(object sender, RoutedEventArgs e)
        {
            UI_StoreReserveAndOrderForShip currentReserve = (sender as FrameworkElement).DataContext as UI_StoreReserveAndOrderForShip;
            // The edit form gets the row and the store kind; unlike the reserve form, it is given
            // no reload callback.
            ReserveDetailedInfoForm editReserveWindow = new ReserveDetailedInfoForm(currentReserve, IsShipStore);
            if (editReserveWindow.IsLoadedSuccessful) editReserveWindow.ShowDialog();
            // Only WasChanged is checked here before the refresh.
            if (editReserveWindow.WasChanged)
                reLoadReserveAndStoreItem();
        }
        #endregion

        #region dependency property callbacks
        
        /// <summary>
        /// Switching items reloads count and detail for the new item; when the new value is null,
        /// both loads return at once.
        /// </summary>
        private static void CurrentStoreItemProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as OrderingAndReserveInfoPanel).reLoadReserveAndOrderInfo();
        }

        /// <summary>
        /// Toggling full info reloads only the detail. Turning it off makes the load return false
        /// without clearing the rows already shown.
        /// </summary>
        private static void ShowFullInfoProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as OrderingAndReserveInfoPanel).LoadReserveAndOrderDetailInfo();
        }

        /// <summary>
        /// Entering or leaving loading mode reruns both loads; leaving it makes both return without
        /// doing any work.
        /// </summary>
        private static void IsLoadingModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as OrderingAndReserveInfoPanel).reLoadReserveAndOrderInfo();
        }
        #endregion

    }
}
