/*
 * Extends the counter-record view model so a user can enter the executed date or counter value.
 * The constructor looks for the matching counter record in the last executed or restarted history
 * record and then prepares one input mode. A calendar-period record gets blackout ranges that
 * block future dates and dates before the last execution. A counter record gets a ComplexNumber in
 * the counter type's unit that writes its base value back into the record. Validation then checks
 * the entered value against the last recorded one for Executed records.
 */
using PMSModule.UI.Job;
using Shared.SpecialUnit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    internal class JobHistoryCounterRecordExecutingViewModel:JobHistoryCounterRecordBaseViewModel
    {
        /// <summary>
        /// Invoked after every DateValue assignment, after the change notification; its bool result
        /// is ignored.
        /// </summary>
        public Func<bool> doAfterDateValueSet { get; set; }
        public DateTime? DateValue 
        {
            // No backing field: the date is read from and written to the counter record itself.
            get { return CurrentJobHistoryCounterRecord.DateValue; }
            set 
            { 
                CurrentJobHistoryCounterRecord.DateValue = value;
                RaisePropertyChanged(() => DateValue);
                if (doAfterDateValueSet != null) doAfterDateValueSet();
            }
        }
        private ComplexNumber _CounterValue;
        public ComplexNumber CounterValue 
        {
            get { return _CounterValue; }
            set 
            { _CounterValue = value;
                RaisePropertyChanged(() => CounterValue);
            }
        }
        
        public List<CalendarDateRange> DateValue_BlackOutDates { get; private set; }
        public UI_JobHistoryRecord LastExecutedOrRestartedHistoryRecord { get; set; }
        public UI_JobHistoryCounterRecord LastExecutedOrRestartedHistoryCounterRecord { get; set; }
        
        #region Constructor
        public JobHistoryCounterRecordExecutingViewModel(UI_JobHistoryCounterRecord currentJobHistoryCounterRecord, UI_JobHistoryRecord currentJobHistoryRecord, UI_JobHistoryRecord lastExecutedOrRestartedHistoryRecord)
            :base(currentJobHistoryCounterRecord,currentJobHistoryRecord)
        {
            LastExecutedOrRestartedHistoryRecord = lastExecutedOrRestartedHistoryRecord;
            // A calendar record takes the first calendar-period entry of the last record, and a
            // counter record takes the first entry with the same IdCounterType. The result is null
            // when there is no last record or no entry matches.
            LastExecutedOrRestartedHistoryCounterRecord = LastExecutedOrRestartedHistoryRecord != null ?
                IsCalendarPeriod ?
                LastExecutedOrRestartedHistoryRecord.JobHistoryCounterRecords.Where(i => i.IsCalendarPeriod).FirstOrDefault() :
                LastExecutedOrRestartedHistoryRecord.JobHistoryCounterRecords.Where(i => i.IdCounterType == CurrentJobHistoryCounterRecord.IdCounterType).FirstOrDefault() : null;
            // Must run after LastExecutedOrRestartedHistoryRecord is set, because the blackout
            // ranges read its ExecuteDate.
            Initialize_ExecutedMode();
        }
        #endregion Constructor

        #region Methods
        private void Initialize_ExecutedMode()
        {
            if (IsCalendarPeriod)
                SetBlackOutDatesForDateValue();
            else
                CounterValue = new ComplexNumber(CurrentJobHistoryCounterRecord.CounterType.SpecialUnit, CurrentJobHistoryCounterRecord.CounterValue, CurrentJobHistoryCounterRecord.CounterType.Unit, (c) =>
                {
                    // Copies the ComplexNumber's BaseValue into the record whenever the
                    // ComplexNumber invokes this callback, so the record holds the base value, not
                    // the displayed one.
                    CurrentJobHistoryCounterRecord.CounterValue = CounterValue.BaseValue;
                    RaisePropertyChanged(() => CounterValue);
                });
        }
        private void SetBlackOutDatesForDateValue()
        {
            DateValue_BlackOutDates = new List<CalendarDateRange>();
            DateValue_BlackOutDates.Add(new CalendarDateRange() { Start = DateTime.Today.AddDays(1) });// запрещаем выбирать даты позже сегодняшней
            // With only End set, the range runs from the earliest date to End. For a last
            // execution on the 10th, End is the 9th, so the 10th stays selectable.
            if (LastExecutedOrRestartedHistoryRecord != null)
                DateValue_BlackOutDates.Add(new CalendarDateRange() { End = LastExecutedOrRestartedHistoryRecord.ExecuteDate.AddDays(-1) });// запрещаем выбирать даты раньше предыдущей выполненной записи
            RaisePropertyChanged(() => DateValue_BlackOutDates);
        }
        #endregion Methods

        #region Validations


        public override string this[string columnName]
        {
            get
            {
            switch (columnName)
            {
                case "CounterValue":
                    // Counter checks apply only to Executed records that are not calendar periods.
                    if (IsCalendarPeriod || Type != DBServices.PMS.JobHistRecordType.Executed) return null;
                    // A null CounterValue skips the check, while an empty entered ComplexNumber
                    // asks the user to enter data.
                    if (CounterValue == null)return null;
                    if (CounterValue.IsNull()) return Resources.Properties.Resources.txtEnterData;
                    // Falls back to 0 when there is no previous counter record or it has no value.
                    var LastExecutedCounterValue = LastExecutedOrRestartedHistoryCounterRecord!=null && LastExecutedOrRestartedHistoryCounterRecord.CounterValue.HasValue ?
                        LastExecutedOrRestartedHistoryCounterRecord.CounterValue.Value : 0;

                // The lower bound is the last recorded value: if it was 1200, an entry of 1150
                // falls outside [1200, decimal.MaxValue] and returns an error text.
                return ValidatorVM.ComplexNumber_CheckOnInRange(CounterValue, LastExecutedCounterValue, decimal.MaxValue, false);
                    
                case "DateValue":
                        if (!IsCalendarPeriod || Type != DBServices.PMS.JobHistRecordType.Executed) return null;
                    // Executed calendar-period records require a date.
                    return MVVMHelper.Validators.ValidatorVM.CheckOnNull(DateValue);
                default:
                    return null;
            }

            }
        }
         /// <summary>
         /// For counter records, a failed ComplexNumber entry check makes the model invalid before
         /// the base check runs.
         /// </summary>
         public override bool IsValid()
        {
            if (!IsCalendarPeriod)
                if (CounterValue!=null) if (!CounterValue.IsValidEnter()) return false;
            return base.IsValid();
        }
        #endregion Validations
    }
}
