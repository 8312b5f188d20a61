/*
 * Code-behind for the About window; once the window has loaded, it gives the embedded contact
 * panel a new ContactInfoViewModel as its data context.
 */
using System.Windows;
using System.Windows.Controls;

using BaseLib;

using BaseApplicationClasses.ViewModels;

namespace BaseApplicationClasses.Views
{
    public partial class AboutForm : Window
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            contactInfoPanel.DataContext = new ContactInfoViewModel();
        }
    }
}
