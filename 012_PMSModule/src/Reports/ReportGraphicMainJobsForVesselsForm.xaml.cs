/*
 * Window for the vessels' main-jobs graphic report. It loads its XAML layout and exposes the
 * reportViewer control to the base ReportForm.
 */
using DBServices.UsualEntity;
using PMSModule.UIEntities;
using ReportsHelper;
using Shared;
using System.Windows;

namespace PMSModule.Reports
{
    /// <summary>
    /// Логика взаимодействия для ReportGraphicMainJobsForVesselsForm.xaml
    /// </summary>
    public partial class ReportGraphicMainJobsForVesselsForm : ReportForm
    {


        /// <summary>
        /// The base ReportForm renders through this control, which is declared in the XAML.
        /// </summary>
        protected override TReportViewer ReportViewer => reportViewer;


        #region INITIALIZE

        /****************************************************************************
         * 
         * 
         ****************************************************************************/
        public ReportGraphicMainJobsForVesselsForm()
        {
            InitializeComponent();
        }


        #endregion










    }
}
