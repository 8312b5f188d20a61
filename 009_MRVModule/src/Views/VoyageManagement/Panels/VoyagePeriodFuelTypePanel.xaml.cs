namespace MRVModule.Views.VoyageManagement.Panels
{
    public partial class VoyagePeriodFuelTypePanel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Loads the XAML markup for the fuel type panel.
        /// </summary>
        public VoyagePeriodFuelTypePanel()
        {
            InitializeComponent();
        }
    }
}
