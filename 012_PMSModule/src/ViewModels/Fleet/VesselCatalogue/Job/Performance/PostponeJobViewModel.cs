/*
 * Postpones a job to a later plan date or counter value and saves it through
 * JobHistoryRecordService. When no counter is a calendar period, the new date is
 * PlanDateByPostpone, limited to today or later. Otherwise it is the calendar counter's
 * DateValue_PostponedTo. Each counter gets a JobHistoryCounterRecordPostponingViewModel that
 * compares against the job's last history record to derive the earliest date or smallest counter
 * value allowed. The command validates, picks the date, calls PostponeJob, and only on success
 * closes the view and invokes the callback.
 */
using BaseLib.Services;
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.ViewModels.Services;
using Microsoft.Practices.Prism.Commands;
using MVVMHelper.Validators;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using PMSModule.ViewModels.Services.Jobs;
using PMSModule.ViewModels.Services;
using PMSModule.UIEntities;
using Resources.Properties;
using Shared.SpecialUnit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using UIMessager.Properties;
using UIMessager.Services;
using Message = UIMessager.Services.Message;
using System.Windows;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    internal class PostponeJobViewModel : PerformanceJobBaseViewModel
    {
        #region Commands
        public DelegateCommand PostponeCommand { get; private set; }
        #endregion

        #region Properties
        #region ViewModel's Properties
        private DateTime? _PlanDateByPostpone;
        public DateTime? PlanDateByPostpone
        {
            get { return _PlanDateByPostpone; }
            set
            {
                _PlanDateByPostpone = value;
                RaisePropertyChanged(() => PlanDateByPostpone);
            }
        }

        /// <summary>
        /// Holds a single range ending yesterday, so only today and later can be chosen.
        /// </summary>
        public List<CalendarDateRange> PlanDateByPostpone_BlackOutDates { get; private set; }

        /// <summary>
        /// Invoked only after PostponeJob reports success.
        /// </summary>
        private Action _onPostponed { get; set; }
        #endregion

        #endregion

        #region Construction
        public PostponeJobViewModel(UI_Job job, Action onPostponed) : base(job)
        {
            _onPostponed = onPostponed;
            LoadAndGenerateVMData();
            // Can-execute depends on CurrentJob.IsSpecifyAllRequiredCounters, so it is refreshed
            // after loading.
            PostponeCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region Initializions
        protected override void InitializeVM()
        {
            base.InitializeVM();
            // Postponing is enabled only while the job reports all required counters as specified.
            PostponeCommand = new DelegateCommand(OnPosponeCommand_Executed, () => CurrentJob.IsSpecifyAllRequiredCounters);
        }

        protected override bool LoadResponsibleList()
        {
            // Persons are listed as of today, whatever date is entered.
            var pan = new PersonService().GetResponsible_UIItems_WithNonSelectItem(DateTime.Today);
            if (CurrentJob.IdResponsibleRank != null)
            {
                Person responsible;

                ResponsibleList = PersonService.GetRankSortedResponsible_UIItems_WithNonSelectItem(pan, CurrentJob.IdResponsibleRank.Value,
                    out responsible);
                JobHistoryRecord.Responsible = responsible;
            }
            else ResponsibleList = new System.Windows.Data.ListCollectionView(pan);

            return true;
        }

        protected override bool LoadAdditionally()
        {
            // The plan date limits are needed only when no calendar counter carries the postponed
            // date.
            if (!HasCalendarPeriod)
                SetPlanDateByPostpone_BlackOutDates();
            return true;
        }

        protected override UI_JobHistoryRecord PrepareJobHistoryRecord()
        {
            return new JobHistoryRecordService().PrepareJobHistoryRecordForPostpone(CurrentJob);
        }

        protected override List<JobHistoryCounterRecordBaseViewModel> GetJobHistoryCounterRecordVMList()
        {
            var list = new List<JobHistoryCounterRecordBaseViewModel>();
            foreach (UI_JobHistoryCounterRecord i in JobHistoryRecord.JobHistoryCounterRecords)
            {
                // Each counter compares against the job's LastHistoryRecord, whatever kind that
                // record is.
                var vm = new JobHistoryCounterRecordPostponingViewModel(i, JobHistoryRecord,
                    new UI_JobHistoryRecord((PMS_JobHistoryRecord)CurrentJob.LastHistoryRecord));
                list.Add(vm);
            }
            // Only the first calendar-period counter is kept, or null when there is none.
            CalendarJobHistoryCounterRecord = list.Where(i => i.IsCalendarPeriod).FirstOrDefault();
            return list;
        }
        #endregion

        #region Methods
        private void SetPlanDateByPostpone_BlackOutDates()
        {
            PlanDateByPostpone_BlackOutDates = new List<CalendarDateRange>();
            var item = new CalendarDateRange() { End = DateTime.Today.AddDays(-1) };
            PlanDateByPostpone_BlackOutDates.Add(item);

            RaisePropertyChanged(() => PlanDateByPostpone_BlackOutDates);
        }

        private void OnPosponeCommand_Executed()
        {
            // An invalid view shows an error and nothing is postponed.
            if (!IsValid())
            {
                Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return;
            }
            
            // The calendar counter's postponed-to date is used when one exists, otherwise the plan
            // date.
            DateTime planDateByPostpone = CalendarJobHistoryCounterRecord != null
                ? ((JobHistoryCounterRecordPostponingViewModel)CalendarJobHistoryCounterRecord).
                    DateValue_PostponedTo.Value
                : PlanDateByPostpone.Value;

            // A failed postponement leaves the view open and skips the callback.
            bool res = new JobHistoryRecordService().PostponeJob(CurrentJob, JobHistoryRecord, planDateByPostpone);
            if (res)
            {
                IsCloseView = true;
                _onPostponed?.Invoke();
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// The plan date is required only when no calendar counter supplies it.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(PlanDateByPostpone):
                        if (HasCalendarPeriod)
                            return null;
                        return MVVMHelper.Validators.ValidatorVM.CheckOnNull(PlanDateByPostpone);

                    default:
                        return null;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Edits the postponed-to date of a calendar counter, or the postponed-to value of any other
    /// counter, for one counter record.
    /// </summary>
    internal class JobHistoryCounterRecordPostponingViewModel : JobHistoryCounterRecordBaseViewModel
    {
        #region Properties
        #region ViewModel's Prroperties
        /// <summary>
        /// Passes straight through to the counter record, so bound edits land in the saved history
        /// record.
        /// </summary>
        public DateTime? DateValue_PostponedTo
        {
            get { return CurrentJobHistoryCounterRecord.DateValue_PostponedTo; }
            set
            {
                CurrentJobHistoryCounterRecord.DateValue_PostponedTo = value;
                RaisePropertyChanged(() => DateValue_PostponedTo);
            }
        }

        /// <summary>
        /// Wraps the record's postponed-to counter value with its special unit. Only non-calendar
        /// counters create it.
        /// </summary>
        private ComplexNumber _CounterValue_PostponedTo;
        public ComplexNumber CounterValue_PostponedTo
        {
            get { return _CounterValue_PostponedTo; }
            set
            {
                _CounterValue_PostponedTo = value;
                RaisePropertyChanged(() => CounterValue_PostponedTo);
            }
        }

        public List<CalendarDateRange> DateValue_PostponedTo_BlackOutDates { get; private set; }
        
        private UI_JobHistoryRecord LastJobHistoryRecord { get; set; }

        private UI_JobHistoryCounterRecord LastJobHistoryCounterRecord { get; set; }
        #endregion

        #endregion

        #region Construction
        public JobHistoryCounterRecordPostponingViewModel(UI_JobHistoryCounterRecord currentJobHistoryCounterRecord,
            UI_JobHistoryRecord currentJobHistoryRecord, UI_JobHistoryRecord lastJobHistoryRecord)
            : base(currentJobHistoryCounterRecord, currentJobHistoryRecord)
        {
            LastJobHistoryRecord = lastJobHistoryRecord;
            // Calendar counters match the last record's calendar counter, and others match by
            // IdCounterType. It is null when there is no last record or no match.
            LastJobHistoryCounterRecord = LastJobHistoryRecord != null
                ? IsCalendarPeriod
                    ? LastJobHistoryRecord.JobHistoryCounterRecords.Where(i => i.IsCalendarPeriod).FirstOrDefault()
                    : LastJobHistoryRecord.JobHistoryCounterRecords.
                       Where(i => i.IdCounterType == CurrentJobHistoryCounterRecord.IdCounterType).FirstOrDefault()
                : null;

            Initialize_PostponedMode();
        }
        #endregion

        #region Initializions
        private void Initialize_PostponedMode()
        {
            if (IsCalendarPeriod)
                SetBlackOutDatesForDateValue_PostponedTo();
            else CounterValue_PostponedTo = new ComplexNumber(CurrentJobHistoryCounterRecord.CounterType.SpecialUnit,
                CurrentJobHistoryCounterRecord.CounterValue_PostponedTo, CurrentJobHistoryCounterRecord.CounterType.Unit,
                c =>
                {
                    // Each change of the wrapped number writes its BaseValue back into the record.
                    CurrentJobHistoryCounterRecord.CounterValue_PostponedTo = CounterValue_PostponedTo.BaseValue;
                    RaisePropertyChanged(() => CounterValue_PostponedTo);
                });
        }
        #endregion

        #region Methods
        private void SetBlackOutDatesForDateValue_PostponedTo()
        {
            // Starts from the last record's postponed-to date, else its date value, else today,
            // and is raised to today if earlier. With a previous postponement to 5 May and today 1
            // May, days through 4 May are blocked. With 20 April, days through 30 April are
            // blocked.
            DateTime lastDateValue = LastJobHistoryCounterRecord != null
                                                 ? LastJobHistoryCounterRecord.DateValue_PostponedTo != null
                                                     ? ((DateTime)LastJobHistoryCounterRecord.DateValue_PostponedTo)
                                                     : ((DateTime)LastJobHistoryCounterRecord.DateValue)
                                                 : DateTime.Today;
            if (DateTime.Compare(lastDateValue, DateTime.Today) < 0)
                lastDateValue = DateTime.Today;

            DateValue_PostponedTo_BlackOutDates = new List<CalendarDateRange>();
            var item = new CalendarDateRange() { End = lastDateValue.AddDays(-1) };
            DateValue_PostponedTo_BlackOutDates.Add(item);

            RaisePropertyChanged(() => DateValue_PostponedTo_BlackOutDates);
        }
        #endregion

        #region Validation
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(CounterValue_PostponedTo):
                        // Checked only for non-calendar counters whose record type is Postponed.
                        if (!IsCalendarPeriod && Type == JobHistRecordType.Postponed)
                        {
                            // A missing wrapper gives no error, while an empty one asks for data.
                            if (CounterValue_PostponedTo == null)
                                return null;

                            if (CounterValue_PostponedTo.IsNull())
                                return Resources.Properties.Resources.txtEnterData;

                            // The minimum is the last postponed-to value, else the last counter
                            // value, else 0, raised to CounterValue_OnEnter when that is larger.
                            // With a last postponement at 1200 and 1350 on enter, the minimum is
                            // 1350.
                            decimal minValue = LastJobHistoryCounterRecord != null
                                ? LastJobHistoryCounterRecord.CounterValue_PostponedTo != null
                                    ? ((decimal)LastJobHistoryCounterRecord.CounterValue_PostponedTo) :
                                        ((decimal)LastJobHistoryCounterRecord.CounterValue)
                                : 0;

                            if (decimal.Compare(minValue, CurrentJobHistoryCounterRecord.CounterValue_OnEnter.Value) < 0)
                                minValue = CurrentJobHistoryCounterRecord.CounterValue_OnEnter.Value;

                            return Shared.SpecialUnit.ValidatorVM.ComplexNumber_CheckOnInRange(CounterValue_PostponedTo, minValue, decimal.MaxValue, false);
                        }
                        return null;

                    case nameof(DateValue_PostponedTo):
                        // The date is required only for calendar counters on a Postponed record.
                        if (IsCalendarPeriod && Type == JobHistRecordType.Postponed)
                            return MVVMHelper.Validators.ValidatorVM.CheckOnNull(DateValue_PostponedTo);
                        return null;

                    default:
                        return null;
                }
            }
        }

        public override bool IsValid()
        {
            // A counter wrapper whose entry fails IsValidEnter makes the view invalid before the
            // base checks run.
            if (!IsCalendarPeriod && CounterValue_PostponedTo != null)
                if (!CounterValue_PostponedTo.IsValidEnter())
                    return false;
            return base.IsValid();
        }
        #endregion
    }
}
