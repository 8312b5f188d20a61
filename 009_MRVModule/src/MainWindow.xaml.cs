namespace MRVModule
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// InitializeComponent loads the XAML and must run before named elements are used.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
