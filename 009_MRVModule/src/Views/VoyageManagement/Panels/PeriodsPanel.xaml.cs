namespace MRVModule.Views.VoyageManagement.Panels
{
    public partial class PeriodsPanel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Loads the XAML markup for the periods panel.
        /// </summary>
        public PeriodsPanel()
        {
            InitializeComponent();
        }
    }
}
