/*
 * Hosts a counter list panel: outside the designer it loads the panel on window load, closes
 * itself if loading fails, and passes on the panel's flag for changed existing counters.
 */
using System.Windows;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Counter
{
    /// <summary>
    /// Interaction logic for CounterListForm.xaml
    /// </summary>
    public partial class CounterListForm : Window
    {
        public bool WasChangedExistedCounters { get { return counterListPanel.WasChangedExistedCounters; } }

        public CounterListForm()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                Load();
            }
        }

        private void Load()
        {
            if (!counterListPanel.Load()) this.Close();
        }
    }
}
