/*
 * A WPF window for the document-list report; its type and check-date arguments are passed straight
 * to the data object.
 */
using BaseLib;
using DMSModule.ViewModels.Services.DMS;
using ReportsHelper;
using System;
using System.Windows.Controls;

namespace DMSModule.Reports
{
    public partial class ReportDocListForm : ReportForm
    {
        #region *** Fields ***
        protected override TReportViewer ReportViewer
        {
            get { return this.reportViewer; }
        }
        #endregion //Fields

        #region *** Methods ***

        public ReportDocListForm(TypeDocumentation typeDocumentation, Func<DateTime?> getCheckDateFunc, Boolean useLastExportDate)
        {
            InitializeComponent();
            // The date function is passed along without being called; the data object calls it
            // during its own construction.
            base.ReportData = new ReportDocList_Data(typeDocumentation, getCheckDateFunc, useLastExportDate);
        }
        #endregion //Methods
    }
}
