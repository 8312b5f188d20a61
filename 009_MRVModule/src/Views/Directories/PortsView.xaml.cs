namespace MRVModule.Views.Directories
{
    public partial class PortsView : System.Windows.Window
    {
        #region Constructors

        /// <summary>
        /// Loads the XAML; DataContext is assigned by ViewCreator afterwards.
        /// </summary>
        public PortsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
