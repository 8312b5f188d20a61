/*
 * Shows the current plans of one job as a selectable list and lets the user add, edit, delete or
 * reserve spares for them. Plans are loaded on a BackgroundWorker, and the list view is rebuilt on
 * the UI thread through the dispatcher captured at construction. After a successful change,
 * ReloadJobPlan records which plan to reselect in _selectPlan and starts the worker again. The
 * completed handler then moves the list's current item back to that plan. AutoPlanningVM gets the
 * worker's RunWorkerAsync as its reload callback, and it is given the plans' date period whenever
 * the current item changes.
 */
using BaseLib;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI;
using PMSModule.UIEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class AllPlanForJobViewModel : NotificationObject
    {
        #region Properties
        #region Bindings

        public UI_Job Job { get; set; }

        private ListCollectionView _PlanList;
        public ListCollectionView PlanList
        {
            get { return _PlanList; }
            set
            {
                _PlanList = value;
                RaisePropertyChanged(() => PlanList);
            }
        }

        private UI_JobPlan _selectedPlanItem
        {
            // Items in the view are ItemWithCommandsViewModel wrappers, so this unwraps the
            // current one; it is null while no list has loaded or nothing is selected.
            get { return PlanList != null && PlanList.CurrentItem != null ? (PlanList.CurrentItem as ViewModelBaseSolutions.Items.ItemWithCommandsViewModel<UI_JobPlan>).ItemObject : null; }
        }

        public AutoPlanningViewModel AutoPlanningVM { get; private set; }

        private bool _ShowChangeInfoPopup;
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;
                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }

        #endregion

        #region Commands

        public DelegateCommand AddCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand ReserveCommand { get; private set; }
        private DelegateCommand ShowChageInfoPopupCommand { get; set; }
        #endregion

        #region AddOn
        /// <summary>
        /// True only in the Ship and Company modules.
        /// </summary>
        public bool IsShowRequisition { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }

        /// <summary>
        /// Responsible persons are loaded in every module except Terminal; the flag is passed to
        /// the plan query in LoadPlan.
        /// </summary>
        private bool loadResponsiblePerson { get { return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Terminal ? true : false; } }
        #endregion
        #endregion

        #region Initialize
        /// <summary>
        /// Created in InitializeVM, so InitializeVM must run before any RunWorkerAsync call. Starts
        /// must not overlap a running load, because BackgroundWorker rejects RunWorkerAsync while
        /// it is busy.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _backgroundWorker = null;
        /// <summary>
        /// Captures the dispatcher of the constructing thread, so the view model has to be built on
        /// the UI thread for LoadPlan's Invoke to reach it.
        /// </summary>
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
        public AllPlanForJobViewModel(UI_Job job, DateTime? dateTo)
        {
            InitializeVM();
            this.Job = job;
            _backgroundWorker.RunWorkerAsync();
            // Handing over RunWorkerAsync lets auto planning trigger a reload without a selection
            // to restore, since it bypasses ReloadJobPlan.
            AutoPlanningVM = new AutoPlanningViewModel(this.Job, _backgroundWorker.RunWorkerAsync, dateTo);
        }

        private void InitializeVM()
        {
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopupCommand);
            AddCommand = new DelegateCommand(OnAddCommand);
            EditCommand = new DelegateCommand(OnEditCommand, CanModifyCommand);
            // Delete needs a selected plan that also has no IdJobOrderItem value; Edit and Reserve
            // only need a selection.
            DeleteCommand = new DelegateCommand(OnDeleteCommand, CanModifyWithRequisitionCommand);
            ReserveCommand = new DelegateCommand(OnReserveCommand, CanModifyCommand);

            _backgroundWorker = new System.ComponentModel.BackgroundWorker();
            _backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        private void PlanList_CurrentChanged(object sender, EventArgs e)
        {
            // The CanExecute results depend on the current item, so they are re-queried each time
            // the selection moves.
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            ReserveCommand.RaiseCanExecuteChanged();
            // Passes every loaded plan, unwrapped, not just the selected one.
            AutoPlanningVM.DefineDatePeriod_From(PlanList.SourceCollection.Cast<ViewModelBaseSolutions.Items.ItemWithCommandsViewModel<UI_JobPlan>>().Select(i => i.ItemObject).ToList());
        }


        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadPlan();
        }

        /// <summary>
        /// Restores the selection after a load. With no target, nothing is selected. Otherwise the
        /// target is matched with == against the reloaded items; when none matches, doc is null and
        /// MoveCurrentTo(null) leaves no current item.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (PlanList != null)
            {
                if (_selectPlan == null)
                {
                    PlanList.MoveCurrentTo(null);
                    return;
                }
                var doc = ((PlanList.SourceCollection as ViewModelBaseSolutions.Items.ListItemWithCommandsViewModel<UI_JobPlan>).Where(i => i.ItemObject == _selectPlan)).FirstOrDefault();
                PlanList.MoveCurrentTo(doc);
            }
            // Cleared so that a later load started outside ReloadJobPlan does not reselect a stale
            // plan.
            _selectPlan = null;
        }

        private UI_JobPlan _selectPlan;
        private void ReloadJobPlan(UI_JobPlan selectPlan = null)
        {
            // With no plan given and a list present, the currently selected plan is kept as the
            // target. For example, after Add the previous selection returns, while after Delete
            // the removed plan no longer matches and nothing is selected.
            _selectPlan = PlanList != null && selectPlan == null ? _selectedPlanItem : selectPlan;
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Loads on the worker thread and builds a new view on the UI thread each time. The CurrentChanged handler is
        /// attached to each new view, which is why the command states refresh after a reload.
        /// </summary>
        private bool LoadPlan()
        {
            // Runs on the worker thread; only the view creation below is marshalled to the UI
            // thread.
            List<UI_JobPlan> list = JobPlanHistoryManager.GetActualPlanForJobWithReserve(Job, loadResponsiblePerson);
            ViewModelBaseSolutions.Items.ListItemWithCommandsViewModel<UI_JobPlan> commandList = new ViewModelBaseSolutions.Items.ListItemWithCommandsViewModel<UI_JobPlan>(list,
                ShowChageInfoPopupCommand);
            // Invoke is synchronous, so the worker waits until PlanList is assigned, and the
            // return value below already sees the new view.
            _dispatcher.Invoke(new Action(() =>
            {
                PlanList = new ListCollectionView(commandList);
                PlanList.CurrentChanged += PlanList_CurrentChanged;
            }));

            return PlanList != null;
        }

        #endregion

        #region Events
        private void OnShowChageInfoPopupCommand()
        {
            // The popup opens only when change info for the selected plan loads successfully.
            if (_selectedPlanItem != null && PMSModuleManager.LoadChangeInfo(_selectedPlanItem, true))
                ShowChangeInfoPopup = true;
        }

        private void OnAddCommand()
        {
            Forms.Fleet.VesselCatalogue.Job.Planning.PlanJobForm form = new Forms.Fleet.VesselCatalogue.Job.Planning.PlanJobForm(Job, null, false);
            form.ShowDialog();
            // A cancelled or failed dialog leaves the list as it is.
            if (form.JobWasSuccessfulPlanned)
                ReloadJobPlan();
        }
        private void OnEditCommand()
        {
            if (_selectedPlanItem == null)
                return;
            Forms.Fleet.VesselCatalogue.Job.Planning.PlanJobForm form = new Forms.Fleet.VesselCatalogue.Job.Planning.PlanJobForm(Job, _selectedPlanItem, false);
            form.ShowDialog();
            if (form.JobWasSuccessfulPlanned)
                ReloadJobPlan(_selectedPlanItem);
        }
        private void OnDeleteCommand()
        {
            if (_selectedPlanItem == null)
                return;
            if (JobPlanHistoryManager.DeleteJobPlanItem(_selectedPlanItem))
                ReloadJobPlan();
        }
        private void OnReserveCommand()
        {
            if (_selectedPlanItem == null)
                return;

            Forms.Store.Reserve.ReservedSparesForJobForm form = new Forms.Store.Reserve.ReservedSparesForJobForm(_selectedPlanItem, Job);

            // The dialog is shown only if the form loaded. The list is reloaded after it closes,
            // whatever the user did in it.
            if (form.IsLoadedSuccessful)
            {
                form.ShowDialog();
                ReloadJobPlan();
            }
        }

        private bool CanModifyCommand()
        {
            return _selectedPlanItem != null;
        }

        private bool CanModifyWithRequisitionCommand()
        {
            return _selectedPlanItem != null && !_selectedPlanItem.IdJobOrderItem.HasValue;
        }
        #endregion
    }
}
