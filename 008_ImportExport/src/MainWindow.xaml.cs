/*
 * Main window that closes itself from its Loaded handler, so it stays open only until loading
 * finishes.
 */
using System.Windows;
using System.Windows.Controls;

namespace ImportExport
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
