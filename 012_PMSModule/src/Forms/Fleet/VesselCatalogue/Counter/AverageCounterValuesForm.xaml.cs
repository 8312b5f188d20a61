namespace PMSModule.Forms.Fleet.VesselCatalogue.Counter
{
    /// <summary>
    /// Interaction logic for AverageCounterValuesForm.xaml
    /// </summary>
    public partial class AverageCounterValuesForm
    {
        /// <summary>
        /// Only builds the window from its markup; no counter values are loaded here.
        /// </summary>
        public AverageCounterValuesForm()
        {
            InitializeComponent();
        }
    }
}
