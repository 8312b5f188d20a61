/*
 * Code-behind for a report window; InitializeComponent builds the XAML content, and the override
 * hands the ReportForm base the reportViewer control declared there.
 */
using System.Windows;
using HSEQModule.UI.Directories;
using ReportsHelper;

namespace HSEQModule.Reports
{
    public partial class ReportInspectionPlanView : ReportForm
    {
        #region Props

        protected override TReportViewer ReportViewer { get { return reportViewer ; } }
        #endregion

        public ReportInspectionPlanView()
        {
            InitializeComponent();
        }
    }
}
