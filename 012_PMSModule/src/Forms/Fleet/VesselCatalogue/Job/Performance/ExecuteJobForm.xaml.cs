namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Interaction logic for ExecuteJobForm.xaml
    /// </summary>
    public partial class ExecuteJobForm
    {
        /// <summary>
        /// Only builds the window from markup, including its change-info popup.
        /// </summary>
        public ExecuteJobForm()
        {
            InitializeComponent();
        }
    }
}
