/*
 * Drives the planned-jobs tab: it owns a filter view model, the missed-jobs panel, the calendar,
 * the single-day panel and the overlay panel, and gives them all the responsible filter supplied
 * by the parent. A change of the current period switches between the single-day panel and the
 * calendar and reloads that one. The missed-jobs panel opens the overlay for a lone day, and the
 * calendar opens it for a day inside the current period. ReloadAllData refreshes the main panel,
 * the missed-jobs list and, while it is open, the overlay.
 */
using BaseLib.AdditionalTypes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class JobsPlanningTabViewModel : NotificationObject
    {
        public DelegateCommand ShowReportCommand { get; set; }
        public DelegateCommand CloseOverlayPanelCommand { get; set; }

        private bool _IsLoadOnlyActualPlan;
        /// <summary>
        /// Changing this flag reloads only the day panel or the calendar; the missed-jobs list and
        /// an open overlay keep their data until the next ReloadAllData.
        /// </summary>
        public bool IsLoadOnlyActualPlan { get { return _IsLoadOnlyActualPlan; } set { _IsLoadOnlyActualPlan = value; RaisePropertyChanged(() => IsLoadOnlyActualPlan); ReloadCalendarOrDayPanel(); } }

        private bool _IsOneDaySelected;
        public bool IsOneDaySelected { get { return _IsOneDaySelected; } set { _IsOneDaySelected = value; RaisePropertyChanged(() => IsOneDaySelected); } }

        private bool _IsShowOverlayPanel;
        public bool IsShowOverlayPanel { get { return _IsShowOverlayPanel; } set { _IsShowOverlayPanel = value; RaisePropertyChanged(() => IsShowOverlayPanel); } }

        private Period _CurrentPeriod;
        public Period CurrentPeriod { get { return _CurrentPeriod; } set { _CurrentPeriod = value; RaisePropertyChanged(() => CurrentPeriod); } }

        public MissedJobsPanelViewModel MissedJobsPanelVM { get; set; }
        public CalendarViewModel CalendarVM { get; set; }
        public DayPanelViewModel DayPanelVM { get; set; }
        public SelectedDayInPeriodPanelViewModel SelectedDayInPeriodPanelVM { get; set; }
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        public JobFilterAndSearchConditionViewModel ResponsibleFilterConditionVM { get; set; }




        public JobsPlanningTabViewModel(JobFilterAndSearchConditionViewModel responsibleFilterConditionVM)
        {
            ResponsibleFilterConditionVM = responsibleFilterConditionVM;
            InitializeVM();
        }

        private void InitializeVM()
        {
            // ReloadAllData is passed as two of the filter's callbacks, so changes reported
            // through them refresh the whole tab. The responsible, name, object and status
            // controls are hidden because the responsible choice comes from the parent's shared
            // filter.
            JobFilterAndSearchConditionVM = new JobFilterAndSearchConditionViewModel(null, ReloadAllData, ReloadAllData, null, null);
            JobFilterAndSearchConditionVM.ShowResponsibleFilter = false;
            JobFilterAndSearchConditionVM.ShowJobNameSearch = false;
            JobFilterAndSearchConditionVM.ShowObjectSearch = false;
            JobFilterAndSearchConditionVM.ShowStatusFilter = false;

            MissedJobsPanelVM = new MissedJobsPanelViewModel(JobFilterAndSearchConditionVM, ResponsibleFilterConditionVM, ShowOverlayPanelForOneDay);
            CalendarVM = new CalendarViewModel(JobFilterAndSearchConditionVM, ResponsibleFilterConditionVM, ShowOverlayPanelForPeriod);
            DayPanelVM = new DayPanelViewModel(JobFilterAndSearchConditionVM, ResponsibleFilterConditionVM, ReloadAllData);
            SelectedDayInPeriodPanelVM = new SelectedDayInPeriodPanelViewModel(JobFilterAndSearchConditionVM, ResponsibleFilterConditionVM, ReloadAllData);
            ShowReportCommand = new DelegateCommand(OnShowReport);
            CloseOverlayPanelCommand = new DelegateCommand(OnCloseOverlayPanel);
            JobFilterAndSearchConditionVM.LoadFilters();
            CurrentPeriod = new Period();
            // The handler is attached once the period object exists. The field is then set
            // directly, so the tab starts in single-day mode without raising a change
            // notification.
            CurrentPeriod.PeriodChanged += OnPeriodChanged;
            _IsOneDaySelected = true;
        }

        public void ReloadAllData()
        {
            ReloadCalendarOrDayPanel();
            MissedJobsPanelVM.Reload();
            if (IsShowOverlayPanel)
                SelectedDayInPeriodPanelVM.Reload();
        }

        private void ReloadCalendarOrDayPanel()
        {
            // Single-day mode reads DateFrom alone, so DateFrom must have a value here or Value
            // throws.
            if (IsOneDaySelected)
            {
                DayPanelVM.Reload(CurrentPeriod.DateFrom.Value, IsLoadOnlyActualPlan);
            }
            else
            {
                CalendarVM.Reload(CurrentPeriod, IsLoadOnlyActualPlan);
            }
        }

        public void CancelWorking()
        {
            // Stops background loading in all four child panels; the overlay passes the call on to
            // its own day panel.
            MissedJobsPanelVM.CancelWorking();
            CalendarVM.CancelWorking();
            DayPanelVM.CancelWorking();
            SelectedDayInPeriodPanelVM.CancelWorking();
        }

        private void OnShowReport()
        {
            // Opens the report modally for the current period, so both DateFrom and DateTo must
            // have values.
            Window jobPlanWindow = new Reports.Forms.ReportJobPlanForm(CurrentPeriod.DateFrom.Value, CurrentPeriod.DateTo.Value, IsLoadOnlyActualPlan, JobFilterAndSearchConditionVM, ResponsibleFilterConditionVM.Responsible);
            jobPlanWindow.ShowDialog();
        }

        private void OnCloseOverlayPanel()
        {
            IsShowOverlayPanel = false;
        }

        public void OnPeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            // Equal start and end, such as a range from day 5 to day 5, or both null, mean one
            // day. The mode is set before the reload so the right panel is chosen.
            IsOneDaySelected = startDate == endDate;
            ReloadCalendarOrDayPanel();
        }

        private void ShowOverlayPanel(DateTime day, bool dayInPeriod)
        {
            // Passing the current period lets the overlay step through every day of it; null makes
            // it show only the given day.
            SelectedDayInPeriodPanelVM.LoadPlanOnDay(dayInPeriod ? CurrentPeriod : null, day, IsLoadOnlyActualPlan);
            IsShowOverlayPanel = true;
        }

        private void ShowOverlayPanelForOneDay(DateTime day)
        {
            ShowOverlayPanel(day, false);
        }

        private void ShowOverlayPanelForPeriod(DateTime day)
        {
            ShowOverlayPanel(day, true);
        }
    }
}
