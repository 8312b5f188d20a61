/*
 * Loads the current ship's jobs on a BackgroundWorker, shows them as a checkable, filterable
 * ListCollectionView and returns the jobs the user checked. reloadJobList starts or restarts the
 * worker. backgroundWorker_DoLoadingJobList fetches the jobs and computes each job's actual plan
 * and next execution data from current counter values. The completion handler then wraps the
 * result in JobList, applies isInFilter and restores the previous selection. Filtering reads
 * shared state: JobFilterAndSearchConditionVM for job type and responsible rank, and the two date
 * bounds for planned calendar dates. JobFilterAndSearchConditionVM must be assigned before a
 * reload does anything, because reloadJobList returns early while it is null.
 */
using global::ViewModelBaseSolutions;
using global::ViewModelBaseSolutions.Items;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UIEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Job
{
    class RequisitionItemAddJobPanelViewModel : NotificationObject
    {
        #region Command
        private DelegateCommand ViewCommand { get; set; }
        #endregion Command

        #region ViewProperties
        private ListCollectionView _JobList;

        public ListCollectionView JobList
        {
            get
            { return this._JobList; }
            set
            {
                this._JobList = value;
                this.RaisePropertyChanged(() => this.JobList);
            }
        }

        /// <summary>
        /// Unwraps the job from the view's current item; it is null while no list is loaded or no
        /// item is current.
        /// </summary>
        private UI_Job SelectedJob
        {
            get
            { return (this.JobList == null || this.JobList.CurrentItem == null) ? null : (this.JobList.CurrentItem as CheckedItemWithCommandsViewModel<UIEntities.UI_Job>).ItemObject; }
        }

        private bool _ShowJobInfo;
        public bool ShowJobInfo
        {
            get
            { return this._ShowJobInfo; }
            set
            {
                this._ShowJobInfo = value;
                this.RaisePropertyChanged(() => this.ShowJobInfo);
            }
        }

        private bool _ShowWaiting;
        public bool ShowWaiting
        {
            get
            { return this._ShowWaiting; }
            set
            {
                this._ShowWaiting = value;
                this.RaisePropertyChanged(() => this.ShowWaiting);
            }
        }

        /// <summary>
        /// Supplies the job type and responsible rank conditions that isInFilter reads; while it is
        /// null, no reload starts and those two conditions are skipped.
        /// </summary>
        internal PMSModule.ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }

        /// <summary>
        /// Bounds for the planned-date condition in isInFilter; the condition applies only when
        /// both are set, so passing null for either one turns it off.
        /// </summary>
        private DateTime? _MinDateMustBePerformedBefore { get; set; }
        private DateTime? _MaxDateMustBePerformedBefore { get; set; }
        #endregion ViewProperties

        #region BackgroundWorker
        /// <summary>
        /// One worker is reused for every load; cancel-and-restart is coordinated through
        /// _backgroundWorkerRunAgainAfterCanceled.
        /// </summary>
        private BackgroundWorker _backgroundWorker = null;
        #endregion BackgroundWorker

        #region Constructor
        internal RequisitionItemAddJobPanelViewModel(JobInfoLoadMethod jobInfoLoad)
        {
            this._JobInfoLoad = jobInfoLoad;
            this.InitializeVM();
        }
        #endregion Constructor

        #region Methods
        private void InitializeVM()
        {
            this.ViewCommand = new DelegateCommand(this.ViewCommand_Executed);

            this._backgroundWorker = new BackgroundWorker();
            this._backgroundWorker.DoWork += (this.backgroundWorker_DoLoadingJobList);
            this._backgroundWorker.RunWorkerCompleted += (this.backgroundWorker_LoadingJobListCompleted);
            this._backgroundWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Stores the date bounds and fetches the job list again from scratch, unlike the two
        /// methods below, which only re-filter the list already loaded.
        /// </summary>
        public void LoadJobListByFilters(DateTime? minDateMustBePerformedBefore, DateTime? maxDateMustBePerformedBefore)
        {
            this._MinDateMustBePerformedBefore = minDateMustBePerformedBefore;
            this._MaxDateMustBePerformedBefore = maxDateMustBePerformedBefore;
            this.reloadJobList();
        }

        /// <summary>
        /// Re-applies the current conditions to the loaded list without fetching; does nothing
        /// while a load is running or before the first load.
        /// </summary>
        public void LoadJobListByFilter()
        {
            this.filter();
        }

        /// <summary>
        /// Changes the date bounds and re-filters in place; the bounds stay stored, so the filter
        /// applied after any later reload uses them too.
        /// </summary>
        public void LoadJobListByFilter_PeriodForDateMustBePerformedBefore(DateTime? minDateMustBePerformedBefore, DateTime? maxDateMustBePerformedBefore)
        {
            this._MinDateMustBePerformedBefore = minDateMustBePerformedBefore;
            this._MaxDateMustBePerformedBefore = maxDateMustBePerformedBefore;
            this.filter();
        }

        /// <summary>
        /// Starts a load, or, if one is running, cancels it and leaves the completion handler to
        /// start a fresh one; selectJob names the job to select afterwards.
        /// </summary>
        private void reloadJobList(UI_Job selectJob = null)
        {
            if (this.JobFilterAndSearchConditionVM == null)
                return;
            // An explicit selectJob wins; without one, and with a list already shown, the
            // currently selected job is kept for reselection; before the first load the value is
            // null and nothing is reselected.
            _selectJob = (this.JobList == null || selectJob != null) ? selectJob : this.SelectedJob;

            // Returns true when a load was busy and has been asked to cancel; the rerun then comes
            // from the completed handler, because RunWorkerAsync throws on a busy worker.
            if (!this.backgroundWorker_CancelIfRunning(true))
                this._backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. On failure, the UserMsgException becomes e.Result; on
        /// success, e.Result is the wrapped list. Cancellation is checked after the fetch and
        /// around each job's work, so a restart does not wait for the whole list.
        /// </summary>
        private void backgroundWorker_DoLoadingJobList(Object sender, DoWorkEventArgs e)
        {
            this.ShowWaiting = true;
            UIMessager.Services.UserMsgManager.UserMsgException excep;

            var jobListAll = JobManager.GetJobsForCurrentShip(true, true, false, out excep);

            if (this._backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            else if (excep != null)
            {
                e.Result = excep;
                return;
            }

            // Every item gets ViewCommand as its command; the wrapper is built before the loop
            // below fills in each job's plan data.
            ListCheckedItemWithCommandsViewModel<UI_Job> jobList = new ListCheckedItemWithCommandsViewModel<UI_Job>(jobListAll, false, new DelegateCommand[] { this.ViewCommand });

            // Counter values are read once for all partitions and shared by every job in the loop,
            // rather than queried per job.
            List<DBServices.PMS.PMS_Counter> countersWithCurrentValue = CounterManager.GetCountersWithCurrentValueForSelectPartitionOfShip(new global::UI.UI_Item<UI.Directories.UI_Partition>(global::UI.UI_TypeItem.All, null), false).ToList();

            foreach (var job in jobListAll)
            {
                // A single job whose plan cannot be defined aborts the whole load, with that
                // exception as the result.
                if (!JobManager.DefineActualPlan(job, out excep))
                {
                    e.Result = excep;
                    this.JobList = null;
                    return;
                }

                if (this._backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Fills NextExecutingInformationForJobPeriodVMList, which isInFilter later
                // searches for planned dates.
                job.LoadNextExecutingInformationForJobPeriodVMList(countersWithCurrentValue, false);

                if (this._backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }

            e.Result = jobList;
        }

        private void backgroundWorker_LoadingJobListCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // The rerun flag is checked even when the worker was not cancelled. If the worker
            // finished just after a restart was requested, its result is dropped and a new load
            // starts while ShowWaiting stays on.
            if (e.Cancelled || this._backgroundWorkerRunAgainAfterCanceled)
            {
                if (this._backgroundWorkerRunAgainAfterCanceled)
                {
                    this._backgroundWorkerRunAgainAfterCanceled = false;
                    this.reloadJobList();
                    return;
                }
                else
                    this.ShowWaiting = false;
            }
            else
            {
                // A failed load is only shown to the user; this handler leaves JobList as it is.
                if (e.Result is UIMessager.Services.UserMsgManager.UserMsgException)
                {
                    UIMessager.Services.UserMsgManager.UserMsgException excep = e.Result as UIMessager.Services.UserMsgManager.UserMsgException;

                    if (excep != null)
                        excep.Show();
                }
                else if (e.Result != null)
                {
                    this.JobList = new System.Windows.Data.ListCollectionView(e.Result as ListCheckedItemWithCommandsViewModel<UI_Job>);

                    // The filter is applied here because filter() skips itself while the worker is
                    // busy, so conditions changed during the load take effect now.
                    this.filter();

                    // Finds the wrapper whose job == _selectJob; when none matches, or there was
                    // nothing to reselect, MoveCurrentTo(null) leaves no current item.
                    var job = (this._selectJob != null) ? ((this.JobList.SourceCollection as List<CheckedItemWithCommandsViewModel<UIEntities.UI_Job>>).Where(i => i.ItemObject == this._selectJob)).FirstOrDefault() : null;
                    this.JobList.MoveCurrentTo(job);
                }

                this.ShowWaiting = false;
                // Cleared so that a later reload decides the selection afresh.
                this._selectJob = null;
            }
        }

        /// <summary>
        /// Returns true only when a load was running and cancellation has been requested;
        /// needRunAgain tells the completion handler whether to start over.
        /// </summary>
        private Boolean backgroundWorker_CancelIfRunning(Boolean needRunAgain)
        {
            if (this._backgroundWorker.IsBusy)
            {
                this._backgroundWorkerRunAgainAfterCanceled = needRunAgain;
                this._backgroundWorker.CancelAsync();
                return true;
            }
            else
                return false;
        }

        private void filter()
        {
            if (this._backgroundWorker.IsBusy)
                return;

            if (this.JobList == null)
                return;

            // Assigning Filter makes the view re-evaluate isInFilter for every item, so
            // reassigning the same method works as a refresh.
            this.JobList.Filter = isInFilter;
        }

        /// <summary>
        /// An item passes when it matches the job type and the responsible rank and, if both date
        /// bounds are set, has a calendar period planned within them. In each of the two switches,
        /// None keeps only jobs with no value, Class keeps only jobs whose id equals the chosen
        /// item's Id, and any other type adds no condition.
        /// </summary>
        private Boolean isInFilter(Object obj)
        {
            if (!(obj is CheckedItemWithCommandsViewModel<UI_Job>))
                return false;

            UI_Job job = (obj as CheckedItemWithCommandsViewModel<UIEntities.UI_Job>).ItemObject;

            if (job == null)
                return false;

            if (this.JobFilterAndSearchConditionVM != null)
            {
                switch (this.JobFilterAndSearchConditionVM.JobType.Type)
                {
                    case global::UI.UI_TypeItem.None:
                        if (job.IdJobType != null)
                            return false;
                        break;

                    case global::UI.UI_TypeItem.Class:
                        if ((job.IdJobType == null) || (job.IdJobType != this.JobFilterAndSearchConditionVM.JobType.ItemObject.Id))
                            return false;
                        break;

                    default:
                        break;
                }

                switch (this.JobFilterAndSearchConditionVM.Responsible.Type)
                {
                    case global::UI.UI_TypeItem.None:
                        if (job.IdResponsibleRank != null)
                            return false;
                        break;

                    case global::UI.UI_TypeItem.Class:
                        if ((job.IdResponsibleRank == null) || (job.IdResponsibleRank != this.JobFilterAndSearchConditionVM.Responsible.ItemObject.Id))
                            return false;
                        break;

                    default:
                        break;
                }
            }

            if ((this._MinDateMustBePerformedBefore != null) && (this._MaxDateMustBePerformedBefore != null))
            {
                // Both bounds are inclusive, so a calendar period planned exactly on the min or
                // max date passes. Periods that are not calendar periods are ignored, so a job
                // with none fails whenever both bounds are set.
                Boolean isDateMustBePerformedInDateFromAndDateTo = job.NextExecutingInformationForJobPeriodVMList.Where(p => p.IsCalendarPeriod).Where(p => DateTime.Compare(p.DateValue_Plan.Value, this._MinDateMustBePerformedBefore.Value) >= 0).
                                                                                                                  Where(p => DateTime.Compare(p.DateValue_Plan.Value, this._MaxDateMustBePerformedBefore.Value) <= 0).Any();
                if (!isDateMustBePerformedInDateFromAndDateTo)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Shows job details through the injected delegate when a job is selected; the delegate's
        /// return value becomes ShowJobInfo.
        /// </summary>
        private void ViewCommand_Executed()
        {
            if ((this.SelectedJob != null) && (this._JobInfoLoad != null))
                this.ShowJobInfo = this._JobInfoLoad();
        }

        /// <summary>
        /// Requests cancellation of a running load with no rerun afterwards.
        /// </summary>
        public void CancelWorking()
        {
            this.backgroundWorker_CancelIfRunning(false);
        }

        /// <summary>
        /// Enumerating a ListCollectionView yields only the items that pass its Filter, so checked
        /// jobs hidden by the current conditions are left out; returns null before any list is
        /// loaded.
        /// </summary>
        public List<UIEntities.UI_Job> GetChecked()
        {
            if (this.JobList == null)
                return null;

            List<UIEntities.UI_Job> result = new List<UI_Job>();

            foreach (var item in this.JobList)
            {
                if (!(item is CheckedItemWithCommandsViewModel<UIEntities.UI_Job>))
                    continue;

                CheckedItemWithCommandsViewModel<UIEntities.UI_Job> checkedItem = item as CheckedItemWithCommandsViewModel<UIEntities.UI_Job>;

                if (checkedItem.IsChecked)
                    result.Add(checkedItem.ItemObject);
            }

            return result;
        }
        #endregion Methods

        #region Other
        /// <summary>
        /// Callback supplied by the owner to show a job's details; a true result sets ShowJobInfo.
        /// </summary>
        public delegate Boolean JobInfoLoadMethod();

        private JobInfoLoadMethod _JobInfoLoad;
        private UI_Job _selectJob;
        /// <summary>
        /// Set when a reload is requested while a load is running; the completion handler clears it
        /// and starts the new load.
        /// </summary>
        private Boolean _backgroundWorkerRunAgainAfterCanceled;

        private Boolean ShowJobInfoCommand_CanExecute()
        {
            return this.SelectedJob != null;
        }
        #endregion Other
    }
}
