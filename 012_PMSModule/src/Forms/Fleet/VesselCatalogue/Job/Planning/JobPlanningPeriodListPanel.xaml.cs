/*
 * Code-behind for a period list panel defined wholly in XAML, with no logic of its own.
 */
using PMSModule.UIEntities;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class JobPlanningPeriodListPanel : UserControl
    {
        public JobPlanningPeriodListPanel()
        {
            InitializeComponent();
        }

    }
}
