/*
 * Code-behind of the spare requisition print window: it builds the XAML layout, hands the base
 * ReportForm its viewer, and supplies a ReportRequisitionPrint_Data object as the report data,
 * passing on the supplier flag.
 */
using System.Windows;
using System.Windows.Controls;
using PMSModule.UI.Requisition;
using ReportsHelper;

namespace PMSModule.Reports.Requisitions
{
    /// <summary>
    /// Interaction logic for ReportRequisitionSparePrintForm.xaml
    /// </summary>
    public partial class ReportRequisitionSparePrintForm : ReportForm
    {
        protected override TReportViewer ReportViewer
        {
            get { return reportViewer; }
        }

        public ReportRequisitionSparePrintForm(UI_Requisition requisition, bool isForSupplier = false)
        {
            this.InitializeComponent();

            this.ReportData = new ReportRequisitionPrint_Data(requisition, isForSupplier);
        }
    }
}
