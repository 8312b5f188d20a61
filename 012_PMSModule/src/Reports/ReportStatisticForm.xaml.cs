/*
 * Job statistics report window: it gives its viewer to the base report form and builds the report
 * data from its period panel.
 */
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance;
using Shared.UI.Vessel;
using System.Windows;
using System.Windows.Controls;
using UI;

namespace PMSModule.Reports
{
    //форма для отчета статистики работ
    public partial class ReportStatisticForm : ReportsHelper.ReportForm
    {
        protected override ReportsHelper.TReportViewer ReportViewer { get { return reportViewer; } }

        public ReportStatisticForm()
        {
            InitializeComponent();

            // This has to come after InitializeComponent, because periodPanel exists only once the
            // XAML is loaded.
            ReportData = new ReportStatistic_Data(periodPanel.Period);
        }
    }
}
