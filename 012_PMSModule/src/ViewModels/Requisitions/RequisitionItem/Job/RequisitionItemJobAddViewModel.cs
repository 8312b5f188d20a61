/*
 * Drives the dialog for adding jobs to a requisition: it owns the job panel, the job filter view
 * model and the planned-date period, and turns the checked jobs into job order items. The
 * constructor order matters. The panel must exist before LoadJobFilters binds the filter callbacks
 * to its LoadJobListByFilter method, and the filter view model is then handed to the panel, which
 * will not reload without it. Period and calendar-only changes only re-filter the loaded list,
 * while LoadAllJobListPanelVMByFilters fetches the list again. Add and Cancel both close the view,
 * and closing cancels any load in progress.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using MVVMHelper;
using MVVMHelper.WindowExtension;
using PMSModule.UI.Requisition;
using PMSModule.UIEntities;
using System;
using System.Collections.Generic;
using ViewModelBaseSolutions.ModifyVM;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Job
{
    class RequisitionItemJobAddViewModel : NotificationObject
    {
        #region Command
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand AddCommand { get; private set; }
        #endregion Command

        #region ViewProperties
        public RequisitionItemAddJobPanelViewModel RequisitionItemAddJobPanelVM { get; private set; }
        #endregion ViewProperties

        #region Delegates
        /// <summary>
        /// Receives each new job order item built from a checked job, once per job.
        /// </summary>
        private Action<UI_JobOrderItem> _AddItem { get; set; }
        /// <summary>
        /// Called once with null after at least one item has been added.
        /// </summary>
        private ModifyTViewModel<UI_JobOrderItem>.AfterSavingChanges _AfterSavingChanges { get; set; }
        #endregion Delegates

        #region Constructor
        /// <summary>
        /// jobInfoLoad passes through to the panel's view command; addItem and afterSavingChanges
        /// are used by the Add command.
        /// </summary>
        public RequisitionItemJobAddViewModel(RequisitionItemAddJobPanelViewModel.JobInfoLoadMethod jobInfoLoad, Action<UI_JobOrderItem> addItem, ModifyTViewModel<UI_JobOrderItem>.AfterSavingChanges afterSavingChanges)
        {
            this._AddItem = addItem;
            this._AfterSavingChanges = afterSavingChanges;

            this.InitializeVM();

            // Must come before LoadJobFilters, whose callbacks are bound to this instance.
            this.RequisitionItemAddJobPanelVM = new RequisitionItemAddJobPanelViewModel(jobInfoLoad);

            this.LoadJobFilters();
            this.RequisitionItemAddJobPanelVM.JobFilterAndSearchConditionVM = this.JobFilterAndSearchConditionVM;

            // The property starts as null and is assigned only here, so += leaves _OnClosingWindow
            // as its only handler.
            this.OnClosingWindow += this._OnClosingWindow;
        }
        #endregion Constructor

        #region IsCloseView
        private bool _IsCloseView;
        public bool IsCloseView
        {
            get
            { return this._IsCloseView; }
            set
            {
                this._IsCloseView = value;
                this.RaisePropertyChanged(() => this.IsCloseView);
            }
        }
        #endregion IsCloseView

        #region OnClosingWindow
        public ClosingWindowEventHandler OnClosingWindow { get; private set; }
        #endregion OnClosingWindow

        #region JobFilters
        public PMSModule.ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        #endregion JobFilters

        #region IsShowJobsWithCalendarPeriodOnly
        private bool _IsShowJobsWithCalendarPeriodOnly;
        /// <summary>
        /// Turning this on applies the current period's bounds to the loaded list; turning it off
        /// passes null bounds, which disables the date condition.
        /// </summary>
        public bool IsShowJobsWithCalendarPeriodOnly
        {
            get
            { return this._IsShowJobsWithCalendarPeriodOnly; }
            set
            {
                this._IsShowJobsWithCalendarPeriodOnly = value;
                this.RaisePropertyChanged(() => this.IsShowJobsWithCalendarPeriodOnly);
                this.OnIsShowJobsWithCalendarPeriodOnlyChanged();
            }
        }
        #endregion IsShowJobsWithCalendarPeriodOnly

        #region PeriodForDateMustBePerformedBefore
        private BaseLib.AdditionalTypes.Period _PeriodForDateMustBePerformedBefore;
        public BaseLib.AdditionalTypes.Period PeriodForDateMustBePerformedBefore
        {
            get
            { return this._PeriodForDateMustBePerformedBefore; }
            set
            {
                this._PeriodForDateMustBePerformedBefore = value;
                this.RaisePropertyChanged(() => this.PeriodForDateMustBePerformedBefore);
            }
        }
        /// <summary>
        /// Passed to SetPeriod to set the initial date range.
        /// </summary>
        private const int PERIOD_FOR_DATE_MUST_BE_PEFOMED_BEFORE_ON_MONTH = 2;
        #endregion PeriodForDateMustBePerformedBefore

        #region Methods
        private void InitializeVM()
        {
            this.CancelCommand = new DelegateCommand(this.OnCancelCommand_Executed);
            this.AddCommand = new DelegateCommand(this.OnAddItems_Executed);

            this.PeriodForDateMustBePerformedBefore_Initialize();
        }

        /// <summary>
        /// Runs from InitializeVM before the panel exists, so any PeriodChanged raised by SetPeriod
        /// finds RequisitionItemAddJobPanelVM null and is ignored by the handler's check.
        /// </summary>
        private void PeriodForDateMustBePerformedBefore_Initialize()
        {
            this.PeriodForDateMustBePerformedBefore = new BaseLib.AdditionalTypes.Period();
            this.PeriodForDateMustBePerformedBefore.PeriodChanged += PeriodForDateMustBePerformedBefore_PeriodChanged;
            this.PeriodForDateMustBePerformedBefore.SetPeriod(RequisitionItemJobAddViewModel.PERIOD_FOR_DATE_MUST_BE_PEFOMED_BEFORE_ON_MONTH);
        }

        private void LoadJobFilters()
        {
            // Both filter callbacks are the panel's re-filter method, so a condition changed
            // through them re-filters the loaded list without refetching jobs.
            this.JobFilterAndSearchConditionVM = new Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel(this.RequisitionItemAddJobPanelVM.LoadJobListByFilter, this.RequisitionItemAddJobPanelVM.LoadJobListByFilter, null, null, null);
            this.JobFilterAndSearchConditionVM.ShowStatusFilter = false;
            this.JobFilterAndSearchConditionVM.ShowPartitionFilter = false;
            this.JobFilterAndSearchConditionVM.ShowJobNameSearch = false;
            this.JobFilterAndSearchConditionVM.ShowObjectSearch = false;
            this.JobFilterAndSearchConditionVM.LoadFilters();
        }

        /// <summary>
        /// Full reload from the data source. The date bounds are passed only while
        /// IsShowJobsWithCalendarPeriodOnly is on; otherwise both are null and no date condition
        /// applies.
        /// </summary>
        public void LoadAllJobListPanelVMByFilters()
        {
            if (this.JobFilterAndSearchConditionVM != null)
            {
                this.RequisitionItemAddJobPanelVM.LoadJobListByFilters(this.IsShowJobsWithCalendarPeriodOnly ? this.PeriodForDateMustBePerformedBefore.DateFrom : (DateTime?)null
                                                                     , this.IsShowJobsWithCalendarPeriodOnly ? this.PeriodForDateMustBePerformedBefore.DateTo : (DateTime?)null);
            }
        }
        #endregion Methods

        #region Commands
        private void OnCancelCommand_Executed()
        {
            this.IsCloseView = true;
        }

        private void OnAddItems_Executed()
        {
            // GetChecked returns null before any list is loaded; that case is treated as nothing
            // checked, so the dialog just closes.
            List<UIEntities.UI_Job> jobList = this.RequisitionItemAddJobPanelVM.GetChecked() ?? new List<UIEntities.UI_Job>();

            foreach (UIEntities.UI_Job job in jobList)
            {
                // Each checked job gets its own new order item, filled by SetJob.
                UI.Requisition.UI_JobOrderItem item = new UI.Requisition.UI_JobOrderItem();
                item.SetJob(job);
                this._AddItem(item);
            }

            // Nothing is reported back when no job was checked or no callback was given.
            if (jobList.Count > 0)
            {
                if (this._AfterSavingChanges != null)
                    this._AfterSavingChanges(null);
            }

            this.IsCloseView = true;
        }
        #endregion Commands

        #region Other
        /// <summary>
        /// Stops any running load, with no restart, before the window closes, then returns true.
        /// </summary>
        public bool _OnClosingWindow()
        {
            this.RequisitionItemAddJobPanelVM.CancelWorking();
            return true;
        }

        private void OnIsShowJobsWithCalendarPeriodOnlyChanged()
        {
            if (this.IsShowJobsWithCalendarPeriodOnly)
                this.PeriodForDateMustBePerformedBefore_PeriodChanged(this.PeriodForDateMustBePerformedBefore.DateFrom, this.PeriodForDateMustBePerformedBefore.DateTo);
            else
                this.PeriodForDateMustBePerformedBefore_PeriodChanged(null, null);
        }

        /// <summary>
        /// Forwards the bounds exactly as given; period edits reach this method whatever the value
        /// of IsShowJobsWithCalendarPeriodOnly.
        /// </summary>
        private void PeriodForDateMustBePerformedBefore_PeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            if (this.RequisitionItemAddJobPanelVM != null)
                this.RequisitionItemAddJobPanelVM.LoadJobListByFilter_PeriodForDateMustBePerformedBefore(startDate, endDate);
        }
        #endregion Other
    }
}
