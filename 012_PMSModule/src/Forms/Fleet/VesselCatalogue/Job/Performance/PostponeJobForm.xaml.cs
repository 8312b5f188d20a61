namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Interaction logic for PostponeJobForm.xaml
    /// </summary>
    public partial class PostponeJobForm
    {
        /// <summary>
        /// Only builds the window from markup, including its change-info popup.
        /// </summary>
        public PostponeJobForm()
        {
            InitializeComponent();
        }
    }
}
