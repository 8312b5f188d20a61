namespace MRVModule.Views.Directories
{
    public partial class FuelTypesForm : System.Windows.Window
    {
        #region Constructors

        /// <summary>
        /// Loads the XAML; DataContext is assigned by ViewCreator afterwards.
        /// </summary>
        public FuelTypesForm()
        {
            InitializeComponent();
        }

        #endregion
    }
}
