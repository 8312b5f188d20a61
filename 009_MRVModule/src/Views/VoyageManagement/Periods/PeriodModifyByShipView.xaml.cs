namespace MRVModule.Views.VoyageManagement.Periods
{
    public partial class PeriodModifyByShipView : System.Windows.Window
    {
        #region Constructors
        
        /// <summary>
        /// Loads the XAML; DataContext is assigned by ViewCreator afterwards.
        /// </summary>
        public PeriodModifyByShipView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
