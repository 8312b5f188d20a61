/*
 * Code-behind for a report window; the ReportViewer override gives the ReportForm base the
 * reportViewer control declared in its XAML.
 */
using HSEQModule.UI.Directories;
using ReportsHelper;
using System.Windows;

namespace HSEQModule.Reports
{
    public partial class ReportInspectionStatusView : ReportForm
    {
        protected override TReportViewer ReportViewer { get { return reportViewer; } } 

        public ReportInspectionStatusView()
        {
            InitializeComponent();
        }

    }
}
