namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Interaction logic for RestartJobForm.xaml
    /// </summary>
    public partial class RestartJobForm
    {
        /// <summary>
        /// Only builds the window from its markup; no job is loaded here.
        /// </summary>
        public RestartJobForm()
        {
            InitializeComponent();
        }
    }
}
