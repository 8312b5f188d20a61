/*
 * Builds the planning figures for one interval of a job, either a calendar interval or a counter
 * interval, from the last executed or restarted counter record and the last postponed one. The
 * constructor stores the interval and both records, then runs three steps in a fixed order. First
 * it works out the next planned date or counter value and the amount remaining. Then it takes the
 * current date or counter reading. Last it works out how far the job has run since its last
 * execution. Each step writes through private setters that raise change notifications.
 */
using System;
using UIEntities = PMSModule.UIEntities;
using PMSModule.UI.Job;
using DBServices.Services;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class InformationForJobPlanningOnPeriodViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        #region Поля

        private UIEntities.UI_JobPeriod _Period;
        private UI_JobHistoryCounterRecord _JobHistoryCounterRecord_LastExecutedOrRestarted;
        private UI_JobHistoryCounterRecord _JobHistoryCounterRecord_Postponed;
        private DateTime? _DateValue_Plan;
        private decimal? _CounterValue_Plan;
        private decimal? _Value_Remain;
        private DateTime? _DateValue_Current;
        private decimal? _CounterValue_Current;
        private decimal? _CounterValue_SinceLastJob;

        #endregion

        #region Свойства

        public UIEntities.UI_JobPeriod Period
        {
            get { return _Period; }
            set
            {
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }

        public UI_JobHistoryCounterRecord JobHistoryCounterRecord_LastExecutedOrRestarted
        {
            get { return _JobHistoryCounterRecord_LastExecutedOrRestarted; }
            set
            {
                _JobHistoryCounterRecord_LastExecutedOrRestarted = value;
                RaisePropertyChanged(() => JobHistoryCounterRecord_LastExecutedOrRestarted);
            }
        }

        public UI_JobHistoryCounterRecord JobHistoryCounterRecord_Postponed
        {
            get { return _JobHistoryCounterRecord_Postponed; }
            set
            {
                _JobHistoryCounterRecord_Postponed = value;
                RaisePropertyChanged(() => JobHistoryCounterRecord_Postponed);
            }
        }

        public DateTime? DateValue_Plan
        {
            get { return _DateValue_Plan; }
            private set
            {
                _DateValue_Plan = value;
                RaisePropertyChanged(() => DateValue_Plan);
            }
        }

        public decimal? CounterValue_Plan
        {
            get { return _CounterValue_Plan; }
            private set
            {
                _CounterValue_Plan = value;
                RaisePropertyChanged(() => CounterValue_Plan);
            }
        }

        /// <summary>
        /// Remaining amount until the plan. It is in days for a calendar interval and in counter
        /// units otherwise. It stays null when no plan is calculated or no object counter is
        /// attached.
        /// </summary>
        public decimal? Value_Remain
        {
            get { return _Value_Remain; }
            private set
            {
                _Value_Remain = value;
                RaisePropertyChanged(() => Value_Remain);
            }
        }

        public DateTime? DateValue_Current
        {
            get { return _DateValue_Current; }
            private set
            {
                _DateValue_Current = value;
                RaisePropertyChanged(() => DateValue_Current);
            }
        }

        public decimal? CounterValue_Current
        {
            get { return _CounterValue_Current; }
            private set
            {
                _CounterValue_Current = value;
                RaisePropertyChanged(() => CounterValue_Current);
            }
        }

        public decimal? CounterValue_SinceLastJob
        {
            get { return _CounterValue_SinceLastJob; }
            private set
            {
                _CounterValue_SinceLastJob = value;
                RaisePropertyChanged(() => CounterValue_SinceLastJob);
            }
        }

        public Boolean IsCalendarPeriod
        {
            get { return Period.IsCalendarPeriod; }
        }

        /// <summary>
        /// True only for a counter interval whose referenced object counter has no IdCounter. In
        /// that case no current reading exists, so remaining and elapsed counter values are not
        /// computed.
        /// </summary>
        public Boolean IsCounterDontSetToObject
        {
            get { return !IsCalendarPeriod && !Period.RefObject_Counter.IdCounter.HasValue; }
        }

        /// <summary>
        /// When this is false, at least one of the two records is non-null. The plan calculation
        /// relies on that when it picks a record and calls GetEntity.
        /// </summary>
        public bool IsValuePlanCouldNotBeCalculated
        {
            get
            {
                return JobHistoryCounterRecord_LastExecutedOrRestarted == null
                    && JobHistoryCounterRecord_Postponed == null;
            }
        }

        #endregion

        #region Конструкторы

        public InformationForJobPlanningOnPeriodViewModel(UIEntities.UI_JobPeriod period
            , UI_JobHistoryCounterRecord jobHistoryCounterRecord_LastExecutedOrRestarted
            , UI_JobHistoryCounterRecord jobHistoryCounterRecord_Postponed)
        {
            Period = period;
            JobHistoryCounterRecord_LastExecutedOrRestarted = jobHistoryCounterRecord_LastExecutedOrRestarted;
            JobHistoryCounterRecord_Postponed = jobHistoryCounterRecord_Postponed;

            // This property is computed from the two records and has no setter of its own, so its
            // change is raised here, after both records are assigned.
            RaisePropertyChanged(() => IsValuePlanCouldNotBeCalculated);

            // Order matters: Calculate_Values_SinceLastJob reads CounterValue_Current, which only
            // Define_Values_Current sets.
            Calculate_Values_Plan();
            Define_Values_Current();
            Calculate_Values_SinceLastJob();
        }

        #endregion

        #region Методы

        void Calculate_Values_Plan()
        {
            //Вычисление следующей плановой даты, если:
            if (IsValuePlanCouldNotBeCalculated)
            {
                DateValue_Plan = null;
                CounterValue_Plan = null;
                Value_Remain = null;
            }
            else
            {
                var jobHistoryRecordService = new Services.Jobs.JobHistoryRecordService();
                if (IsCalendarPeriod)
                {
                    // The postponed record takes priority over the last executed or restarted one
                    // as the base for the next planned date.
                    DateValue_Plan = jobHistoryRecordService.CalcNextPlanDateValue(
                                    ((JobHistoryCounterRecord_Postponed != null
                                        ? JobHistoryCounterRecord_Postponed.GetEntity()
                                        : JobHistoryCounterRecord_LastExecutedOrRestarted.GetEntity())),
                                    Period.CalendarPeriod);
                    // The result is whole days from Module.CheckStatusDate to the plan date. For
                    // example, a plan on the 10th checked on the 3rd gives 7, and a plan date
                    // already past gives a negative number. With no check date it is null.
                    if (DateValue_Plan != null)
                        Value_Remain = Module.CheckStatusDate == null ? (decimal?)null : (DateValue_Plan.Value - Module.CheckStatusDate.Value).Days;
                }
                else
                {
                    // Period.Period must hold a value here, since .Value is read unconditionally
                    // for counter intervals.
                    CounterValue_Plan = jobHistoryRecordService.CalcNextPlanCounterValue(
                                    (JobHistoryCounterRecord_Postponed != null
                                        ? JobHistoryCounterRecord_Postponed.GetEntity()
                                        : JobHistoryCounterRecord_LastExecutedOrRestarted.GetEntity()),
                                    Period.Period.Value);
                    // Remaining is the planned counter minus the object's current counter. For
                    // example, a plan of 5000 with a counter at 4800 gives 200.
                    if (CounterValue_Plan != null
                        && !IsCounterDontSetToObject)
                        Value_Remain = CounterValue_Plan.Value - Period.RefObject_Counter.Counter.Value;
                }
            }
        }

        void Define_Values_Current()
        {
            // A calendar interval takes the module's check date as "current" and leaves
            // CounterValue_Current null. A counter interval takes the object's counter, or null
            // when no counter is attached.
            if (IsCalendarPeriod)
                DateValue_Current = Module.CheckStatusDate;
            else
                if (!IsCounterDontSetToObject)
                {
                    CounterValue_Current = Period.RefObject_Counter.Counter.Value;
                }
                else CounterValue_Current = null;
        }

        /// <summary>
        /// Only the last executed or restarted record is used here; a postponed record does not
        /// reset the elapsed amount. Without that record, CounterValue_SinceLastJob stays null.
        /// </summary>
        void Calculate_Values_SinceLastJob()
        {
            //Рассчет разницы со времени выполнения последней работы
            if (JobHistoryCounterRecord_LastExecutedOrRestarted != null)
            {
                var record = JobHistoryCounterRecord_LastExecutedOrRestarted.GetEntity();
                if (IsCalendarPeriod)
                {
                    // Calendar elapsed days are measured from DateTime.Today, not from
                    // Module.CheckStatusDate.
                    if (record.DateValue != null)
                        CounterValue_SinceLastJob = (decimal)(DateTime.Today - record.DateValue.Value).Days;
                }
                else
                {
                    if (record.CounterValue != null
                        && !IsCounterDontSetToObject)
                    {
                        // Negative differences are clamped to 0. For example, current 4800 against
                        // a recorded 5000 gives 0. If CounterValue_Current is null, sub is null,
                        // the comparison is false, and the result is null.
                        var sub = CounterValue_Current - record.CounterValue;
                        CounterValue_SinceLastJob = sub < 0 ? 0 : (CounterValue_Current - record.CounterValue);
                    }
                }
            }
        }

        #endregion
    }
}
