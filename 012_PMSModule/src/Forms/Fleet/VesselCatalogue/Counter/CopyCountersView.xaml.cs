namespace PMSModule.Forms.Fleet.VesselCatalogue.Counter
{
    /// <summary>
    /// Interaction logic for CopyCountersView.xaml
    /// </summary>
    public partial class CopyCountersView
    {
        /// <summary>
        /// Only builds the window from its markup; no counters are copied here.
        /// </summary>
        public CopyCountersView()
        {
            InitializeComponent();
        }
    }
}
