namespace MRVModule.Views.VoyageManagement
{
    public partial class VoyageManagementForm : System.Windows.Window
    {
        #region Constructors

        /// <summary>
        /// Loads the XAML; DataContext is assigned by ViewCreator afterwards.
        /// </summary>
        public VoyageManagementForm()
        {
            InitializeComponent();
        }

        #endregion
    }
}
