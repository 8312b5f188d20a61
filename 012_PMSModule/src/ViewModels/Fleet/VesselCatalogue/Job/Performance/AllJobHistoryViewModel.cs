/*
 * Lists a ship's job history records for a chosen period and loads them on a BackgroundWorker. It
 * filters the loaded view by job type, partition and responsible rank, and passes the visible
 * records to a statistics view model. A period change starts JobHistoryRecordList_Load, which
 * either runs the worker or, if it is busy, cancels it and flags a reload. The completion handler
 * then reloads, reports an error, or builds a new ListCollectionView and calls Filter. Filter
 * changes come in as callbacks and only re-run Filter, which recounts statistics only while no
 * load is running. The view's current item drives the detail panel and the change-info and
 * history-form commands.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices;
using DBServices.PMS;
using Microsoft.Practices.Prism.ViewModel;
using MVVMHelper.Extensions;
using PMSModule.Properties;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using PMSModule.ViewModels.MainForm.Settings;
using PMSModule.ViewModels.Services.Jobs;
using PMSModule.UIEntities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using UI;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    class AllJobHistoryViewModel : NotificationObject
    {
        #region Commands

        public Microsoft.Practices.Prism.Commands.DelegateCommand ShowStatisticsCommand { get; set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand ShowChageInfoPopupCommand { get; set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenJobHistoryFormCommand { get; set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand ShowStitisticSettingsPopupCommand { get; set; }

        #endregion

        #region Prop
        ListCollectionView _JobHistoryRecordList;
        public ListCollectionView JobHistoryRecordList
        {
            get { return _JobHistoryRecordList; }
            private set { _JobHistoryRecordList = value; RaisePropertyChanged(() => JobHistoryRecordList); }
        }

        DetailedInfoAboutJobHistoryRecordViewModel _DetailedInfoAboutJobHistoryRecordVM;
        public DetailedInfoAboutJobHistoryRecordViewModel DetailedInfoAboutJobHistoryRecordVM
        {
            get { return _DetailedInfoAboutJobHistoryRecordVM; }
            private set { _DetailedInfoAboutJobHistoryRecordVM = value; RaisePropertyChanged(() => DetailedInfoAboutJobHistoryRecordVM); }
        }

        public StatisticPerformanceJobViewModel StatisticPerformanceJobVM { get; set; }

        SettingsForStatisticsPanelViewModel _SettingsForStatisticsPanelVM;
        public SettingsForStatisticsPanelViewModel SettingsForStatisticsPanelVM
        {
            get { return _SettingsForStatisticsPanelVM; }
            private set { _SettingsForStatisticsPanelVM = value; RaisePropertyChanged(() => SettingsForStatisticsPanelVM); }
        }

        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }

        Period _CurrentPeriod;
        public Period CurrentPeriod
        {
            get { return _CurrentPeriod; }
            set { _CurrentPeriod = value; RaisePropertyChanged(() => CurrentPeriod); }
        }

        bool _ShowChangeInfoPopup;
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set { _ShowChangeInfoPopup = value; RaisePropertyChanged(() => ShowChangeInfoPopup); }
        }

        bool _ShowStatisticsInfoPopup;
        public bool ShowStatisticsInfoPopup
        {
            get { return _ShowStatisticsInfoPopup; }
            set { _ShowStatisticsInfoPopup = value; RaisePropertyChanged(() => ShowStatisticsInfoPopup); }
        }

        bool _ShowStitisticSettingsPopup;
        public bool ShowStitisticSettingsPopup
        {
            get { return _ShowStitisticSettingsPopup; }
            set { _ShowStitisticSettingsPopup = value; RaisePropertyChanged(() => ShowStitisticSettingsPopup); }
        }

        bool _ShowWaiting;
        public bool ShowWaiting
        {
            get { return _ShowWaiting; }
            set { _ShowWaiting = value; RaisePropertyChanged(() => ShowWaiting); }
        }

        /// <summary>
        /// True only when the application runs as the Ship or Company module; any other module
        /// value makes this false.
        /// </summary>
        public bool IsShowRequisition
        {
            get
            {
                return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
                    || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company;
            }
        }

        #endregion

        public AllJobHistoryViewModel()
        {
            // Filter is handed in as three callbacks, so changing those conditions re-runs the
            // view filter and statistics without reloading. Status, job-name and object search are
            // switched off because isInFilter checks only job type, partition and responsible.
            JobFilterAndSearchConditionVM = new JobFilterAndSearchConditionViewModel(Filter, Filter, Filter, null, null) { ShowStatusFilter = false, ShowJobNameSearch = false, ShowObjectSearch = false };

            UI_JobStatisticSettingFactory.Load_JobStatisticSetting();
            SettingsForStatisticsPanelVM = new SettingsForStatisticsPanelViewModel();
            ShowStitisticSettingsPopupCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnShowStitisticSettingsPopup);

            // InitializeVM must run before the first load, because JobHistoryRecordList_Load does
            // nothing while the period or the worker is still null.
            InitializeVM();

            // Filter callbacks raised while the filters load return early, because the list is
            // still null; the first real filtering happens when the load below completes.
            JobFilterAndSearchConditionVM.LoadFilters();
            JobHistoryRecordList_Load();
        }

        private void InitializeVM()
        {
            ShowStatisticsCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnShowStatistics);
            ShowChageInfoPopupCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnShowChageInfoPopup);
            OpenJobHistoryFormCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenJobHistoryForm);

            DetailedInfoAboutJobHistoryRecordVM = new DetailedInfoAboutJobHistoryRecordViewModel();
            StatisticPerformanceJobVM = new StatisticPerformanceJobViewModel();

            // The period is set up before the worker exists, so any PeriodChanged raised here
            // reaches JobHistoryRecordList_Load and is skipped; the constructor starts the first
            // load itself.
            Period_Initialize();

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoLoadingJobHistoryRecordList);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_LoadingJobHistoryRecordListCompleted);
            // Cancellation must be enabled for backgroundWorker_CancelIfRunning to interrupt a
            // running load when the period changes again.
            _backgroundWorker.WorkerSupportsCancellation = true;
        }

        private void Period_Initialize()
        {
            CurrentPeriod = new Period();
            // The handler is attached before SetPeriod, and SetPeriod is given the
            // HistoryPeriodMounth setting with its sign negated.
            CurrentPeriod.PeriodChanged += Period_PeriodChanged;
            CurrentPeriod.SetPeriod(-ModuleSettings.HistoryPeriodMounth);
        }

        private void JobHistoryRecordList_Load()
        {
            // Skips the load until the period, the filter view model and the worker all exist.
            if ((CurrentPeriod!=null)
                &&(JobFilterAndSearchConditionVM!=null)
                &&(_backgroundWorker != null))
            {
                // A BackgroundWorker cannot be started while busy, so a running load is cancelled
                // and flagged to restart from the completion handler; an idle worker starts at
                // once.
                if(!backgroundWorker_CancelIfRunning(true))
                    _backgroundWorker.RunWorkerAsync();
            }
        }

        private void JobHistoryRecordList_Initialize(List<UI_JobHistoryRecord> jobHistRecords)
        {
            // Each load replaces the view with a new one, so the CurrentChanged handler has to be
            // attached again every time.
            JobHistoryRecordList = new ListCollectionView(jobHistRecords);
            JobHistoryRecordList.CurrentChanged += JobHistoryRecordList_CurrentChanged;
        }

        void JobHistoryRecordList_CurrentChanged(object sender, EventArgs e)
        {
            // CurrentItem is cast with as, so a non-record item or no selection clears the detail
            // panel.
            if (DetailedInfoAboutJobHistoryRecordVM == null) return;

            if (JobHistoryRecordList != null)
                DetailedInfoAboutJobHistoryRecordVM.SetJobHistoryRecord(JobHistoryRecordList.CurrentItem as UI_JobHistoryRecord);
            else
                DetailedInfoAboutJobHistoryRecordVM.SetJobHistoryRecord(null);
        }

        void CountStatistic()
        {
            // Enumerating the ListCollectionView yields only items that pass the current Filter,
            // so statistics cover the filtered records. With no list, an empty set is counted.
            List<UI_JobHistoryRecord> jobHistoryRecords = new List<UI_JobHistoryRecord>();
            if (JobHistoryRecordList != null)
            {
                foreach (UI_JobHistoryRecord jhr in JobHistoryRecordList)
                {
                    jobHistoryRecords.Add(jhr);
                }
            }
            // DateFrom and DateTo are read with .Value, so both period dates must be set before
            // statistics are counted.
            StatisticPerformanceJobVM.CountStatistic(CurrentPeriod.DateFrom.Value, CurrentPeriod.DateTo.Value, jobHistoryRecords);
        }

        void ResetStatistic()
        {
            // Counts statistics for the current period over an empty list; the completion handler
            // uses this when the load reports an exception.
            StatisticPerformanceJobVM.CountStatistic(CurrentPeriod.DateFrom.Value, CurrentPeriod.DateTo.Value, new List<UI_JobHistoryRecord>());
        }


        #region backgroundWorker

        /// <summary>
        /// Created in InitializeVM; its IsBusy state gates both loading and filtering.
        /// </summary>
        BackgroundWorker _backgroundWorker = null;

        /// <summary>
        /// Runs off the UI thread; the period is read here and the loaded records are passed to
        /// the completion handler.
        /// </summary>
        void backgroundWorker_DoLoadingJobHistoryRecordList(object sender, DoWorkEventArgs e)
        {
            ShowWaiting = true;
            Exception exception;
            List<UI_JobHistoryRecord> jobHistRecords = new JobHistoryRecordService().GetJobHistoryForShipByPeriod(CurrentPeriod,true, out exception);
            // On a load error the records and the exception are passed to the completion handler,
            // which still sets the list and resets the statistics.
            if (exception != null)
            {
                e.Result = new Tuple<List<UI_JobHistoryRecord>, Exception>(jobHistRecords, exception);
            }
            else
            {
                // A cancellation requested during the database call discards the loaded records.
                // The completion handler then restarts the load or hides the waiting indicator.
                if (_backgroundWorker.CancellationPending) { e.Cancel = true; }
                else
                {
                    e.Result = new Tuple<List<UI_JobHistoryRecord>, Exception>(jobHistRecords, null);
                    if (exception != null) { return; }
                    if (_backgroundWorker.CancellationPending) { e.Cancel = true; } 
                }
            }
        }

        void backgroundWorker_LoadingJobHistoryRecordListCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The run-again flag is checked even when the load was not cancelled. A load that
            // finished before CancelAsync took effect is discarded and a fresh one starts, so the
            // list follows the latest period.
            if (e.Cancelled || _backgroundWorkerRunAgainAfterCanceled)
            {
                if (_backgroundWorkerRunAgainAfterCanceled)
                {
                    _backgroundWorkerRunAgainAfterCanceled = false;
                    // The flag is cleared before reloading, so the next completion is handled
                    // normally unless another period change sets it again.
                    JobHistoryRecordList_Load();
                }
                else
                    ShowWaiting = false;
            }
            else
            {
                ShowWaiting = false;
                if (e.Error != null)
                {
                    // e.Error holds an exception thrown inside DoWork; the previous list stays in
                    // place.
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Full, e.Error, true);
                    return;
                }
                Tuple<List<UI_JobHistoryRecord>, Exception> result = e.Result as Tuple<List<UI_JobHistoryRecord>, Exception>;
                if (result.Item2 != null)
                {
                    // Records returned together with the exception are still shown, but statistics
                    // are reset to an empty count rather than computed from them.
                    if (result.Item1 != null)
                        JobHistoryRecordList_Initialize(result.Item1);
                    ResetStatistic();
                    new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Full, result.Item2, true);
                }
                else
                {
                    // BackgroundWorker clears IsBusy before raising RunWorkerCompleted, so Filter
                    // is not blocked here and applies the predicate and counts statistics.
                    JobHistoryRecordList_Initialize(result.Item1);
                    if (JobHistoryRecordList != null)
                        Filter();
                }
            }
        }

        /// <summary>
        /// Set when a busy load is cancelled; tells the completion handler to start another load
        /// instead of using the result.
        /// </summary>
        bool _backgroundWorkerRunAgainAfterCanceled = false;
        /// <summary>
        /// Returns true when a load was running and cancellation was requested, and false when the
        /// worker was idle and the caller may start it.
        /// </summary>
        bool backgroundWorker_CancelIfRunning(bool needRunAgain)
        {
            if (_backgroundWorker.IsBusy)
            {
                _backgroundWorkerRunAgainAfterCanceled = needRunAgain;
                _backgroundWorker.CancelAsync();
                return true;
            }
            else
                return false;
        }

        #endregion

        void Filter()
        {
            if (_backgroundWorker.IsBusy)//если данные еще загружаются
                return;
            else if (JobHistoryRecordList == null)
                return;
            else
            {
                // Assigning Filter makes the view re-evaluate isInFilter for every item, and
                // statistics are then counted from the filtered view.
                JobHistoryRecordList.Filter = isInFilter;
                if (_backgroundWorker.IsBusy)//если данные еще загружаются
                    return;
                CountStatistic();
            }
        }

        bool isInFilter(object obj)
        {
            // Anything that is not a UI_JobHistoryRecord is hidden, and with no filter view model
            // every record is shown.
            if (!(obj is UI_JobHistoryRecord)) return false;

            UI_JobHistoryRecord jrh = obj as UI_JobHistoryRecord;
            if (jrh == null)
                return false;
            if (JobFilterAndSearchConditionVM == null)
                return true;

            #region JobType
            // For each of the three conditions, None keeps only records with no value and Class
            // keeps records whose id equals the chosen item's Id. Any other Type leaves the record
            // in, and a record must pass all three. For example, a job-type Class filter with Id 5
            // hides a record whose job type id is 7.
            switch (JobFilterAndSearchConditionVM.JobType.Type)
            {
                case (UI_TypeItem.None):
                    if (jrh.Job.IdJobType != null) return false;//если установлен какой-либо фильтр
                    break;
                case (UI_TypeItem.Class):
                    if (jrh.Job.IdJobType != JobFilterAndSearchConditionVM.JobType.ItemObject.Id) return false;//если не соответствует фильтру
                    break;
            }
            #endregion
            #region Partition
            switch (JobFilterAndSearchConditionVM.Partition.Type)
            {
                case (UI_TypeItem.None):
                    if (jrh.Job.Object.IdPartition != null) return false;//если установлен какой-либо фильтр
                    break;
                case (UI_TypeItem.Class):
                    if (jrh.Job.Object.IdPartition != JobFilterAndSearchConditionVM.Partition.ItemObject.Id) return false;//если не соответствует фильтру
                    break;
            }
            #endregion
            #region Responsible
            switch (JobFilterAndSearchConditionVM.Responsible.Type)
            {
                case (UI_TypeItem.None):
                    if (jrh.IdResponsible != null) return false;//если установлен какой-либо фильтр
                    break;
                case (UI_TypeItem.Class):
                    // Responsible is matched by rank. A record with no responsible is hidden;
                    // otherwise Responsible.IdRank must equal the chosen item's Id.
                    if ((jrh.IdResponsible==null)
                        ||(jrh.Responsible.IdRank != JobFilterAndSearchConditionVM.Responsible.ItemObject.Id))//если не соответствует фильтру
                        return false;
                    break;
            }
            #endregion

            return true;
        }

        void Period_PeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            // Both dates are ignored, because the load reads CurrentPeriod itself.
            JobHistoryRecordList_Load();
        }

        void OnShowStatistics()
        {
            ShowStatisticsInfoPopup = true;
        }

        void OnShowStitisticSettingsPopup()
        {
            ShowStitisticSettingsPopup = true;
        }

        void OnShowChageInfoPopup()
        {
            if ((JobHistoryRecordList == null)
                || (JobHistoryRecordList.CurrentItem == null))
                return;

            // The popup opens only when the service reports that change info was loaded into the
            // record.
            UI_JobHistoryRecord jhr = JobHistoryRecordList.CurrentItem as UI_JobHistoryRecord;
            if (jhr != null)
                if (new JobHistoryRecordService().LoadChangeInfo(jhr))
                    ShowChangeInfoPopup = true;
        }

        void OnOpenJobHistoryForm()
        {
            if ((JobHistoryRecordList == null)
                || (JobHistoryRecordList.CurrentItem == null))
                return;

            UI_JobHistoryRecord jhr = JobHistoryRecordList.CurrentItem as UI_JobHistoryRecord;
            if ((jhr != null)
                && (jhr.Job != null))
                ViewCreator.JobHistoryForm_Show(jhr.Job, CurrentPeriod.DateFrom, CurrentPeriod.DateTo, jhr);
        }
    }

    /// <summary>
    /// Orders history records by their jobs' object through a new JobComparerByObject, copying this
    /// comparer's SortDirection on each call. If either item is not a UI_JobHistoryRecord, the two
    /// compare as equal.
    /// </summary>
    public class JobHistoryRecordComparerByObject : ICustomComparer, IComparer
    {
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            UI_JobHistoryRecord jhrx = x as UI_JobHistoryRecord;
            UI_JobHistoryRecord jhry = y as UI_JobHistoryRecord;

            if ((jhrx == null)
                || (jhry == null))
                return 0;
            else
            {
                JobComparerByObject jCmp = new JobComparerByObject();
                jCmp.SortDirection = this.SortDirection;
                return jCmp.Compare(jhrx.Job, jhry.Job);
            }
        }   
    }
}
