/*
 * Backs the overlay that shows one day's plan through its own DayPanelViewModel. With a null
 * period it shows a lone day. With a period it keeps a 1-based day index that the two commands
 * step forward and back, and every index change refreshes the commands and reloads the day panel.
 */
using BaseLib.AdditionalTypes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class SelectedDayInPeriodPanelViewModel : NotificationObject
    {
        private Period _PeriodOfPlan;
        public Period PeriodOfPlan
        {
            get { return _PeriodOfPlan; }
            private set
            {
                _PeriodOfPlan = value;
                RaisePropertyChanged(() => PeriodOfPlan);
                RaisePropertyChanged(() => CountDaysInPeriod);
                RaisePropertyChanged(() => IsOneDay);
            }
        }
        private int _NumCurrentDay;
        public int NumCurrentDay
        {
            get { return _NumCurrentDay; }
            set
            {
                _NumCurrentDay = value;
                RaisePropertyChanged(() => NumCurrentDay);
                RaisePropertyChanged(() => CurrentDay);
                CurrentDay_Changed();
            }
        }
        public int CountDaysInPeriod
        {
            get
            {
                // An inclusive day count: a period from day 1 to day 7 gives 6 + 1 = 7. A lone day
                // gives 0, which keeps both commands disabled.
                return IsOneDay ?
                    0 :
                    (PeriodOfPlan.DateTo.Value - PeriodOfPlan.DateFrom.Value).Days + 1;
            }
        }
        public DelegateCommand NextCommand { get; private set; }
        public DelegateCommand LastCommand { get; private set; }
        public bool IsOneDay { get { return PeriodOfPlan == null; } }
        /// <summary>
        /// Index 3 in a period starting on day 10 gives day 10 plus 2, which is day 12.
        /// </summary>
        public DateTime CurrentDay { get { return IsOneDay ? _day : PeriodOfPlan.DateFrom.Value.AddDays(NumCurrentDay - 1); } }
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        public JobFilterAndSearchConditionViewModel ResponsibleFilterConditionVM { get; set; }
        public DayPanelViewModel DayPanelVM { get; set; }

        DateTime _day;
        bool _IsLoadOnlyActualPlan;

        System.Action _OnReloadAllData;

        public SelectedDayInPeriodPanelViewModel(JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM, JobFilterAndSearchConditionViewModel responsibleFilterConditionVM, Action onReloadAllData)
        {
            _OnReloadAllData = onReloadAllData;
            ResponsibleFilterConditionVM = responsibleFilterConditionVM;
            JobFilterAndSearchConditionVM = jobFilterAndSearchConditionVM;
            InitializeVM();
        }

        private void InitializeVM()
        {
            // Forward is allowed while the index is below the day count, back only while it is
            // above 1.
            NextCommand = new DelegateCommand(OnNext, () => NumCurrentDay < CountDaysInPeriod);
            LastCommand = new DelegateCommand(OnLast, () => NumCurrentDay > 1);
            DayPanelVM = new DayPanelViewModel(JobFilterAndSearchConditionVM, ResponsibleFilterConditionVM, _OnReloadAllData);
        }

        public void LoadPlanOnDay(Period period, DateTime day, bool isLoadOnlyActualPlan)
        {
            // The flag is stored first because setting the index inside SetPeriodAndCurrentDay
            // already reloads the day panel with this flag.
            _IsLoadOnlyActualPlan = isLoadOnlyActualPlan;
            SetPeriodAndCurrentDay(period, day);
            DayPanelVM.Reload(CurrentDay, isLoadOnlyActualPlan);
        }

        private void SetPeriodAndCurrentDay(Period period, DateTime day)
        {
            _day = day;
            // _day and the period are set before the index, because the index setter reads
            // CurrentDay from both. A click on day 12 of a period from day 10 gives index (12 -
            // 10) + 1 = 3.
            PeriodOfPlan = period;
            NumCurrentDay = IsOneDay ? 0 : (day - period.DateFrom.Value).Days + 1;
        }

        public void Reload()
        {
            // Re-reads the day now shown, using the last flag given to LoadPlanOnDay.
            DayPanelVM.Reload(CurrentDay, _IsLoadOnlyActualPlan);
        }

        public void CancelWorking()
        {
            DayPanelVM.CancelWorking();
        }

        private void CurrentDay_Changed()
        {
            NextCommand.RaiseCanExecuteChanged();
            LastCommand.RaiseCanExecuteChanged();
            DayPanelVM.Reload(CurrentDay, _IsLoadOnlyActualPlan);
        }

        private void OnNext()
        {
            NumCurrentDay++;
        }

        private void OnLast()
        {
            NumCurrentDay--;
        }
    }
}
