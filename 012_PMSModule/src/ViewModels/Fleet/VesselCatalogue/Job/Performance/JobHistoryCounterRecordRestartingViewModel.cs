/*
 * Drives the editing of a UI_JobHistoryCounterRecord when its job is restarted, for either a
 * calendar period or a counter period. For a calendar period it exposes the record's date and
 * blocks future days. For a counter period it wraps the record's counter value in a ComplexNumber.
 * After each edit it recomputes a planned next date or counter value through
 * JobHistoryRecordService. Validation checks only the field that fits the period type. The
 * constructor needs a non-null record, because most properties read straight from it.
 */
using MVVMHelper.Validators;
using PMSModule.UI.Job;
using PMSModule.ViewModels.Services.Jobs;
using Shared.SpecialUnit;
using ValidatorVM = MVVMHelper.Validators.ValidatorVM;
using ViewModelBaseSolutions.UIEntityHelper;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Resources.Properties;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    class JobHistoryCounterRecordRestartingViewModel : NotificationObjectWithDataErrorInfo
    {

        #region Current...
        /// <summary>
        /// Every derived property reads through this record, so it must not be null once the
        /// constructor has set it.
        /// </summary>
        private UI_JobHistoryCounterRecord _CurrentJobHistoryCounterRecord;
        public UI_JobHistoryCounterRecord CurrentJobHistoryCounterRecord
        {
            get { return _CurrentJobHistoryCounterRecord; }
            set
            {
                _CurrentJobHistoryCounterRecord = value;
                RaisePropertyChanged(() => CurrentJobHistoryCounterRecord);
            }
        }

        #endregion

        #region CounterValue
        private ComplexNumber _CounterValue;
        /// <summary>
        /// Has no backing field of its own: it reads and writes the record's DateValue, and each
        /// write recomputes the planned date.
        /// </summary>
        public DateTime? DateValue
        {
            get { return CurrentJobHistoryCounterRecord.DateValue; }
            set
            {
                CurrentJobHistoryCounterRecord.DateValue = value;
                RaisePropertyChanged(() => DateValue);

                Calculate_Values_OnPlan();
            }
        }
        /// <summary>
        /// Set only in the constructor, and only for counter periods, so it stays null for calendar
        /// periods.
        /// </summary>
        public ComplexNumber CounterValue
        {
            get { return _CounterValue; }
            set {
                _CounterValue = value;
                RaisePropertyChanged(() => CounterValue);
            }
        }
        /// <summary>
        /// Filled only for calendar periods and left null otherwise.
        /// </summary>
        public List<CalendarDateRange> DateValue_BlackOutDates { get; private set; }

        private DateTime? _DateValue_Plan;
        public DateTime? DateValue_Plan
        {
            get { return _DateValue_Plan; }
            private set {
                _DateValue_Plan = value;
                RaisePropertyChanged(() => DateValue_Plan);
            }
        }

        private decimal? _CounterValue_Plan;
        public decimal? CounterValue_Plan
        {
            get { return _CounterValue_Plan; }
            private set {
                _CounterValue_Plan = value;
                RaisePropertyChanged(() => CounterValue_Plan);
            }
        }




        #region Вычислимые поля
        public bool IsCalendarPeriod
        {
            get { return CurrentJobHistoryCounterRecord.IsCalendarPeriod; }
        }

        /// <summary>
        /// True for a counter period whose record has no counter id.
        /// </summary>
        public bool IsCounterDontSetToObject
        {
            get
            {
                return !IsCalendarPeriod && !CurrentJobHistoryCounterRecord.IdCounter.HasValue;
            }
        }
        #endregion

        #endregion

        #region Constructor
        public JobHistoryCounterRecordRestartingViewModel(UI_JobHistoryCounterRecord currentJobHistoryCounterRecord)
        {
            CurrentJobHistoryCounterRecord = currentJobHistoryCounterRecord;
            if (IsCalendarPeriod) SetBlackOutDatesForDateValue();
            else {

                // The last argument is a callback that copies CounterValue.BaseValue back into the
                // record, raises the change and recomputes the plan, so the record and the plan
                // follow the entered value.
                CounterValue = new ComplexNumber(CurrentJobHistoryCounterRecord.CounterType.SpecialUnit
                    , CurrentJobHistoryCounterRecord.CounterValue
                    , CurrentJobHistoryCounterRecord.CounterType.Unit
                    , c => {
                        CurrentJobHistoryCounterRecord.CounterValue = CounterValue.BaseValue;
                        RaisePropertyChanged(() => CounterValue);
                        Calculate_Values_OnPlan();
                    });
            }

            // Computes the first plan after setup for both branches, so the view shows a planned
            // value before any edit.
            Calculate_Values_OnPlan();
        }

        private void SetBlackOutDatesForDateValue()
        {
            DateValue_BlackOutDates = new List<CalendarDateRange>();
            // The default CalendarDateRange spans the whole DateTime range, so setting only Start
            // blacks out every day from tomorrow onward.
            DateValue_BlackOutDates.Add(new CalendarDateRange() { Start = DateTime.Today.AddDays(1) });
            RaisePropertyChanged(() => DateValue_BlackOutDates);
        }
        #endregion

        #region Methods
        private void Calculate_Values_OnPlan()
        {
            // A new service is created on every recalculation, so no service state is kept between
            // edits.
            JobHistoryRecordService jobHistoryRecordService = new JobHistoryRecordService();
            if (IsCalendarPeriod)
            {
                DateValue_Plan = jobHistoryRecordService.
                    CalcNextPlanDateValue(CurrentJobHistoryCounterRecord.GetEntity(), CurrentJobHistoryCounterRecord.CalendarPeriod);
            }
            else
                CounterValue_Plan = jobHistoryRecordService.
                    CalcNextPlanCounterValue(CurrentJobHistoryCounterRecord.GetEntity(), CurrentJobHistoryCounterRecord.Period.Value);

        }
        #endregion

        #region Overrides
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // For a counter period this case breaks out of the switch into the counter
                    // checks below, and for a calendar period it reports no error.
                    case nameof(CounterValue): if (IsCalendarPeriod) return null; break;
                    case nameof(DateValue):
                        #region Вариант когда тип периода календарный
                        if (!IsCalendarPeriod) return null;
                        return ValidatorVM.CheckOnNull(DateValue);
                        #endregion
                    default: return null;
                }

                #region Вариант когда тип периода счётчик
                // A missing ComplexNumber gives no error, an empty one asks for data, and any
                // other value must have a BaseValue between 0 and decimal.MaxValue.
                if (CounterValue == null) return null;
                if (CounterValue.IsNull()) return Resources.Properties.Resources.txtEnterData;
                return ValidatorVM.Decimal_CheckOnInRange(CounterValue.BaseValue.Value
                     , 0
                     , decimal.MaxValue
                     , true);
                #endregion
            }
        }
        public override bool IsValid()
        {
            // For counter periods the ComplexNumber's own entry check must pass before the base
            // validation is consulted.
            if (!IsCalendarPeriod && CounterValue != null)
                if (!CounterValue.IsValidEnter())
                    return false;

            return base.IsValid();
        }
        #endregion

    }
}
