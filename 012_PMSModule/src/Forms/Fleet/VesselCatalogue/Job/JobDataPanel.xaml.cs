/*
 * Code-behind for the job data user control; the constructor only loads the XAML layout and adds
 * no logic.
 */
using PMSModule.UI.Directories;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job {
    /// <summary>
    /// Логика взаимодействия для JobDataPanel.xaml
    /// </summary>
    public partial class JobDataPanel : UserControl{
        public JobDataPanel() {
            InitializeComponent();
        }
    }
}
