/*
 * A tab that shows a vessel catalogue tree for one ship. In the company and fleet modules it fills
 * a ship combo box and reloads the tree whenever the selection changes. In other modules it hides
 * the combo box and uses the module's current ship. Load is lazy: the first call goes through
 * LoadVessels, and later calls only reload the tree.
 */
using BaseLib;
using DBServices.UsualEntity;
using PMSModule.Forms.Fleet.VesselCatalogue;
using Shared;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using DBServices;


namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Логика взаимодействия для FileTabVesselCataloguePanel.xaml
    /// </summary>
    public partial class FileTabVesselCataloguePanel : UserControl
    {

        /// <summary>
        /// The ship list is kept as the combo box's ItemsSource, so null means vessels have not
        /// been loaded yet.
        /// </summary>
        ObservableCollection<Ship> ShipList { get { return (ObservableCollection<Ship>)cmbShip.ItemsSource; } set { cmbShip.ItemsSource = value; } }

        public static DependencyProperty IsConstructorModeProperty
           = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(FileTabVesselCataloguePanel), new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }

        public bool Load()
        {
            // Whether the first call succeeds depends only on LoadVessels.
            if (ShipList == null) return LoadVessels();
            else return VesselCatPanel.LoadTree(null);
        }

        public FileTabVesselCataloguePanel()
        {
            InitializeComponent();
        }

        private bool LoadVessels()
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company ||
                AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet)
            {
                // In these modules the tree is not loaded here; it loads when a ship is picked in
                // the combo box.
                ShipList = ShipManager.GetShipList(false, false, false);
                // A null list from the manager counts as a failed load and keeps Load on this path
                // next time.
                return ShipList != null;
            }
            else
            {
                // Other modules are bound to a single ship, so there is nothing to choose.
                cmbShip.Visibility = Visibility.Collapsed;
                VesselCatPanel.CurrentShip = Shared.Module.CurrentShip;
                return VesselCatPanel.LoadTree(null);
            }
        }

        private void cmbShip_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Search criteria are cleared before the ship changes, so they don't carry over to the
            // new ship's tree.
            VesselCatPanel.ClearSearchPanel();
            // A SelectedIndex of -1 means nothing is selected, so the tree is reloaded with no
            // ship.
            VesselCatPanel.CurrentShip = cmbShip.SelectedIndex > -1 ? (Ship)cmbShip.SelectedItem : null;
            VesselCatPanel.LoadTree(null);
        }
    }
}
