namespace MRVModule.Views.VoyageManagement.Periods
{
    public partial class PeriodModifyByCompanyView : System.Windows.Window
    {
        #region Constructors

        /// <summary>
        /// Loads the XAML; DataContext is assigned by ViewCreator afterwards.
        /// </summary>
        public PeriodModifyByCompanyView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
