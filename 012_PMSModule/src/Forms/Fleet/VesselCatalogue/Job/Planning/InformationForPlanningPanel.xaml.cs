using PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning.ClassesUI;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.ViewModel;
using PMSModule.UIEntities;
using PMSModule.ViewModel.Fleet.VesselCatalog.Job.Planning;
using PMSModule.ViewModel.Fleet.VesselCatalog.Job.ViewModel;
using Shared.Forms.ResultForm;
using Shared.Services;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class InformationForPlanningPanel : UserControl
    {
        /// <summary>
        /// The code-behind only loads its XAML and adds no logic or event handlers of its own.
        /// </summary>
        public InformationForPlanningPanel()
        {
            InitializeComponent();
        }
    }
}
