/*
 * Abstract base for performance job windows. Derived classes supply the history record, counter
 * records, responsible list and extra data through four abstract hooks, and LoadAndGenerateVMData
 * calls them in a fixed order, stopping at the first failure. The close and settings-popup
 * commands only set bool properties, leaving the reaction to whatever binds to them. Validation
 * combines the base checks with each counter record's own IsValid.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using MVVMHelper;
using PMSModule.UI.Job;
using PMSModule.ViewModels.MainForm.Settings;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    public abstract class PerformanceJobBaseViewModel : ViewModelBaseSolutions.UIEntityHelper.NotificationObjectWithDataErrorInfo
    {
        #region Properties
        #region Commands
        public DelegateCommand CloseWindowCommand { get; private set; }
        
        public DelegateCommand ShowStitisticSettingsPopupCommand { get; set; }
        #endregion
        #endregion

        #region 
        #region Entities
        public PMSModule.UIEntities.UI_Job CurrentJob { get; private set; }

        private UI_JobHistoryRecord _JobHistoryRecord;
        public UI_JobHistoryRecord JobHistoryRecord
        {
            get { return _JobHistoryRecord; }
            set
            {
                _JobHistoryRecord = value;
                RaisePropertyChanged(() => JobHistoryRecord);
            }
        }
        #endregion

        #region VM Entities
        private JobHistoryCounterRecordListViewModel _JobHistoryCounterRecordListVM;
        public JobHistoryCounterRecordListViewModel JobHistoryCounterRecordListVM
        {
            get { return _JobHistoryCounterRecordListVM; }
            set
            {
                _JobHistoryCounterRecordListVM = value;
                RaisePropertyChanged(() => JobHistoryCounterRecordListVM);
            }
        }

        private SettingsForStatisticsPanelViewModel _SettingsForStatisticsPanelVM;
        public SettingsForStatisticsPanelViewModel SettingsForStatisticsPanelVM
        {
            get { return _SettingsForStatisticsPanelVM; }
            private set
            {
                _SettingsForStatisticsPanelVM = value;
                RaisePropertyChanged(() => SettingsForStatisticsPanelVM);
            }
        }

        private bool _ShowStitisticSettingsPopup;
        public bool ShowStitisticSettingsPopup
        {
            get { return _ShowStitisticSettingsPopup; }
            set
            {
                _ShowStitisticSettingsPopup = value;
                RaisePropertyChanged(() => ShowStitisticSettingsPopup);
            }
        }
        #endregion

        #region Entities Lists
        private System.Windows.Data.ListCollectionView _ResponsibleList;
        public System.Windows.Data.ListCollectionView ResponsibleList 
        {
            get { return _ResponsibleList; }
            set
            {
                _ResponsibleList = value;
                RaisePropertyChanged(() => ResponsibleList);
            }
        }
        #endregion
        #endregion

        #region Calendar
        /// <summary>
        /// A plain auto-property that raises no notification itself;
        /// JobHistoryCounterRecordVMList_Generate raises its change event along with
        /// HasCalendarPeriod.
        /// </summary>
        public JobHistoryCounterRecordBaseViewModel CalendarJobHistoryCounterRecord { get; set; }
        public bool HasCalendarPeriod
        {
            get { return CalendarJobHistoryCounterRecord != null; }
        }
        #endregion

        public bool HasPeriods
        {
            // Yields false when the job or its period list is null, and also for an empty list;
            // true only for at least one period.
            get { return CurrentJob != null && CurrentJob.PeriodList != null ? CurrentJob.PeriodList.Count > 0 : false; }
        }
        #region Methods

        protected abstract UI_JobHistoryRecord PrepareJobHistoryRecord();
        protected abstract bool LoadAdditionally();
        protected abstract bool LoadResponsibleList();
        protected abstract List<JobHistoryCounterRecordBaseViewModel> GetJobHistoryCounterRecordVMList();
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeVM is virtual and runs here, so an override in a derived class runs before
        /// that derived constructor's own body.
        /// </summary>
        public PerformanceJobBaseViewModel(PMSModule.UIEntities.UI_Job job)
        {
            CurrentJob = job;
            InitializeVM();
        }
        #endregion

        #region Initializers
        protected virtual void InitializeVM()
        {
            // Neither command is given a can-execute check, so both stay enabled at all times.
            CloseWindowCommand = new DelegateCommand(OnCloseWindowCommand_Executed);
            ShowStitisticSettingsPopupCommand = new DelegateCommand(OnShowStitisticSettingsPopup);
        }

        /// <summary>
        /// The order is: settings, record, counter list, extra data, responsible list. A null
        /// record returns false before the counter list is rebuilt, so the previous list view model
        /// stays. The last two hooks run after the list exists and may use it. The focus flag is
        /// set only when every step succeeds.
        /// </summary>
        protected virtual bool LoadAndGenerateVMData()
        {
            #region Load Statistic Settings
            UI_JobStatisticSettingFactory.Load_JobStatisticSetting();
            SettingsForStatisticsPanelVM = new SettingsForStatisticsPanelViewModel();
            #endregion

            #region JobHistRecord
            JobHistoryRecord = PrepareJobHistoryRecord();
            if (JobHistoryRecord == null) return false;
            #endregion
            // HasPeriods has no setter, so its change is announced by hand here.
            RaisePropertyChanged(() => HasPeriods);

            JobHistoryCounterRecordVMList_Generate();

            if (!LoadAdditionally()) return false;
            if (!LoadResponsibleList()) return false;

            IsFocusedToStartModify = true;

            return true;
        }
        /// <summary>
        /// Protected so derived classes can rebuild the counter list later, for example after
        /// changing JobHistoryRecord. The new list view model always takes the record's current
        /// value.
        /// </summary>
        protected void JobHistoryCounterRecordVMList_Generate()
        {
            #region CounterRecords
            List<JobHistoryCounterRecordBaseViewModel> jobHistoryCounterRecordVMList = GetJobHistoryCounterRecordVMList();
            JobHistoryCounterRecordListVM =
                new JobHistoryCounterRecordListViewModel(JobHistoryRecord, jobHistoryCounterRecordVMList);

            // These two notifications let bindings pick up any calendar record assigned before
            // this point, since the auto-property does not announce changes.
            RaisePropertyChanged(() => CalendarJobHistoryCounterRecord);
            RaisePropertyChanged(() => HasCalendarPeriod);
            #endregion
        }
        #endregion

        #region Private Properties
        private bool _IsFocusedToStartModify;
        public bool IsFocusedToStartModify
        {
            get { return _IsFocusedToStartModify; }
            set
            {
                _IsFocusedToStartModify = value;
                RaisePropertyChanged(() => IsFocusedToStartModify);
            }
        }
        #endregion

        #region Handlers
        private bool _IsCloseView;
        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }
        /// <summary>
        /// Only raises the flag; actually closing is left to whatever observes IsCloseView.
        /// </summary>
        private void OnCloseWindowCommand_Executed()
        {
            IsCloseView = true;
        }
        private void OnShowStitisticSettingsPopup()
        {
            ShowStitisticSettingsPopup = true;
        }
        #endregion

        #region IDataErrorInfo implementation
        /// <summary>
        /// The counter records are checked only after the base validation passes. A missing list
        /// view model or a null collection counts as valid. Example: with three records where the
        /// second is invalid, the method returns false at the second and never checks the third.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid()) return false;

            if (JobHistoryCounterRecordListVM == null) return true;
            if (JobHistoryCounterRecordListVM.JobHistoryCounterRecords == null) return true;

            // Iterating SourceCollection means sorting or filtering in the view cannot hide a
            // record from validation. The Cast throws if an element is not a
            // JobHistoryCounterRecordBaseViewModel.
            foreach (var i in JobHistoryCounterRecordListVM.JobHistoryCounterRecords.SourceCollection.Cast<JobHistoryCounterRecordBaseViewModel>())
            {
                if (!i.IsValid()) return false;
            }
            return true;
        }
        #endregion
    }
}
