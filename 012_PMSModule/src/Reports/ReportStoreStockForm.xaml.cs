/*
 * Store stock report window: it gives its viewer to the base report form and builds report data
 * for the store chosen by isShipStore.
 */
using PMSModule.UIEntities;
using ReportsHelper;
using System.Windows;
using System.Windows.Controls;
using UIMessager.Services.Message;

namespace PMSModule.Reports
{
    /// <summary>
    /// Логика взаимодействия для ReportStoreStockForm.xaml
    /// </summary>
    public partial class ReportStoreStockForm : ReportsHelper.ReportForm
    {
        protected override TReportViewer ReportViewer { get { return reportViewer; } }

        public ReportStoreStockForm(bool isShipStore)
        {
            InitializeComponent();
            // This comes after InitializeComponent. ReportStoreStock_Data loads its report inside
            // its own constructor.
            ReportData = new ReportStoreStock_Data(isShipStore);
        }
    }
}
