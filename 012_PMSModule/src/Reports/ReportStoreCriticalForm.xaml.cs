/*
 * Critical store report window: it gives its viewer to the base report form and creates report
 * data for the store chosen by isShipStore.
 */
using PMSModule.UIEntities;
using ReportsHelper;
using System.Windows;
using System.Windows.Controls;
using UIMessager.Services.Message;

namespace PMSModule.Reports
{
    /// <summary>
    /// Логика взаимодействия для ReportStoreCriticalForm.xaml
    /// </summary>
    public partial class ReportStoreCriticalForm : ReportsHelper.ReportForm
    {
        protected override TReportViewer ReportViewer { get { return reportViewer; } }

        public ReportStoreCriticalForm(bool isShipStore)
        {
            InitializeComponent();
            // This comes after InitializeComponent. The data object loads its report inside its
            // own constructor.
            ReportData = new ReportStoreCritical_Data(isShipStore);
        }
    }
}
