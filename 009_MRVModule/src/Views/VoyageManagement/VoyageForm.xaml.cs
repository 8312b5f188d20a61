namespace MRVModule.Views.VoyageManagement
{
    public partial class VoyageForm : System.Windows.Window
    {
        #region Constructors

        /// <summary>
        /// Loads the XAML; DataContext is assigned by ViewCreator afterwards.
        /// </summary>
        public VoyageForm()
        {
            InitializeComponent();
        }

        #endregion
    }
}
