/*
 * Hosts the job-history report. The constructor builds a ReportJobHistory_Data for the given
 * object and the panel's period. ReportViewer hands the base ReportForm the viewer declared in
 * XAML. Closing the window stops any running load before the base closing logic runs.
 */
using System.ComponentModel;
using BaseLib.AdditionalTypes;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels.Services;
using PMSModule.UI.CompanySettings;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance;
using ReportsHelper;
using ReportsHelper.ReportsFormType;
using Shared;
using Shared.Forms.Panels;
using UI;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace PMSModule.Reports
{
    /// <summary>
    /// Логика взаимодействия для ReportJobHistoryForm.xaml
    /// </summary>
    public partial class ReportJobHistoryForm : ReportForm
    {
        protected override TReportViewer ReportViewer
        {
            get { return reportViewer; }
        }

        public ReportJobHistoryForm(PMS_Object obj)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because periodPanel is created there.
            ReportData = new ReportJobHistory_Data(obj, periodPanel.Period);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The cast relies on the constructor having stored a ReportJobHistory_Data. Stopping
            // the loader keeps the background load from running on after the window is gone.
            if (this.ReportData != null)
            {
                ((ReportJobHistory_Data)this.ReportData).LoadingReportDataVM.StopLoadingData();
            }

            base.OnClosing(e);
        }
    }
}
