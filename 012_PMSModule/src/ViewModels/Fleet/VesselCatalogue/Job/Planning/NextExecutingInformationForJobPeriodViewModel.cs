/*
 * Works out, for one job period, the next due point and how far away it is. It uses the last
 * executed-or-restarted record and an optional postponed record. The constructor sets both
 * records, then reads the current date or counter, then computes the plan values, then the amount
 * used since the last job. That order matters because the plan step reads the current counter
 * values. Calendar periods count days against Module.CheckStatusDate. Counter periods count units
 * against the object's counter and can project a due date from the counter's average monthly use.
 * All values have private setters and are fixed once construction ends.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Job;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Services.Jobs;
using System;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class NextExecutingInformationForJobPeriodViewModel : NotificationObject
    {
        #region Properties

        #region Base

        private UI_JobPeriod _Period;
        public UI_JobPeriod Period
        {
            get { return _Period; }
            set
            {
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }

        private UI_JobHistoryCounterRecord _JobHistoryCounterRecord_LastExecutedOrRestarted;
        public UI_JobHistoryCounterRecord JobHistoryCounterRecord_LastExecutedOrRestarted
        {
            get { return _JobHistoryCounterRecord_LastExecutedOrRestarted; }
            set
            {
                _JobHistoryCounterRecord_LastExecutedOrRestarted = value;
                RaisePropertyChanged(() => JobHistoryCounterRecord_LastExecutedOrRestarted);
            }
        }

        private UI_JobHistoryCounterRecord _JobHistoryCounterRecord_Postponed;
        public UI_JobHistoryCounterRecord JobHistoryCounterRecord_Postponed
        {
            get { return _JobHistoryCounterRecord_Postponed; }
            set
            {
                _JobHistoryCounterRecord_Postponed = value;
                RaisePropertyChanged(() => JobHistoryCounterRecord_Postponed);
            }
        }

        private DateTime? _DateValue_Plan;
        public DateTime? DateValue_Plan
        {
            get { return _DateValue_Plan; }
            private set
            {
                _DateValue_Plan = value;
                RaisePropertyChanged(() => DateValue_Plan);
            }
        }

        private decimal? _CounterValue_Plan;
        public decimal? CounterValue_Plan
        {
            get { return _CounterValue_Plan; }
            private set
            {
                _CounterValue_Plan = value;
                RaisePropertyChanged(() => CounterValue_Plan);
            }
        }

        private decimal? _Value_Remain;
        public decimal? Value_Remain
        {
            get { return _Value_Remain; }
            private set
            {
                _Value_Remain = value;
                RaisePropertyChanged(() => Value_Remain);
            }
        }

        private int? _Value_RemainInDays;
        public int? Value_RemainInDays
        {
            get { return _Value_RemainInDays; }
            private set
            {
                _Value_RemainInDays = value;
                RaisePropertyChanged(() => Value_RemainInDays);
            }
        }

        private decimal? _Value_Average;
        public decimal? Value_Average
        {
            get { return _Value_Average; }
            private set
            {
                _Value_Average = value;
                RaisePropertyChanged(() => Value_Average);
            }
        }

        private decimal? _Value_AveragePerMonth;
        public decimal? Value_AveragePerMonth
        {
            get { return _Value_AveragePerMonth; }
            private set
            {
                _Value_AveragePerMonth = value;
                RaisePropertyChanged(() => Value_AveragePerMonth);
            }
        }

        private bool _IsCounerValueInvalid;
        public bool IsCounerValueInvalid
        {
            get { return _IsCounerValueInvalid; }
            private set
            {
                _IsCounerValueInvalid = value;
                RaisePropertyChanged(() => IsCounerValueInvalid);
            }
        }

        private DateTime? _DateValue_Current;
        public DateTime? DateValue_Current
        {
            get { return _DateValue_Current; }
            private set
            {
                _DateValue_Current = value;
                RaisePropertyChanged(() => DateValue_Current);
            }
        }

        private decimal? _CounterValue_Current;
        public decimal? CounterValue_Current
        {
            get { return _CounterValue_Current; }
            private set
            {
                _CounterValue_Current = value;
                RaisePropertyChanged(() => CounterValue_Current);
            }
        }

        private DateTime? _ReadoutCounterValue_Current;
        public DateTime? ReadoutCounterValue_Current
        {
            get { return _ReadoutCounterValue_Current; }
            private set
            {
                _ReadoutCounterValue_Current = value;
                RaisePropertyChanged(() => ReadoutCounterValue_Current);
            }
        }

        private decimal? _CounterValue_SinceLastJob;
        public decimal? CounterValue_SinceLastJob
        {
            get { return _CounterValue_SinceLastJob; }
            private set
            {
                _CounterValue_SinceLastJob = value;
                RaisePropertyChanged(() => CounterValue_SinceLastJob);
            }
        }

        #endregion

        #region Binding

        /// <summary>
        /// These bindings read through Period, so the constructor's period must not be null.
        /// </summary>
        public bool IsCalendarPeriod { get { return Period.IsCalendarPeriod; } }
        /// <summary>
        /// True for a counter period whose object has no counter id. No current counter, remaining
        /// value or projected date is then produced.
        /// </summary>
        public bool IsCounterDontSetToObject { get { return !IsCalendarPeriod && !Period.RefObject_Counter.IdCounter.HasValue; } }
        /// <summary>
        /// True only when neither record exists; the plan values then stay null.
        /// </summary>
        public bool IsValuePlanCouldNotBeCalculated { get { return JobHistoryCounterRecord_LastExecutedOrRestarted == null && JobHistoryCounterRecord_Postponed == null; } }

        #endregion

        #endregion

        #region Init
        public NextExecutingInformationForJobPeriodViewModel(UI_JobPeriod period, UI_JobHistoryCounterRecord jobHistoryCounterRecord_LastExecutedOrRestarted, UI_JobHistoryCounterRecord jobHistoryCounterRecord_Postponed, bool calculatePlanDateByCounter = false, DateTime? lastExecutedOrRestartedDate = null)
        {
            Period = period;

            JobHistoryCounterRecord_LastExecutedOrRestarted = jobHistoryCounterRecord_LastExecutedOrRestarted;
            JobHistoryCounterRecord_Postponed = jobHistoryCounterRecord_Postponed;

            // This is a computed property without a setter, so its change is raised by hand once
            // both records are set.
            RaisePropertyChanged(() => IsValuePlanCouldNotBeCalculated);

            // Current values come first, because the date projection in Calculate_Values_Plan
            // needs CounterValue_Current and ReadoutCounterValue_Current.
            Define_Values_Current();
            Calculate_Values_Plan(calculatePlanDateByCounter, lastExecutedOrRestartedDate);
            Calculate_Values_SinceLastJob();
        }

        private void Calculate_Values_Plan(bool calculatePlanDateByCounter, DateTime? lastExecutedOrRestartedDate = null)
        {
            // With no record there is nothing to count the interval from, so the plan values are
            // cleared and no remaining value is produced.
            if (IsValuePlanCouldNotBeCalculated)
            {
                DateValue_Plan = null;
                CounterValue_Plan = null;
                Value_Remain = null;
                return;
            }

            // In both branches a postponed record takes precedence over the last
            // executed-or-restarted one as the starting point.
            JobHistoryRecordService service = new JobHistoryRecordService();
            if (IsCalendarPeriod)
            {
                DateValue_Plan = service.CalcNextPlanDateValue(JobHistoryCounterRecord_Postponed != null ? JobHistoryCounterRecord_Postponed.GetEntity() : JobHistoryCounterRecord_LastExecutedOrRestarted.GetEntity(),
                    Period.CalendarPeriod);

                if (DateValue_Plan != null)
                {
                    // Whole days from the check date to the plan date, negative when overdue. For
                    // example, a plan date 10 days after the check date gives 10, and one 3 days
                    // before gives -3. It is null when no check date is set.
                    Value_RemainInDays = Module.CheckStatusDate == null ? (int?)null : (DateValue_Plan.Value - Module.CheckStatusDate.Value).Days;
                    // In calendar mode Value_Remain holds the same day count as a decimal.
                    Value_Remain = Value_RemainInDays == null ? (decimal?)null : Value_RemainInDays;
                }
            }
            else
            {
                // Period.Period.Value is the interval in counter units and must have a value for
                // counter periods.
                CounterValue_Plan = service.CalcNextPlanCounterValue(JobHistoryCounterRecord_Postponed != null ? JobHistoryCounterRecord_Postponed.GetEntity() : JobHistoryCounterRecord_LastExecutedOrRestarted.GetEntity(), Period.Period.Value);

                if (CounterValue_Plan != null && !IsCounterDontSetToObject)
                {
                    // Remaining units before the job is due. For example, a plan counter of 12,000
                    // with a current counter of 11,400 gives 600.
                    Value_Remain = CounterValue_Plan.Value - Period.RefObject_Counter.Counter.Value;
                    if (calculatePlanDateByCounter)
                    {
                        Value_AveragePerMonth = Period.RefObject_Counter.Counter.AverageValuePerMonth;
                        // The daily average is the monthly average divided by
                        // PMS_Counter.AverageMonthlyNumberOfDays. It stays null when the counter
                        // has no monthly average.
                        Value_Average = Value_AveragePerMonth == null ? (decimal?)null : Value_AveragePerMonth.Value / PMS_Counter.AverageMonthlyNumberOfDays;

                        // A date is projected only when the current counter and its readout date
                        // exist, and the last record has both a counter value and a date. The
                        // counter must also not have gone below the last job's value, and the last
                        // job must be no later than the check date (today when none is set).
                        // Otherwise the counter is flagged as invalid.
                        if (ReadoutCounterValue_Current != null
                            && CounterValue_Current != null
                            && (JobHistoryCounterRecord_LastExecutedOrRestarted != null && JobHistoryCounterRecord_LastExecutedOrRestarted.CounterValue != null && lastExecutedOrRestartedDate != null)
                            && JobHistoryCounterRecord_LastExecutedOrRestarted.CounterValue <= CounterValue_Current
                            && lastExecutedOrRestartedDate <= (Module.CheckStatusDate ?? DateTime.Today))
                        {
                            // A missing or zero daily average ends here, leaving DateValue_Plan
                            // null and the invalid flag false.
                            if (Value_Average == null || Value_Average.Value == 0)
                                return;
                            DateValue_Plan = service.CalcNextPlanDateValue(
                                JobHistoryCounterRecord_LastExecutedOrRestarted.CounterValue.Value,
                                lastExecutedOrRestartedDate.Value,
                                CounterValue_Current.Value,
                                CounterValue_Plan.Value,
                                Value_Average.Value);

                            // The remaining days are derived from the projected date in the same
                            // way as for calendar periods, and are null if either date is missing.
                            Value_RemainInDays = DateValue_Plan == null || Module.CheckStatusDate == null ? (int?)null : (DateValue_Plan.Value - Module.CheckStatusDate.Value).Days;
                        }
                        else
                            IsCounerValueInvalid = true;
                    }
                }
            }
        }

        private void Define_Values_Current()
        {
            // Calendar periods use the check status date as "now"; counter periods use the
            // counter's value and readout date.
            if (IsCalendarPeriod)
                DateValue_Current = Module.CheckStatusDate;
            else if (!IsCounterDontSetToObject)
            {
                CounterValue_Current = Period.RefObject_Counter.Counter.Value;
                ReadoutCounterValue_Current = Period.RefObject_Counter.Counter.ReadoutValue;
            }
            else
                CounterValue_Current = null;
        }

        private void Calculate_Values_SinceLastJob()
        {
            // Only the last executed-or-restarted record counts here; a postponed record never
            // affects the since-last-job value.
            if (JobHistoryCounterRecord_LastExecutedOrRestarted != null)
            {
                PMS_JobHistoryCounterRecord record = JobHistoryCounterRecord_LastExecutedOrRestarted.GetEntity();
                if (IsCalendarPeriod)
                {
                    if (record.DateValue != null)
                        CounterValue_SinceLastJob = Module.CheckStatusDate == null ? (decimal?)null : (Module.CheckStatusDate.Value - record.DateValue.Value).Days;
                }
                else
                {
                    if (record.CounterValue != null && !IsCounterDontSetToObject)
                    {
                        decimal zero = 0;
                        // Clamped at zero. For example, current 1,200 against a recorded 800 gives
                        // 400, while current 500 against 800 gives 0. A null current counter makes
                        // both the comparison and the result null.
                        CounterValue_SinceLastJob = CounterValue_Current - record.CounterValue < zero ? zero : CounterValue_Current - record.CounterValue;
                    }
                }
            }
        }

        #endregion

    }
}
