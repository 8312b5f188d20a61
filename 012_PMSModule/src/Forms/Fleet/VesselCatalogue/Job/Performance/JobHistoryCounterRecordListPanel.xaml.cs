/*
 * Code-behind for a WPF user control with no logic of its own; the constructor only loads the
 * controls its markup declares.
 */
#region

using System.Windows.Controls;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    ///     Interaction logic for JobHistoryCounterRecordListPanel.xaml
    /// </summary>
    public partial class JobHistoryCounterRecordListPanel : UserControl
    {
        public JobHistoryCounterRecordListPanel()
        {
            InitializeComponent();
        }
    }
}
