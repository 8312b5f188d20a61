/*
 * Wraps one counter record of a job history record for binding and works out, once at
 * construction, the value planned on entering it. The constructor stores both records and then
 * calls the calculation, which reads IsCalendarPeriod from the counter record, so the counter
 * record must be set first. A calendar-period record gets a planned date and a counter record gets
 * a planned decimal, both from JobHistoryRecordService. The matching statistic setting, days for
 * dates and percent for counters, decides IsStatisticSettingNotSet, so the view can tell when no
 * plan period is configured.
 */
using PMSModule.UI.Job;
using PMSModule.ViewModels.Services.Jobs;
using ViewModelBaseSolutions.UIEntityHelper;
namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    public class JobHistoryCounterRecordBaseViewModel:NotificationObjectWithDataErrorInfo
    {
        /// <summary>
        /// Parent history record; Type reads its RecordType, so it must not be null once Type is
        /// read.
        /// </summary>
        protected UI_JobHistoryRecord CurrentJobHistoryRecord { get; set; }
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
        #region JobStatistic names and setting
        private System.DateTime? _DateValue_OnEnterPlan;
        private decimal? _CounterValue_OnEnterPlan;
        public System.DateTime? DateValue_OnEnterPlan
        {
            get { return _DateValue_OnEnterPlan; }
            // Set only by Calculate_Values_OnEnterPlan; for a counter record it stays null and
            // CounterValue_OnEnterPlan is filled instead.
            private set
            {
                _DateValue_OnEnterPlan = value;
                RaisePropertyChanged(() => DateValue_OnEnterPlan);
            }
        }

        public decimal? CounterValue_OnEnterPlan
        {
            get { return _CounterValue_OnEnterPlan; }
            private set
            {
                _CounterValue_OnEnterPlan = value;
                RaisePropertyChanged(() => CounterValue_OnEnterPlan);
            }
        }
        /// <summary>
        /// Reads the counter record directly, so the record must be non-null before this or
        /// IsCounterDontSetToObject is read.
        /// </summary>
        public bool IsCalendarPeriod { get { return CurrentJobHistoryCounterRecord.IsCalendarPeriod; } }
        /// <summary>
        /// True for a counter-based record with no IdCounter; a calendar-period record is never
        /// flagged.
        /// </summary>
        public bool IsCounterDontSetToObject { get { return !IsCalendarPeriod && !CurrentJobHistoryCounterRecord.IdCounter.HasValue; } }
        
        private bool _IsStatisticSettingNotSet;
        public bool IsStatisticSettingNotSet
        {
            get { return _IsStatisticSettingNotSet; }
            set 
            {
                _IsStatisticSettingNotSet = value;
                RaisePropertyChanged(() => IsStatisticSettingNotSet);
            }
        }
        #endregion JobStatistic names and setting
        public DBServices.PMS.JobHistRecordType Type { get { return CurrentJobHistoryRecord.RecordType; }}

        #region Constructor
        public JobHistoryCounterRecordBaseViewModel(UI_JobHistoryCounterRecord currentJobHistoryCounterRecord, UI_JobHistoryRecord currentJobHistoryRecord)
        {
            CurrentJobHistoryCounterRecord = currentJobHistoryCounterRecord;
            CurrentJobHistoryRecord = currentJobHistoryRecord;
            Calculate_Values_OnEnterPlan();
        }
        #endregion Constructor

        /// <summary>
        /// Fills exactly one of the two planned values, picked by IsCalendarPeriod, and sets the
        /// missing-setting flag from the same branch.
        /// </summary>
        private void Calculate_Values_OnEnterPlan()
        {
            var Service = new JobHistoryRecordService();
            if (IsCalendarPeriod)
            {
                IsStatisticSettingNotSet = !UI_JobStatisticSettingFactory.PeriodOfJobDataInputInDays.HasValue;
                DateValue_OnEnterPlan = Service.CalcForJobHistoryCounterRecord_OnEnterPlanDateValue(CurrentJobHistoryCounterRecord);
            }
            else
            {
                IsStatisticSettingNotSet = !UI_JobStatisticSettingFactory.PeriodOfJobDataInputInPercent.HasValue;
                CounterValue_OnEnterPlan  =Service.CalcForJobHistoryCounterRecord_OnEnterPlanDecimalValue(CurrentJobHistoryCounterRecord);
            }
        }

        /// <summary>
        /// Returns null for every column, so this class reports no per-property errors; derived
        /// classes override it.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return null;
            }
        }
    }
}
