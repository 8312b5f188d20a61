/*
 * A window that hosts reserveDetailedInfoPanel and shows the reserves of one store item. Each
 * constructor sets the panel's ship-store flag first and then has the panel load its data. Whether
 * that load worked is kept in IsLoadedSuccessful. After the window closes, WasChanged tells
 * whether the reserve list needs reloading.
 */
using System.Windows;
using System.Windows.Controls;

using PMSModule.UIEntities;
using BaseLib;

namespace PMSModule.Forms.Store.Reserve
{
    /// <summary>
    /// Interaction logic for ReserveDetailedInfoForm.xaml
    /// </summary>
    public partial class ReserveDetailedInfoForm : Window
    {
        /// <summary>
        /// обязательно перегружать перед показом
        /// </summary>
        public bool IsLoadedSuccessful { get; private set; }
        /// <summary>
        /// Forwards the panel's requiredReloadReserveList flag, so the panel alone owns this state.
        /// </summary>
        public bool WasChanged 
        {
            get { return reserveDetailedInfoPanel.requiredReloadReserveList; }
        }

        public ReserveDetailedInfoForm(UI_StoreReserveAndOrderForShip CurrentStoreInfoForShip, bool IsShipStore)
        {
            InitializeComponent();

            reserveDetailedInfoPanel.IsShipStore = IsShipStore;

            IsLoadedSuccessful = reserveDetailedInfoPanel.ReLoadStoreReserveInfoAndReserveLists(CurrentStoreInfoForShip);
            
        }
        /// <summary>
        /// Passes the current ship only for a ship store; for any other store the ship argument is
        /// null.
        /// </summary>
        public ReserveDetailedInfoForm(DBServices.PMS.PMS_StoreItem CurrentStoreItem, bool IsShipStore)
        {
            InitializeComponent();

            reserveDetailedInfoPanel.IsShipStore = IsShipStore;
            IsLoadedSuccessful = reserveDetailedInfoPanel.LoadReserveLists(CurrentStoreItem, IsShipStore ? Shared.Module.CurrentShip : null);
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
