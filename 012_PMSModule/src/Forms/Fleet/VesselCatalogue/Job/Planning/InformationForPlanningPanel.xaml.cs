/*
 * Code-behind for a planning information panel whose layout and bindings are all in its XAML. The
 * constructor only loads that markup.
 */
using PMSModule.Forms.Fleet.VesselCatalogue.Job.ViewModel;
using PMSModule.UIEntities;
using Shared.Services;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class InformationForPlanningPanel : UserControl
    {
        public InformationForPlanningPanel()
        {
            InitializeComponent();
        }
    }
}
