/*
 * A window that hosts proposesPanel. It loads the panel when shown and closes if loading fails. It
 * also handles the panel's request to open the vessel catalogue: it closes itself and passes the
 * selector either to a subscriber of OnGoToVesselCatalogue or straight to PMSModuleManager.
 */
using DBServices.PMS;
using System;
using System.Windows;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Propositions
{
    /// <summary>
    /// Логика взаимодействия для PropositionsForm.xaml
    /// </summary>
    public partial class PropositionsForm : Window
    {
        /// <summary>
        /// The handler returns whether navigation to the catalogue went ahead, and that result
        /// becomes IsGoingToVesselCatalogue.
        /// </summary>
        public delegate Boolean GoToVesselCatalogue(VesselCatalogueForm.VesselCatalogSelector selector);

        public event GoToVesselCatalogue OnGoToVesselCatalogue;

        public Boolean IsGoingToVesselCatalogue { get; private set; }

        public PropositionsForm()
        {
            InitializeComponent();
            proposesPanel.OnGoToVesselCatalogue = goToVesselCatalogue;
        }

        /// <summary>
        /// The window closes before navigation begins. Without a subscriber, the catalogue is
        /// opened directly and the flag is set to true regardless of the outcome.
        /// </summary>
        private void goToVesselCatalogue(VesselCatalogueForm.VesselCatalogSelector selector)
        {
            Close();
            if (OnGoToVesselCatalogue != null)
                IsGoingToVesselCatalogue = OnGoToVesselCatalogue(selector);
            else
            {
                IsGoingToVesselCatalogue = true;
                PMSModuleManager.OpenVesselCatalogue(selector, null);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!proposesPanel.Load())
                Close();
        }
    }
}
