/*
 * Shows the counter report: once its XAML is loaded, the window gives the base ReportForm a
 * ReportCounter_Data tied to the period panel's period, and exposes its reportViewer control for
 * display.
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
    /// Логика взаимодействия для ReportCounterForm.xaml
    /// </summary>
    public partial class ReportCounterForm : ReportForm
    {


        protected override TReportViewer ReportViewer => reportViewer;




        /****************************************************************************
         * 
         * 
         ****************************************************************************/
        public ReportCounterForm()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because periodPanel only exists once the XAML
            // has been loaded.
            ReportData = new ReportCounter_Data(periodPanel.Period);
        }




    }
}
