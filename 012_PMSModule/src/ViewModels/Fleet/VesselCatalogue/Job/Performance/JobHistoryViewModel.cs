/*
 * Shows the history records of one job for a chosen date range and feeds the selected record to a
 * details panel. The constructor builds the child view models and then sets up the Period, whose
 * PeriodChanged handler reloads the records through JobHistoryRecordService into a fresh
 * ListCollectionView. Each reload subscribes CurrentChanged on the new view and re-selects the
 * record passed to the constructor, so selection changes reach
 * DetailedInfoAboutJobHistoryRecordVM. Two commands open popups: one for the current record's
 * change info and one for the statistic settings.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using PMSModule.UIEntities;
using PMSModule.ViewModels.MainForm.Settings;
using PMSModule.ViewModels.Services.Jobs;
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary> Модель представления истории задания </summary>
    internal class JobHistoryViewModel : NotificationObject
    {
        #region Fields
        UI_Job _CurrentJob;
        ListCollectionView _JobHistoryRecordList;
        DetailedInfoAboutJobHistoryRecordViewModel _DetailedInfoAboutJobHistoryRecordVM;
        SettingsForStatisticsPanelViewModel _SettingsForStatisticsPanelVM;
        Period _CurrentPeriod;
        bool _ShowChangeInfoPopup;
        bool _ShowStitisticSettingsPopup;
        #endregion //Fields

        #region Properties
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }
        public DelegateCommand ShowStitisticSettingsPopupCommand { get; set; }
        public UI_Job CurrentJob
        {
            get { return _CurrentJob; }
            private set
            {
                _CurrentJob = value;
                RaisePropertyChanged(() => CurrentJob);
            }
        }
        public ListCollectionView JobHistoryRecordList
        {
            get { return _JobHistoryRecordList; }
            private set
            {
                _JobHistoryRecordList = value;
                RaisePropertyChanged(() => JobHistoryRecordList);
            }
        }
        public DetailedInfoAboutJobHistoryRecordViewModel DetailedInfoAboutJobHistoryRecordVM
        {
            get { return _DetailedInfoAboutJobHistoryRecordVM; }
            private set
            {
                _DetailedInfoAboutJobHistoryRecordVM = value;
                RaisePropertyChanged(() => DetailedInfoAboutJobHistoryRecordVM);
            }
        }
        public SettingsForStatisticsPanelViewModel SettingsForStatisticsPanelVM
        {
            get { return _SettingsForStatisticsPanelVM; }
            private set
            {
                _SettingsForStatisticsPanelVM = value;
                RaisePropertyChanged(() => SettingsForStatisticsPanelVM);
            }
        }
        public Period CurrentPeriod
        {
            get { return _CurrentPeriod; }
            set
            {
                _CurrentPeriod = value;
                RaisePropertyChanged(() => CurrentPeriod);
            }

        }
        /// <summary>
        /// Record passed in by the caller; kept for the object's lifetime, so every reload tries to
        /// select it again.
        /// </summary>
        UI_JobHistoryRecord _SelectRecord { get; set; }
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;
                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }
        public bool ShowStitisticSettingsPopup
        {
            get { return _ShowStitisticSettingsPopup; }
            set
            {
                _ShowStitisticSettingsPopup = value;
                RaisePropertyChanged(() => ShowStitisticSettingsPopup);
            }
        }
        /// <summary>
        /// True only when the running module is the Company or the Ship module.
        /// </summary>
        public bool IsShowRequisition => AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship;
        #endregion //Properties

        #region  Constructor and Init  
        /// <summary>
        /// The details VM is created before Period_Initialize because a load can raise
        /// CurrentChanged, and that handler does nothing while DetailedInfoAboutJobHistoryRecordVM
        /// is null.
        /// </summary>
        public JobHistoryViewModel(UI_Job job, DateTime? dateFrom = default, DateTime? dateTo = default, UI_JobHistoryRecord selectRecord = default)
        {
            CurrentJob = job;
            _SelectRecord = selectRecord;
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);
            UI_JobStatisticSettingFactory.Load_JobStatisticSetting();
            SettingsForStatisticsPanelVM = new SettingsForStatisticsPanelViewModel();
            ShowStitisticSettingsPopupCommand = new DelegateCommand(OnShowStitisticSettingsPopup);
            DetailedInfoAboutJobHistoryRecordVM = new DetailedInfoAboutJobHistoryRecordViewModel();
            Period_Initialize(dateFrom, dateTo);
        }
        /// <summary>
        /// With both dates, the range is set exactly; if either is missing, a relative period of
        /// HistoryPeriodMounth months back from now is used, passed as a negative count.
        /// </summary>
        void Period_Initialize(DateTime? dateFrom = default, DateTime? dateTo = default)
        {
            CurrentPeriod = new Period();
            // Subscription comes first so any PeriodChanged raised by the initial SetPeriod
            // already reaches the loader.
            CurrentPeriod.PeriodChanged += Period_PeriodChanged;
            if (dateFrom.HasValue && dateTo.HasValue)
                CurrentPeriod.SetPeriod(dateFrom.Value, dateTo.Value);
            else
                CurrentPeriod.SetPeriod(-ModuleSettings.HistoryPeriodMounth);
        }
        /// <summary>
        /// Returns false without touching the list when there is no job or period; otherwise
        /// returns whether a view now exists.
        /// </summary>
        private bool JobHistoryRecordList_Load()
        {
            if (CurrentJob == null || CurrentPeriod == null) return false;
            List<UI_JobHistoryRecord> list = new JobHistoryRecordService().GetHistoryForJobForPeriod(CurrentJob, CurrentPeriod, true);
            if (list != null)
            {
                // A new view is built on each load, so the CurrentChanged subscription below has
                // to be repeated every time.
                JobHistoryRecordList = new ListCollectionView(list);
                JobHistoryRecordList.CurrentChanged += JobHistoryRecordList_CurrentChanged;
                // MoveCurrentTo matches by item equality; if the record is not in the new list,
                // the view ends up with no current item.
                if (_SelectRecord != null)
                    JobHistoryRecordList.MoveCurrentTo(_SelectRecord);

                JobHistoryRecordList.Refresh();
            }
            else
                JobHistoryRecordList = null;

            return JobHistoryRecordList != null;
        }

        /// <summary>
        /// Pushes the view's current item to the details panel; anything that is not a
        /// UI_JobHistoryRecord, or no item at all, clears it with null.
        /// </summary>
        private void JobHistoryRecordList_CurrentChanged(object sender, EventArgs e)
        {
            if (DetailedInfoAboutJobHistoryRecordVM == null) return;
            if (JobHistoryRecordList != null)
                DetailedInfoAboutJobHistoryRecordVM.SetJobHistoryRecord(JobHistoryRecordList.CurrentItem as UI_JobHistoryRecord);
            else
                DetailedInfoAboutJobHistoryRecordVM.SetJobHistoryRecord(null);
        }
        private void Period_PeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            JobHistoryRecordList_Load();
        }
        /// <summary>
        /// The popup opens only when there is a current record and the service reports that its
        /// change info was loaded.
        /// </summary>
        private void OnShowChageInfoPopup()
        {
            if (JobHistoryRecordList == null || JobHistoryRecordList.CurrentItem == null) return;
            UI_JobHistoryRecord item = JobHistoryRecordList.CurrentItem as UI_JobHistoryRecord;
            if (item != null && new JobHistoryRecordService().LoadChangeInfo(item))
                ShowChangeInfoPopup = true;
        }
        private void OnShowStitisticSettingsPopup()
        {
            ShowStitisticSettingsPopup = true;
        }
        #endregion //Constructor and Init  

    }
}
