/*
 * Code-behind for a panel defined wholly in XAML, with no logic of its own.
 */
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class InformationForJobPlanningPeriodListPanel : UserControl
    {
        public InformationForJobPlanningPeriodListPanel()
        {
            InitializeComponent();
        }
    }
}
