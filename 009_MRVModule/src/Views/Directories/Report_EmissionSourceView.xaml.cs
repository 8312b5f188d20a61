namespace MRVModule.Views.Directories
{
    public partial class Report_EmissionSourceView : System.Windows.Window
    {
        public Report_EmissionSourceView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// txtEmissionSource is declared in the XAML, so call this after construction.
        /// </summary>
        public void SetFocusAtFirstField()
        {
            txtEmissionSource.Focus();
        }
    }
}
