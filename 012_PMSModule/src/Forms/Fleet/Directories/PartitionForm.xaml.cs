/*
 * A window that hosts a partitions panel. When shown outside the designer, it asks the panel to
 * load and closes itself if loading fails.
 */
using PMSModule.Forms.Fleet.VesselCatalogue;
using System.ComponentModel;
using System.Windows;

namespace PMSModule.Forms.Fleet.Directories
{
    /// <summary>
    /// Логика взаимодействия для PartitionForm.xaml
    /// </summary>
    public partial class PartitionForm : Window
    {
        public PartitionForm()
        {
            InitializeComponent();
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The designer skips loading, so no data access runs in design mode.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            Load();
        }

        private void Load()
        {
            // The panel reports failure by returning false, and the window then closes right away.
            if (!PartitionsPanel.Load(null))
                Close();
        }
    }
}
