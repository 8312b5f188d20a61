/*
 * Hosts the job plan report window. Each constructor ends in the public one, which builds a
 * ReportJobPlan_Data from the period panel's Period, the date range, the actual-plan flag, a job
 * filter view model and a responsible rank. When the window has loaded, the base handler runs
 * first and then the data object's Load starts filling the report. On closing, any loading still
 * in progress is stopped before the base closing logic runs. The older-window constructor turns
 * separate job type, person and partition entities into a filter view model and uses that view
 * model's Responsible as the report's responsible.
 */
#region Using Directives

using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using ReportsHelper;
using System;
using System.Windows;
using System.ComponentModel;
using Shared.Forms.Panels;
using ReportsHelper.ReportsFormType;
using EQUIPAGEModule.UI;
using UI;

#endregion Using Directives

namespace PMSModule.Reports.Forms
{
    /// <summary>
    /// Interaction logic for ReportJobPlanForm.xaml
    /// </summary>
    public partial class ReportJobPlanForm : ReportForm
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

        public ReportJobPlanForm(DateTime dateFrom, DateTime dateTo, bool loadOnlyActualPlan, JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM, UI_Item<UI_Rank> responsible)
        {
            InitializeComponent();

            // periodPanel comes from the XAML and exists only after InitializeComponent, so the
            // data object cannot be built before that call.
            ReportData = new ReportJobPlan_Data(periodPanel.Period, dateFrom, dateTo, loadOnlyActualPlan, 
               jobFilterAndSearchConditionVM, responsible);
        }

        /// <summary>
        /// For the older planning window: the choice of its job filter panel is the report's filter.
        /// </summary>
        public ReportJobPlanForm(DateTime dateFrom, DateTime dateTo, bool loadOnlyActualPlan, DBServices.EntityItem<DBServices.UsualEntity.Person> responsible,
            DBServices.EntityItem<DBServices.PMS.PMS_JobType> jobType, DBServices.EntityItem<DBServices.PMS.PMS_Partition> partition)
            : this(dateFrom, dateTo, loadOnlyActualPlan, new JobFilterAndSearchConditionViewModel().SetFilters(jobType, responsible, partition))
        {
        }

        /// <summary>
        /// Chaining through this constructor lets the filter view model be built once and still
        /// supply its own Responsible as the responsible argument.
        /// </summary>
        private ReportJobPlanForm(DateTime dateFrom, DateTime dateTo, bool loadOnlyActualPlan, JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM)
            : this(dateFrom, dateTo, loadOnlyActualPlan, jobFilterAndSearchConditionVM, jobFilterAndSearchConditionVM.Responsible)
        {
        }

        #endregion Constructor

        #region Event handlers

        protected override void report_Loaded(object sender, RoutedEventArgs e)
        {
            base.report_Loaded(sender, e);
            (ReportData as ReportJobPlan_Data).Load();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // ReportData is checked because the cast and StopLoadingData would throw on a form
            // whose data was never set.
            if (ReportData != null)
            {
                ((ReportJobPlan_Data)ReportData).LoadingReportDataVM.StopLoadingData();
            }

            base.OnClosing(e);
        }

        private void report_Closed(object sender, EventArgs e)
        {
            // Persists user settings, including the ShowExecutionMark and ShowRequiredSpare values
            // that ReportJobPlan_Data writes whenever they are toggled.
            ModuleSettings.UserSettings.CommonAppSettingsSave();
        }

        #endregion Event handlers
    }
}
