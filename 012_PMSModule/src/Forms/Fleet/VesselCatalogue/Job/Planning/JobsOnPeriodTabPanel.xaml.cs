/*
 * Code-behind for a tab panel defined wholly in its XAML. The constructor only loads that markup.
 */
using PMSModule.UIEntities;
using Shared.Services;
using System.Windows;
using System.Windows.Controls;
namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class JobsOnPeriodTabPanel : UserControl
    {
        public JobsOnPeriodTabPanel()
        {
            InitializeComponent();
        }

    }
}
