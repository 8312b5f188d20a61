/*
 * A window with no logic of its own: the code-behind only calls InitializeComponent, so everything
 * it shows comes from its XAML.
 */
using PMSModule.Forms.Fleet.VesselCatalogue.Counter;
using System.Windows;

namespace PMSModule.Forms.Fleet.Statistics
{
    /// <summary>
    /// Interaction logic for MonitorView.xaml
    /// </summary>
    public partial class MonitorView : Window
    {
        public MonitorView()
        {
            InitializeComponent();
        }


    }
}
