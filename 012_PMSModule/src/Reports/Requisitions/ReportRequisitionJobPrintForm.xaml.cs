/*
 * Print window for a requisition report. After InitializeComponent it hands the requisition and
 * the isForSupplier flag, false unless given, to a ReportRequisitionPrint_Data. It exposes the
 * XAML's reportViewer as the ReportViewer that the base ReportForm uses.
 */
#region Using Directives

using BaseLib;
using DBServices.PMS;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using ReportsHelper;
using System.Windows;

#endregion Using Directives

namespace PMSModule.Reports.Requisitions
{
    /// <summary>
    /// Interaction logic for ReportRequisitionJobPrintForm.xaml
    /// </summary>
    public partial class ReportRequisitionJobPrintForm : ReportForm
    {
        #region Fields

        #endregion Fields

        #region Properties

        protected override TReportViewer ReportViewer
        {
            get
            {
                return reportViewer;
            }
        }

        #endregion Properties

        #region Constructor

        public ReportRequisitionJobPrintForm(UI_Requisition requisition, bool isForSupplier = false)
        {
            InitializeComponent();

            // The supplier flag is passed through unchanged; the data class decides what it
            // changes in the printout.
            ReportData = new ReportRequisitionPrint_Data(requisition, isForSupplier);
        }

        #endregion Constructor

        #region Event handlers

        #endregion Event handlers
    }
}
