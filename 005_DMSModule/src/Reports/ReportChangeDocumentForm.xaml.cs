/*
 * A WPF window that shows the change-document report in its viewer and reloads it for the period
 * picked in its period panel.
 */
using BaseLib.Services;
using ReportsHelper;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace DMSModule.Reports
{
    public partial class ReportChangeDocumentForm : ReportForm
    {
        #region *** Fields ***
        protected override TReportViewer ReportViewer
        {
            get { return this.reportViewer; }
        }
        #endregion //Fields

        #region *** Methods ***

        public ReportChangeDocumentForm()
        {
            InitializeComponent();
            // The data object is given the panel's Period object itself, so it reads the dates the
            // panel holds at the time of each load.
            base.ReportData = new ReportChangeDocument_Data(this.periodPanel.Period);
        }

        #endregion //Methods
    }
}
