/*
 * Window for the job performance data report. After loading its XAML, it gives the base ReportForm
 * a ReportJobPerformanceData_Data built for the object passed in, and exposes its reportViewer
 * control.
 */
using BaseLib.AdditionalTypes;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using ReportsHelper;
using Shared;
using Shared.Forms;
using Shared.Forms.Panels;
using Shared.User;
using System.Windows;

namespace PMSModule.Reports
{
    /// <summary>
    /// Логика взаимодействия для ReportJobPerformanceDataForm.xaml
    /// </summary>
    public partial class ReportJobPerformanceDataForm : ReportForm
    {


        protected override TReportViewer ReportViewer => reportViewer;



        /****************************************************************************
         * 
         * 
         ****************************************************************************/
        public ReportJobPerformanceDataForm(PMS_Object obj)
        {
            InitializeComponent();
            // The object is passed through unchanged, so the report's content is decided by the
            // caller's choice of obj.
            ReportData = new ReportJobPerformanceData_Data(obj);
        }




    }
}
