/*
 * Code-behind for a job history record detail view; its constructor only builds the XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows;
using PMSModule.Forms.Store;
using PMSModule.UIEntities;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Interaction logic for DetailedInfoAboutJobHistoryRecord.xaml
    /// </summary>
    public partial class DetailedInfoAboutJobHistoryRecord
    {
        public DetailedInfoAboutJobHistoryRecord()
        {
            InitializeComponent();
        }
    }
}
