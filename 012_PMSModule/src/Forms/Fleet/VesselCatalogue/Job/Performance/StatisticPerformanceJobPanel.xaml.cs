/*
 * Code-behind for a WPF user control with no logic; its constructor only builds the controls its
 * markup declares.
 */
#region

using System.Windows.Controls;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    ///     Interaction logic for StatisticPerformanceJobPanel.xaml
    /// </summary>
    public partial class StatisticPerformanceJobPanel : UserControl
    {
        public StatisticPerformanceJobPanel()
        {
            InitializeComponent();
        }
    }
}
