/*
 * Hosts the job-information report. After InitializeComponent creates the XAML parts, the
 * constructor builds a ReportJobInfo_Data for the given job. ReportViewer hands the base
 * ReportForm the reportViewer declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

using DBServices;
using ReportsHelper;
using ReportsHelper.ReportsFormType;

using Shared;
using DBServices.UsualEntity;
using DBServices.PMS;
using EQUIPAGEModule.ViewModels.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using UI;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using PMSModule.UIEntities;
using PMSModule.UI.CompanySettings;

namespace PMSModule.Reports
{
    /// <summary>
    /// Логика взаимодействия для ReportJobInfoForm.xaml
    /// </summary>
    public partial class ReportJobInfoForm : ReportForm
    {
        protected override TReportViewer ReportViewer
        {
            get { return reportViewer; }
        }

        public ReportJobInfoForm(UI_Job job)
        {
            InitializeComponent();
            ReportData = new ReportJobInfo_Data(job);
        }
    }
}
