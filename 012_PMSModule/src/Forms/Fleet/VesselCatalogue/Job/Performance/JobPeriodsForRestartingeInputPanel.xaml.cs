/*
 * Code-behind for a WPF user control without logic; the constructor only loads the controls
 * declared in its markup.
 */
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    ///     Interaction logic for JobPeriodsForRestartingeInputPanel.xaml
    /// </summary>
    public partial class JobPeriodsForRestartingeInputPanel : UserControl
    {
        public JobPeriodsForRestartingeInputPanel()
        {
            InitializeComponent();
        }
    }
}
