#region

using System.Windows.Controls;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    ///     Interaction logic for SelectedDayInPeriodPanel.xaml
    /// </summary>
    public partial class SelectedDayInPeriodPanel : UserControl
    {
        /// <summary>
        /// No logic lives here; the layout and bindings come from the XAML.
        /// </summary>
        public SelectedDayInPeriodPanel()
        {
            InitializeComponent();
        }
    }
}
