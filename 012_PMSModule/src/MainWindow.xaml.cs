/*
 * A window whose Window_Loaded handler closes it straight away, so the window does not stay open
 * after that handler runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule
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
