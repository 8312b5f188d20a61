/*
 * Hosts a CounterTypePanel in a window. When the window loads outside the designer, it asks the
 * panel to load its data, and it closes itself if that load reports failure.
 */
using DBServices.PMS;
using UIMessager;
using UIMessager.Services.UserMsgManager;
using BaseLib;
using BaseLib.Services;
using Shared;
using UIMessager.Services.Message;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PMSModule.Forms.Fleet.Directories
{
    /// <summary>
    /// Interaction logic for CounterTypesForm.xaml
    /// </summary>
    public partial class CounterTypesForm : Window
    {
        public CounterTypesForm()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The design-mode check keeps the XAML designer from calling the panel's Load.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                Load();
            }
        }

        private void Load()
        {
            // A false result from the panel leaves nothing usable to show, so the window closes
            // instead of staying open empty.
            if(!CounterTypePanel.Load())
                 Close();
        }
    }
}
