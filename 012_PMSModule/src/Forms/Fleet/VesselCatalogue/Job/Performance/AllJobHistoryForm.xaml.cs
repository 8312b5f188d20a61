/*
 * Code-behind for a WPF window with no logic of its own; the constructor only builds the controls
 * its markup declares.
 */
#region

using System.Windows;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    ///     Interaction logic for AllJobHistoryForm.xaml
    /// </summary>
    public partial class AllJobHistoryForm : Window
    {
        public AllJobHistoryForm()
        {
            InitializeComponent();
        }
    }
}
