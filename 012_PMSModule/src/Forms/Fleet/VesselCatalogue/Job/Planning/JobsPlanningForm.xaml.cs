/*
 * A planning window that keeps a calendar or single-day view, a missed-jobs list, a job list and a
 * day overlay in step with a job filter and a period filter. The constructor routes each child
 * panel's change event to a reload of the panels that depend on it. On load, the saved
 * only-actual-plan setting is applied and the filters are loaded. If the user is a person, the
 * filter is preset to that responsible, and then the calendar or day view is filled. If the
 * filters fail to load, the window closes. Each change to the only-actual-plan flag is written
 * back to user settings, which are saved when the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using MVVMHelper;
using BaseLib.AdditionalTypes;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class JobsPlanningForm : Window
    {

        #region Properties

        public static DependencyProperty IsLoadOnlyActualPlanProperty;
        public bool IsLoadOnlyActualPlan
        {
            get { return (bool)GetValue(IsLoadOnlyActualPlanProperty); }
            private set { SetValue(IsLoadOnlyActualPlanProperty, value); }
        }
        #endregion Properties


        #region Constructors

        public JobsPlanningForm()
        {
            InitializeComponent();


            // Day clicks in the calendar and in the missed-jobs list both open the same overlay
            // through ShowOverlayPanel.
            calendarP.ShowDayClick += new CalendarPanel.ShowDayHandler(ShowOverlayPanel);

            // Edits in the day view reload only the missed-jobs and job-list panels, not the
            // calendar or the day view itself.
            dayP.PlanItemChanged += new DayPanel.OnPlanItemChangedHandler(ReloadMissedAndQuickPlanningPanels);

            jobListPanel.JobPlanChanged += new JobListPanel.OnJobPlanChangedHandler(jobListPanel_JobChanged);
            missedJobsPanel.ShowDayForMissedJobClick += new MissedJobsPanel.ShowDayForMissedJobHandler(ShowOverlayPanel);

            periodFilter.PeriodChanged += new PlanningPeriodFilterPanel.PeriodChangedHandler(periodFilter_PeriodChanged);
        }


        static JobsPlanningForm()
        {
            // The change callback writes every new value to user settings, including the value
            // that Window_Loaded reads from those same settings.
            FrameworkPropertyMetadata meta_IsLoadOnlyActualPlan = new FrameworkPropertyMetadata(false, IsLoadOnlyActualPlanProperty_OnChanged);
            IsLoadOnlyActualPlanProperty = DependencyProperty.Register("IsLoadOnlyActualPlan", typeof(bool), typeof(JobsPlanningForm), meta_IsLoadOnlyActualPlan);
        }
        #endregion Constructors


        #region Events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Setting the property here fires the change callback, which writes the same value
            // straight back to settings.
            this.IsLoadOnlyActualPlan = ModuleSettings.UserSettings.JobsPlanningForm_ShowOnlyActualPlan;
            if (!this.Load())
                this.Close();
        }
        private void jobListPanel_JobChanged()
        {
            this.ReloadCalendarOrDayPanel();
            missedJobsPanel.Load();
        }

        /// <summary>
        /// The filter the panels read is brought up to the new choice before they are read again.
        /// </summary>
        private void jobFiltersPanel_FilterChanged()
        {
            this.jobFiltersPanel.UpdateFilterCondition();
            this.ReloadAllDataForm();
        }
        #endregion Events


        private bool Load()
        {
            if (this.jobFiltersPanel.LoadPanel())
            {
                // The current user is cast to the shared UI user type. When its PMS access marks
                // it as a person, the responsible filter is set to that person before the first
                // view load. IdPerson is read with Value, so it must be set for such users.
                if ((BaseLib.AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.IsPerson)
                    this.jobFiltersPanel.SelectByResponsible((BaseLib.AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.IdPerson.Value);

                this.ReloadCalendarOrDayPanel();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The missed-jobs and job-list panels reload only after the calendar or day view reloads
        /// successfully, and the result reports only that first reload.
        /// </summary>
        private bool ReloadAllDataForm()
        {
            bool isReloaded_calendar_dayPanel = this.ReloadCalendarOrDayPanel();

            if (isReloaded_calendar_dayPanel)
                this.ReloadMissedAndQuickPlanningPanels();

            return isReloaded_calendar_dayPanel;
        }

        private bool ReloadMissedAndQuickPlanningPanels()
        {
            // The && short-circuits, so if the missed-jobs panel fails, the job list is not
            // reloaded and false is returned.
            return this.missedJobsPanel.Load() && this.jobListPanel.LoadJobs();
        }

        private bool ReloadCalendarOrDayPanel()
        {
            return this.reloadCalendarOrDayPanelByPeriod(this.periodFilter.periodPanel.Period);
        }

        /// <summary>
        /// A period with PeriodIsOneDay true loads the day panel from DateFrom; any longer period
        /// loads the calendar panel. DateFrom is read with Value, so a one-day period must have it
        /// set.
        /// </summary>
        private bool reloadCalendarOrDayPanelByPeriod(Period period)
        {
            if (!period.PeriodIsOneDay)
                return this.calendarP.LoadByPeriod(period);
            else
                return this.dayP.LoadByPeriod(period.DateFrom.Value);
        }

        /// <summary>
        /// A period change reloads only the calendar or day view and leaves the missed-jobs and job
        /// lists as they are.
        /// </summary>
        private void periodFilter_PeriodChanged(Period period)
        {
            this.reloadCalendarOrDayPanelByPeriod(period);
        }

        private static void IsLoadOnlyActualPlanProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ModuleSettings.UserSettings.JobsPlanningForm_ShowOnlyActualPlan = ((JobsPlanningForm)obj).IsLoadOnlyActualPlan;
        }


        private void ShowOverlayPanel(DateTime day, bool dayInPeriod)
        {
            // The overlay gets the current period when the clicked day lies inside it, and null
            // otherwise, along with the filter selections and the only-actual-plan flag. It
            // becomes visible only if that plan loads.
            if (this.selDayInPeriodPanel.LoadPlanOnDay(dayInPeriod ? this.periodFilter.periodPanel.Period : null, day, this.IsLoadOnlyActualPlan, this.jobFiltersPanel.SelectJobType, this.jobFiltersPanel.SelectResponsible, this.jobFiltersPanel.SelectPartition))
                this.overlayPanel.Visibility = System.Windows.Visibility.Visible;
        }

        private void BtnCloseOverlayPanel_Click(object sender, RoutedEventArgs e)
        {
            this.overlayPanel.Visibility = System.Windows.Visibility.Collapsed;

            // The full reload runs only if plans were edited in the overlay. Clearing the flag
            // afterwards stops a later close from reloading again when nothing new was edited.
            if (this.selDayInPeriodPanel.PlansChanged)
                this.ReloadAllDataForm();

            this.selDayInPeriodPanel.PlansChanged = false;
        }


        #region Reports/Screens buttons

        private void BtnAllJobs_Click(object sender, RoutedEventArgs e)
        {
            // The window hides and the all-jobs form opens with a callback that reloads every
            // panel here. The window is then shown again as a dialog.
            this.Hide();
            ViewCreator.AllJobListForm_Show(() => this.ReloadAllDataForm());
            this.ShowDialog();
        }

        private void BtnShowReport_Click(object sender, RoutedEventArgs e)
        {
            // Both branches build the same report from the period bounds and the filter
            // selections. For a one-day period the only-actual-plan flag comes from the day panel;
            // otherwise it comes from the calendar panel.
            if (this.periodFilter.periodPanel.Period.PeriodIsOneDay)
            {
                new PMSModule.Reports.Forms.ReportJobPlanForm(
                    this.periodFilter.periodPanel.Period.DateFrom.Value,
                    this.periodFilter.periodPanel.Period.DateTo.Value,
                    this.dayP.IsLoadOnlyActualPlan,
                    this.jobFiltersPanel.SelectResponsible,
                    this.jobFiltersPanel.SelectJobType,
                    this.jobFiltersPanel.SelectPartition)
                    .ShowDialog();
            }
            else
            {
                new PMSModule.Reports.Forms.ReportJobPlanForm(
                    this.periodFilter.periodPanel.Period.DateFrom.Value,
                    this.periodFilter.periodPanel.Period.DateTo.Value,
                    this.calendarP.IsLoadOnlyActualPlan,
                    this.jobFiltersPanel.SelectResponsible,
                    this.jobFiltersPanel.SelectJobType,
                    this.jobFiltersPanel.SelectPartition)
                    .ShowDialog();
            }
        }

        private void BtnAllJobsHistory_Click(object sender, RoutedEventArgs e)
        {
            ViewCreator.AllJobHistoryForm_Show();
        }
        #endregion Reports/Screens buttons


        private void planForm_Closed(object sender, EventArgs e)
        {
            // Saves the user settings, including the only-actual-plan value that the property
            // callback wrote.
            ModuleSettings.UserSettings.CommonAppSettingsSave();
        }
    }
}
