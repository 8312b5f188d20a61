/*
 * Code-behind for a WPF user control without logic; its constructor only builds the controls
 * declared in the matching markup.
 */
#region

using System.Windows.Controls;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    ///     Interaction logic for JobPeriodsForPerformanceInputPanel.xaml
    /// </summary>
    public partial class JobPeriodsForPerformanceInputPanel : UserControl
    {
        public JobPeriodsForPerformanceInputPanel()
        {
            InitializeComponent();
        }
    }
}
