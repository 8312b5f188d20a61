namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Interaction logic for JobHistoryForm.xaml
    /// </summary>
    public partial class JobHistoryForm
    {
        /// <summary>
        /// Only builds the window from markup, including its change-info popup.
        /// </summary>
        public JobHistoryForm()
        {
            InitializeComponent();
        }
    }
}
