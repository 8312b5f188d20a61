/*
 * Shows a vessel's catalogue tree in an embedded panel, with a ship picker where the module needs
 * one. Load checks the module type. In Company or Fleet mode it fills the ship combo box, and the
 * tree loads only when a ship is picked. In other modes it hides the combo box, gives the panel
 * the module's current ship and loads the tree at once.
 */
using System.Windows;
using System.Windows.Controls;
using BaseLib;
using DBServices;
using DBServices.UsualEntity;
using PMSModule.Forms.Fleet.VesselCatalogue;
using Shared;
using System.Collections.ObjectModel;
using DBServices.PMS;
using DBServices.HSEQ;
using System.Windows.Xps.Serialization;

namespace PMSModule.Forms.SpareLibrary
{
    /// <summary>
    /// Логика взаимодействия для SpareTabVesselCataloguePanel.xaml
    /// </summary>
    public partial class SpareTabVesselCataloguePanel : UserControl
    {
        
        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register(
            "IsConstructorMode", typeof(bool), typeof(SpareTabVesselCataloguePanel), new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode
        {
            get { return (bool) GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }

        /// <summary>
        /// The combo box's ItemsSource is the only store for the list, so this is null until
        /// LoadVessels assigns it.
        /// </summary>
        private ObservableCollection<Ship> ShipList
        {
            get { return (ObservableCollection<Ship>)cmbShip.ItemsSource; }
            set { cmbShip.ItemsSource = value; }
        }

        public SpareTabVesselCataloguePanel()
        {
            InitializeComponent();
        }

        public bool Load()
        {
            return LoadVessels();
        }


        bool LoadVessels()
        {
            // In Company or Fleet mode a true result means only the ship list arrived, not that a
            // tree was loaded.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company ||
                AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet)
            {
                ShipList= ShipManager.GetShipList();
                return ShipList != null;
            }
            else
            {
                cmbShip.Visibility=Visibility.Collapsed;
                VesselCatPanel.CurrentShip = Shared.Module.CurrentShip;
                return VesselCatPanel.LoadTree(null);
            }

        }

        private void cmbShip_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VesselCatPanel.ClearSearchPanel();
            // An index of -1 means nothing is selected, so the panel gets a null ship and reloads
            // with it.
            VesselCatPanel.CurrentShip = (cmbShip.SelectedIndex>-1)?(Ship)cmbShip.SelectedItem:null;
            VesselCatPanel.LoadTree(null);
        }

        public bool IsShipSelected(int shipId)
        {
            // The index test runs first so the cast is never applied to a null SelectedItem.
            return cmbShip.SelectedIndex > -1 && ((Ship)cmbShip.SelectedItem).Id == shipId;
        }

        public PMS_Object_Spare GetObjectForselectedSpare()
        {
           return SparesViewingInSelectedObject.SelectObjectSpareRef;
        }

    }
}
