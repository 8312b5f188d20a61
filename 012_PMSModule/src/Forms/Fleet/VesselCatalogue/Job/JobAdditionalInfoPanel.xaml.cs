/*
 * Code-behind for a user control that only loads its XAML layout and adds no behaviour of its own.
 */
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job {
    /// <summary>
    /// Логика взаимодействия для JobAdditionalInfoPanel.xaml
    /// </summary>
    public partial class JobAdditionalInfoPanel : UserControl {
        public JobAdditionalInfoPanel() {
            InitializeComponent();
        }
    }
}
