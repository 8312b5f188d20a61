/*
 * Backs a dialog that restarts a job. The service prepares a history record for the job, its
 * counter records are wrapped in row view models, and the restart date comes from the record's
 * calendar-period counter or else from a user-picked RestartDate. The Restart command validates
 * the rows and the date, writes the execute date into the record, asks the user to confirm counter
 * values that CounterUtils flags, and calls RestartJob. On success it closes the view and tells
 * the callback whether the job is finished. Both closing paths only set IsCloseView.
 */
using DBServices.PMS;
using MVVMHelper.Validators;
using PMSModule.UIEntities;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using ViewModelBaseSolutions.UIEntityHelper;
using PMSModule.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using PMSModule.ViewModels.Services.Jobs;
using UIMessager;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    class RestartJobViewModel : NotificationObjectWithDataErrorInfo
    {
        #region Commands

        public Microsoft.Practices.Prism.Commands.DelegateCommand CloseWindowCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand RestartCommand { get; private set; }
        
        #endregion

        #region Prop
        public UI_Job CurrentJob { get; private set; }

        PMSModule.UI.Job.UI_JobHistoryRecord _JobHistoryRecord;
        public PMSModule.UI.Job.UI_JobHistoryRecord JobHistoryRecord
        {
            get { return _JobHistoryRecord; }
            set { _JobHistoryRecord = value; RaisePropertyChanged(() => JobHistoryRecord); }
        }

        ListCollectionView _JobHistoryCounterRecords;
        public ListCollectionView JobHistoryCounterRecords
        {
            get { return _JobHistoryCounterRecords; }
            private set { _JobHistoryCounterRecords = value; RaisePropertyChanged(() => JobHistoryCounterRecords); }
        }

        DateTime? _RestartDate;
        public DateTime? RestartDate
        {
            get { return _RestartDate; }
            set { _RestartDate = value; RaisePropertyChanged(() => RestartDate); }
        }
        public List<CalendarDateRange> RestartDate_BlackOutDates { get; private set; }

        public UI_JobHistoryCounterRecord CalendarJobHistoryCounterRecord { get; private set; }

        public bool HasCalendarPeriod { get { return CalendarJobHistoryCounterRecord != null; } }

        public bool HasPeriods
        {
            // False when the job or its period list is null; otherwise true only if the list holds
            // at least one period.
            get { return (CurrentJob != null) && (CurrentJob.PeriodList != null) ? CurrentJob.PeriodList.Count > 0 : false; }
        }

        bool _IsFocusedToStartModify;
        public bool IsFocusedToStartModify
        {
            get { return _IsFocusedToStartModify; }
            set { _IsFocusedToStartModify = value; RaisePropertyChanged(() => IsFocusedToStartModify); }
        }

        bool _IsCloseView;
        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set { _IsCloseView = value; RaisePropertyChanged(() => IsCloseView); }
        }

        /// <summary>
        /// Called after a successful restart with whether the job is finished; may be null.
        /// </summary>
        Action<bool> _onRestarted { get; set; }
        #endregion

        public RestartJobViewModel(UI_Job job, Action<bool> onRestarted)
        {
            CurrentJob = job;
            _onRestarted = onRestarted;

            InitializeVM();

            LoadAndGenerateVMData();

            // Raised once the data is loaded, so the button state reflects the job's counters.
            RestartCommand.RaiseCanExecuteChanged();
        }

        private void InitializeVM()
        {
            CloseWindowCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnCloseWindowCommand_Executed);
            // Restart is enabled only while the job reports every required counter as specified.
            RestartCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnRestartCommand_Executed, () => { return CurrentJob.IsSpecifyAllRequiredCounters; });
        }

        private bool LoadAndGenerateVMData()
        {
            JobHistoryRecord = new JobHistoryRecordService().PrepareJobHistoryRecordForRestart(CurrentJob);
            // If the service returns no record, nothing else is set up and the counter list stays
            // null, which IsValid treats as valid.
            if (JobHistoryRecord == null)
                return false;

            RaisePropertyChanged(() => HasPeriods);

            JobHistoryCounterRecordVMList_Generate();

            // Without a calendar-period counter, the user picks the date, starting from the
            // prepared execute date, with dates after today blocked.
            if (!HasCalendarPeriod)
            {
                RestartDate = JobHistoryRecord.ExecuteDate;
                SetRestartDate_BlackOutDates();
            }

            IsFocusedToStartModify = true;

            return true;
        }

        private void JobHistoryCounterRecordVMList_Generate()
        {
            List<JobHistoryCounterRecordRestartingViewModel> jcrVMList = new List<JobHistoryCounterRecordRestartingViewModel>();
            foreach (UI_JobHistoryCounterRecord jhcr in JobHistoryRecord.JobHistoryCounterRecords) jcrVMList.Add(new JobHistoryCounterRecordRestartingViewModel(jhcr));
            JobHistoryCounterRecords = new ListCollectionView(jcrVMList);

            // The first counter record marked as a calendar period, if any, supplies the restart
            // date in place of RestartDate.
            CalendarJobHistoryCounterRecord = JobHistoryRecord.JobHistoryCounterRecords.Where(i => i.IsCalendarPeriod).FirstOrDefault();
            RaisePropertyChanged(() => CalendarJobHistoryCounterRecord);
            RaisePropertyChanged(() => HasCalendarPeriod);
        }

        private void SetRestartDate_BlackOutDates()
        {
            RestartDate_BlackOutDates = new List<CalendarDateRange>();
            // One blackout range beginning tomorrow, so today and earlier stay selectable.
            CalendarDateRange restartDate_BlackOutDate = new CalendarDateRange()
            {
                Start = DateTime.Today.AddDays(1)
            };
            RestartDate_BlackOutDates.Add(restartDate_BlackOutDate);
            RaisePropertyChanged(() => RestartDate_BlackOutDates);
        }

        private void OnRestartCommand_Executed()
        {
            // Checks this view model's own errors and then every counter row; any failure stops
            // with the incorrect-date message.
            if (!IsValid())
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return;
            }

            // The execute date must be set before the counter check below, which tests each
            // increase against it. A calendar-period counter wins over RestartDate, and its
            // DateValue must be set. If neither applies, the prepared date is kept.
            if (HasCalendarPeriod)
                JobHistoryRecord.ExecuteDate = CalendarJobHistoryCounterRecord.DateValue.Value;
            else if (RestartDate.HasValue)
                JobHistoryRecord.ExecuteDate = RestartDate.Value;

            foreach (UI_JobHistoryCounterRecord jhcr in JobHistoryRecord.JobHistoryCounterRecords)
            {
                // Each counter with a value that CounterUtils flags needs confirmation. The value
                // is shown with up to ten decimals and no trailing zeros, so 1500.25 stays 1500.25
                // and 7.0 shows as 7. Answering No cancels the whole restart.
                if (jhcr.CounterValue.HasValue)
                    if (CounterUtils.HasErrorIncrease(jhcr.Counter, jhcr.CounterValue.Value, JobHistoryRecord.ExecuteDate))
                        if (UIMessager.Services.Message.MsgConfirm.Show(string.Format(ResourcesMsg.mConfirmTooLargeCounterValue, string.Format("{0:0.##########}", jhcr.CounterValue.Value))) == System.Windows.MessageBoxResult.No)
                            return;
            }

            bool jobIsFinished;
            // The view closes and the callback runs only when RestartJob succeeds; otherwise the
            // dialog stays open.
            if (new JobHistoryRecordService().RestartJob(CurrentJob, JobHistoryRecord, out jobIsFinished))
            {
                IsCloseView = true;
                if (_onRestarted != null) _onRestarted(jobIsFinished);
            }
        }

        private void OnCloseWindowCommand_Executed()
        {
            IsCloseView = true;
        }

        public override bool IsValid()
        {
            if (!base.IsValid()) return false;

            if (JobHistoryCounterRecords == null) return true;
            // SourceCollection is used so every row is validated, including any the view might
            // hide.
            foreach (JobHistoryCounterRecordRestartingViewModel jcr in JobHistoryCounterRecords.SourceCollection.Cast<JobHistoryCounterRecordRestartingViewModel>())
                if (!jcr.IsValid())
                    return false;

            return true;
        }

        public override string this[string columnName]
        {
            get 
            {
                switch (columnName)
                {
                    case "RestartDate": 
                        // RestartDate is required only when no calendar-period counter supplies
                        // the date.
                        if (HasCalendarPeriod) return null;
                        return ValidatorVM.CheckOnNull(RestartDate);

                    default:
                        return null;
                }
            }
        }
    }
}
