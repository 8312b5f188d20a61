using System.Windows;

namespace DMSModule
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // This builds the window from its XAML, and nothing else runs at construction.
            InitializeComponent();
        }
    }
}
