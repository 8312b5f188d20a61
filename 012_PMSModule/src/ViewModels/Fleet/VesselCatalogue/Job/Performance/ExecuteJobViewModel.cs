/*
 * Records the execution of a job, either against a plan or on its own, and saves it through
 * JobHistoryRecordService. The constructor stores the plan and the callback, then
 * LoadAndGenerateVMData. The overridden hooks supply the prepared history record, one executing
 * view model per counter, the responsible list and the allowed date range. The execution date
 * comes from ActualExecuteDate when no counter is a calendar period, and otherwise from that
 * calendar counter's DateValue. ExecuteJob validates, copies the date, files and used store items
 * into JobHistoryRecord, asks the user to confirm suspicious counter increases, then saves.
 * Closing the window unsaved with entered data offers to complete the execution.
 */
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.ViewModels.Services;
using Microsoft.Practices.Prism.Commands;
using MVVMHelper.Validators;
using MVVMHelper.WindowExtension;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using PMSModule.ViewModels.Services;
using PMSModule.ViewModels.Services.Jobs;
using PMSModule.UI.Requisition;
using PMSModule.UIEntities;
using Resources.Properties;
using Shared.SpecialUnit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Data;
using UIMessager.Properties;
using UIMessager.Services;
using Message = UIMessager.Services.Message;
using ViewModelBaseSolutions.Services;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance;
using PMSModule.Forms.Panels.AttachedFiles;
using PMSModule.Properties;
using System.Collections.ObjectModel;
using System.Windows;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    public class ExecuteJobViewModel : PerformanceJobBaseViewModel
    {
        #region Commands
        public DelegateCommand ExecuteCommand { get; private set; }
        public DelegateCommand EditStoreItemListUsedForExecutingCommand { get; private set; }
        public DelegateCommand BeginModificationFileListCommand { get; private set; }
        #endregion

        #region Properties
        #region ViewModel's Properties
        private UI_JobPlan _CurrentJobPlan;
        public UI_JobPlan CurrentJobPlan
        {
            get { return _CurrentJobPlan; }
            set
            {
                _CurrentJobPlan = value;
                RaisePropertyChanged(() => CurrentJobPlan);
            }
        }

        private DateTime? _ActualExecuteDate;
        public DateTime? ActualExecuteDate
        {
            get { return _ActualExecuteDate; }
            set
            {
                _ActualExecuteDate = value;
                RaisePropertyChanged(() => ActualExecuteDate);
                // The responsible list depends on the date, so each date change rebuilds it and
                // may replace JobHistoryRecord.Responsible with the person preselected for the
                // rank.
                LoadResponsibleList();
            }
        }

        /// <summary>
        /// Reads and writes JobHistoryRecord directly, so the record must exist before the view
        /// binds to this property.
        /// </summary>
        public string JobDoneInfo
        {
            get { return JobHistoryRecord.JobDoneInfo; }
            set
            {
                JobHistoryRecord.JobDoneInfo = value;
                RaisePropertyChanged(() => JobDoneInfo);
            }
        }

        /// <summary>
        /// Holds two ranges: every day from tomorrow onward, and every day before the last
        /// executed, restarted or postponed record. With a last record on 10 March and today 20
        /// March, only 10 to 20 March stay selectable.
        /// </summary>
        public List<CalendarDateRange> ActualExecuteDate_BlackOutDates { get; private set; }

        public ListCollectionView UsedStoreItems { get; private set; }

        public ListCollectionView FileList { get; private set; }

        public UI_JobOrderItem JobOrderItem { get; set; }

        /// <summary>
        /// Set by ExecuteJob and read by the closing handler, so a saved execution closes without a
        /// prompt.
        /// </summary>
        public bool successExecuteJob { get; set; }

        /// <summary>
        /// Receives the executionResult flag from the service after a successful save.
        /// </summary>
        private Action<bool> _onExecuted { get; set; }
        #endregion

        #region InteractionRequests
        public ClosingWindowEventHandler OnClosingWindow { get; protected set; }

        private bool _IsFocusedToFinishEnter;
        public bool IsFocusedToFinishEnter
        {
            get { return _IsFocusedToFinishEnter; }
            set
            {
                _IsFocusedToFinishEnter = value;
                RaisePropertyChanged(() => IsFocusedToFinishEnter);
            }
        }
        #endregion
        #endregion

        #region Construction
        public ExecuteJobViewModel(UI_Job job, UI_JobPlan plan, Action<bool> onExecuted)
            : base(job)
        {
            // The plan is stored before loading because PrepareJobHistoryRecord and
            // LoadResponsibleList both read CurrentJobPlan.
            CurrentJobPlan = plan;
            _onExecuted = onExecuted;
            LoadAndGenerateVMData();
            // Can-execute depends on CurrentJob.IsSpecifyAllRequiredCounters, so it is refreshed
            // once the data has loaded.
            ExecuteCommand.RaiseCanExecuteChanged();

            OnClosingWindow += ExecuteJobViewModel_OnClosingWindow;
        }
        #endregion

        #region Initializions
        protected override void InitializeVM()
        {
            base.InitializeVM();
            // Execute is enabled only while the job reports all required counters as specified.
            ExecuteCommand = new DelegateCommand(OnExecuteCommand_Executed, () => CurrentJob.IsSpecifyAllRequiredCounters);
            EditStoreItemListUsedForExecutingCommand = new DelegateCommand(OnEditStoreItemListUsedForExecutingCommand_Executed);
            BeginModificationFileListCommand = new DelegateCommand(OnBeginModificationFileListCommand_Executed);
        }

        protected override bool LoadAdditionally()
        {
            // Without a calendar counter the date is entered through ActualExecuteDate, whose
            // setter also reloads the responsible list. With one, the prepared date goes into that
            // counter's record instead.
            if (!HasCalendarPeriod)
            {
                ActualExecuteDate = JobHistoryRecord.ExecuteDate;
                SetActualExecuteDate_BlackOutDates();
            }
            else
            {
                CalendarJobHistoryCounterRecord.CurrentJobHistoryCounterRecord.DateValue = JobHistoryRecord.ExecuteDate;
            }
            return true;
        }

        protected override bool LoadResponsibleList()
        {
            // The person list is taken for the calendar counter's date when one exists, otherwise
            // for ActualExecuteDate.
            var pan = CalendarJobHistoryCounterRecord != null
                ? new PersonService().GetResponsible_UIItems_WithNonSelectItem(((JobHistoryCounterRecordExecutingViewModel)CalendarJobHistoryCounterRecord).DateValue)
                : new PersonService().GetResponsible_UIItems_WithNonSelectItem(ActualExecuteDate);

            // The plan's rank takes precedence over the job's responsible rank. With no rank at
            // all, the unsorted list is shown and no responsible is preselected.
            int? idRank = CurrentJobPlan != null ? CurrentJobPlan.IdRank : CurrentJob.IdResponsibleRank;
            if (idRank != null)
            {
                Person responsible;

                ResponsibleList = PersonService.GetRankSortedResponsible_UIItems_WithNonSelectItem(pan,
                    idRank.Value, out responsible);
                JobHistoryRecord.Responsible = responsible;
            }
            else ResponsibleList = new ListCollectionView(pan);

            return true;
        }

        protected override UI_JobHistoryRecord PrepareJobHistoryRecord()
        {
            return new JobHistoryRecordService().PrepareJobHistoryRecordForExecute(CurrentJob, CurrentJobPlan);
        }

        protected override List<JobHistoryCounterRecordBaseViewModel> GetJobHistoryCounterRecordVMList()
        {
            var list = new List<JobHistoryCounterRecordBaseViewModel>();
            foreach (UI_JobHistoryCounterRecord i in JobHistoryRecord.JobHistoryCounterRecords)
            {
                // Each counter view model gets the job's last executed, restarted or postponed
                // record to compare against.
                var vm = new JobHistoryCounterRecordExecutingViewModel(i, JobHistoryRecord,
                    new UI_JobHistoryRecord((PMS_JobHistoryRecord)CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord));
                list.Add(vm);
            }
            // Only the first calendar-period counter is kept. It is null when there is none, and
            // later steps branch on that.
            CalendarJobHistoryCounterRecord = list.Where(i => i.IsCalendarPeriod).FirstOrDefault();

            // Mirrors the ActualExecuteDate setter, so the calendar counter's date also drives the
            // responsible list.
            if (CalendarJobHistoryCounterRecord != null)
                ((JobHistoryCounterRecordExecutingViewModel)CalendarJobHistoryCounterRecord).
                    doAfterDateValueSet = () => LoadResponsibleList();

            return list;
        }
        #endregion

        #region Methods
        private void SetActualExecuteDate_BlackOutDates()
        {
            ActualExecuteDate_BlackOutDates = new List<CalendarDateRange>();
            // Only Start is set, so the range is open-ended and blocks every future day.
            var item1 = new CalendarDateRange() { Start = DateTime.Today.AddDays(1) };
            ActualExecuteDate_BlackOutDates.Add(item1);
            var item2 = new CalendarDateRange()
            {
                End = CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord.ExecuteDate.AddDays(-1)
            };
            ActualExecuteDate_BlackOutDates.Add(item2);

            RaisePropertyChanged(() => ActualExecuteDate_BlackOutDates);
        }

        private void GenerateUsedStoreItems(List<UI_ReserveForJobPlan> reserve)
        {
            // A null list clears the view, and ExecuteJob then leaves the record's store inventory
            // untouched.
            if (reserve != null)
                UsedStoreItems = new ListCollectionView(reserve);
            else UsedStoreItems = null;

            RaisePropertyChanged(() => UsedStoreItems);
        }

        private void GenerateAttachedFileList(List<PMS_FileInfoManagedByShip> fileList)
        {
            if (fileList != null)
                FileList = new ListCollectionView(fileList);
            else FileList = null;

            RaisePropertyChanged(() => FileList);
        }

        private bool ExecuteJob()
        {
            // An invalid view shows an error and nothing is saved.
            if (!IsValid())
            {
                Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
                        
            JobHistoryRecord.ExecuteDate = CalendarJobHistoryCounterRecord == null ? ActualExecuteDate.Value
                : ((JobHistoryCounterRecordExecutingViewModel)CalendarJobHistoryCounterRecord).DateValue.Value;
            // Files and store items are copied only when their views exist, otherwise the record
            // keeps what preparation gave it.
            if (FileList != null)
                JobHistoryRecord.AttachedFiles = ((IEnumerable<PMS_FileInfoManagedByShip>)FileList.SourceCollection)
                    .Cast<PMS_FileInfoManagedByShip>().ToList();
            if (UsedStoreItems != null)
                JobHistoryRecord.StoreInventoryRecords = ((IEnumerable<UI_ReserveForJobPlan>)UsedStoreItems.SourceCollection)
                    .Cast<UI_ReserveForJobPlan>().Select(i => i.StoreInventoryRecord).ToList();

            // Each counter with an entered value is checked by HasErrorIncrease against the last
            // executed or restarted value and date. A flagged value needs confirmation, and No
            // aborts without saving. The value shows up to ten decimals, so 1250.5000 appears as
            // 1250.5.
            List<JobHistoryCounterRecordExecutingViewModel> list = ((IEnumerable<JobHistoryCounterRecordBaseViewModel>)
                JobHistoryCounterRecordListVM.JobHistoryCounterRecords.SourceCollection).Cast<JobHistoryCounterRecordExecutingViewModel>().ToList();
            foreach (JobHistoryCounterRecordExecutingViewModel i in list)
            {
                if (i.CurrentJobHistoryCounterRecord.CounterValue != null)
                {
                    if (CounterUtils.HasErrorIncrease(i.CurrentJobHistoryCounterRecord.Counter,
                        (decimal)i.CurrentJobHistoryCounterRecord.CounterValue, JobHistoryRecord.ExecuteDate,
                        i.LastExecutedOrRestartedHistoryCounterRecord == null
                                    ? (decimal?)null
                                    : i.LastExecutedOrRestartedHistoryCounterRecord.CounterValue,
                        i.LastExecutedOrRestartedHistoryRecord == null
                                    ? (DateTime?)null
                                    : i.LastExecutedOrRestartedHistoryRecord.ExecuteDate))
                    {
                        string msg = Properties.ResourcesMsg.mConfirmTooLargeCounterValue;
                        if (Message.MsgConfirm.Show(string.Format(msg, string.Format("{0:0.##########}",
                            i.CurrentJobHistoryCounterRecord.CounterValue))) == MessageBoxResult.No)
                            return false;
                    }
                }
            }

            bool isOverExecution;
            bool executionResult;
            // On success the callback gets the service's executionResult. On failure caused by
            // over-execution the store item editor opens so the quantities can be adjusted, and
            // false is still returned.
            successExecuteJob = new JobHistoryRecordService().ExecuteJob(JobHistoryRecord,
                CurrentJobPlan, out isOverExecution, out executionResult, JobOrderItem);
            if (successExecuteJob)
                _onExecuted?.Invoke(executionResult);
            
            else if (isOverExecution)
                OnEditStoreItemListUsedForExecutingCommand_Executed();
            
            return successExecuteJob;
        }

        public void OnExecuteCommand_Executed()
        {
            // The view closes only after a successful save, so a declined confirmation or a failed
            // save keeps it open.
            if (ExecuteJob())
            {
                IsCloseView = true;
            }
        }

        private void OnEditStoreItemListUsedForExecutingCommand_Executed()
        {
            // The editor starts from a copy of the current items. Afterwards the result is always
            // read back from its reserve panel, even when the form did not load and was never
            // shown, and is then reduced by GetConsumptionForJobPlan.
            List<UI_ReserveForJobPlan> list = UsedStoreItems != null ? ((IEnumerable<UI_ReserveForJobPlan>)UsedStoreItems.SourceCollection)
                .Cast<UI_ReserveForJobPlan>().ToList() : new List<UI_ReserveForJobPlan>();
            var storeItemsEditor = new UsedSparesForm(CurrentJob, CurrentJobPlan, new ObservableCollection<UI_ReserveForJobPlan>(list));
            if (storeItemsEditor.IsLoadedSuccessful) storeItemsEditor.ShowDialog();

            ObservableCollection<UI_ReserveForJobPlan> reserve = UI_ReserveForJobPlan.
                GetConsumptionForJobPlan(storeItemsEditor.reservePanel.ReservesForJobPlan);
            GenerateUsedStoreItems(reserve.ToList());
        }

        private void OnBeginModificationFileListCommand_Executed()
        {
            // Works like the store item editor: a copy of the current files goes in, and the
            // panel's list replaces FileList after the dialog closes.
            List<PMS_FileInfoManagedByShip> list = FileList != null
                    ? ((IEnumerable<PMS_FileInfoManagedByShip>)FileList.SourceCollection).Cast<PMS_FileInfoManagedByShip>().ToList()
                    : new List<PMS_FileInfoManagedByShip>();
            var fileListForm = new FileInfoManagedByShipListForm(new ObservableCollection<PMS_FileInfoManagedByShip>(list));
            fileListForm.ShowDialog();

            ObservableCollection<PMS_FileInfoManagedByShip> files = fileListForm.attachedFilesPanel.FileList;
            GenerateAttachedFileList(files.ToList());
        }
        #endregion

        #region Validation
        /// <summary>
        /// The date is required only when no calendar counter supplies it. JobDoneInfo is checked
        /// with the bounds 1 and 1500.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(ActualExecuteDate):
                        if (HasCalendarPeriod)
                            return null;
                        return MVVMHelper.Validators.ValidatorVM.CheckOnNull(ActualExecuteDate);

                    case nameof(JobDoneInfo):
                        return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(JobDoneInfo, 1, 1500);

                    default:
                        return null;
                }
            }
        }
        #endregion

        #region Shared Methods
        /// <summary>
        /// Returns true when any of the three is present: non-blank done info, at least one store
        /// item, or at least one file.
        /// </summary>
        public bool WasChanged()
        {
            if (!string.IsNullOrWhiteSpace(JobHistoryRecord.JobDoneInfo))
                return true;
            else if (UsedStoreItems != null && UsedStoreItems.Count > 0)
                return true;
            else if (FileList != null && FileList.Count > 0)
                return true;
            return false; 
        }

        /// <summary>
        /// The focus flag is raised before deciding. With changes, closing depends on
        /// ComplateAction's result, otherwise the window closes.
        /// </summary>
        private bool ExecuteJobViewModel_OnClosingWindow()
        {
            if (successExecuteJob)
                return true;

            IsFocusedToFinishEnter = true;
            if (WasChanged()) return ComplateAction();
            else return true;
        }

        /// <summary>
        /// Uses Edit mode with ExecuteJob as the completing action, so the same validation and
        /// confirmations apply as for the command.
        /// </summary>
        protected virtual bool ComplateAction()
        {
            return WindowActionsCompletion.Complate(ActionMode.Edit, null, () =>
            {
                return ExecuteJob();
            });
        }
        #endregion
    }
}
