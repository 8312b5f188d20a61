/*
 * A window that hosts JobTypesPanel, loads it once shown, and closes if loading fails.
 */
using BaseLib;
using Resources;
using Resources.Services;
using System.Windows;

namespace PMSModule.Forms.Fleet.Directories
{
    /// <summary>
    /// Interaction logic for JobTypesForm.xaml
    /// </summary>
    public partial class JobTypesForm : Window
    {
        public JobTypesForm()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Skipped in the designer, so design view does not trigger data loading.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                Load();
            }
        }
        private void Load()
        {
            if (!JobTypesPanel.Load(null)) Close();
        }
    }
}
