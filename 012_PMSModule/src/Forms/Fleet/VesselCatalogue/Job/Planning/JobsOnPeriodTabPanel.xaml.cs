using PMSModule.UIEntities;
using PMSModule.ViewModel.Fleet.VesselCatalog;
using PMSModule.ViewModel.Fleet.VesselCatalog.Job;
using PMSModule.ViewModel.Fleet.VesselCatalog.Job.Planning;
using Shared.Services;
using System.Windows;
using System.Windows.Controls;
namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class JobsOnPeriodTabPanel : UserControl
    {
        /// <summary>
        /// The code-behind only loads its XAML and adds no logic of its own.
        /// </summary>
        public JobsOnPeriodTabPanel()
        {
            InitializeComponent();
        }

    }
}
