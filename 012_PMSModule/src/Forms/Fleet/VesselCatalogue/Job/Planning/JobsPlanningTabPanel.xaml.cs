/*
 * Code-behind for a planning tab panel defined wholly in XAML, with no logic of its own.
 */
using PMSModule.UIEntities;
using Shared.Services;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class JobsPlanningTabPanel : UserControl
    {
        public JobsPlanningTabPanel()
        {
            InitializeComponent();
        }
    }
}
