namespace PMSModule.Forms.Fleet.VesselCatalogue.Counter
{
    /// <summary>
    /// Interaction logic for MissedCountersForm.xaml
    /// </summary>
    public partial class MissedCountersForm
    {
        /// <summary>
        /// Only builds the window from markup, including its toolbar and context menu.
        /// </summary>
        public MissedCountersForm()
        {
            InitializeComponent();
        }
    }
}
