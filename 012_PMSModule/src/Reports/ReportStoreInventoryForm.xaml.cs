/*
 * Hosts the store inventory report: after the XAML parts are built, it hands its report viewer to
 * the base form and creates the report data from the period panel's period.
 */
using BaseLib;
using DBServices;
using ReportsHelper;
using Resources.Properties;
using System.Windows;
using static PMSModule.Reports.ReportStoreInventory_Data;

namespace PMSModule.Reports
{
    public partial class ReportStoreInventoryForm: ReportForm
    {
        protected override TReportViewer ReportViewer => reportViewer;

        public ReportStoreInventoryForm(bool isShipStore)
        {
            InitializeComponent();

            ReportData = new ReportStoreInventory_Data(isShipStore, periodPanel.Period);
        }
    }
}
