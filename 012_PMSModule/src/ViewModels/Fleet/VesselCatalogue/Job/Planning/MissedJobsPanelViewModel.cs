/*
 * Loads missed job plan entries on a BackgroundWorker, using the shared responsible, job type and
 * partition filters, and publishes them as a ListCollectionView with each entry wired to the
 * show-day callback. A reload asked for while a load runs cancels that load and sets a flag; the
 * completion handler then starts a fresh load with the current filters. CancelWorking cancels
 * without restarting. A null result from the manager produces an error message.
 */
using BaseLib.AdditionalTypes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UIEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using UIMessager.Services.Message;
using ViewModelBaseSolutions;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    public class MissedJobsPanelViewModel : WindowViewModel
    {
        private ListCollectionView _PlanForJob;
        public ListCollectionView PlanForJob { get { return _PlanForJob; } private set { _PlanForJob = value; RaisePropertyChanged(() => PlanForJob); } }

        private bool _ShowWaiting;
        public bool ShowWaiting { get { return _ShowWaiting; } private set { _ShowWaiting = value; RaisePropertyChanged(() => ShowWaiting); } }

        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        public JobFilterAndSearchConditionViewModel ResponsibleFilterConditionVM { get; set; }

        private BackgroundWorker _backgroundWorker = null;
        /// <summary>
        /// Set by a cancel that wants a restart. It is read and cleared in the completion handler,
        /// which is the first point where the worker is free to start again.
        /// </summary>
        private bool _backgroundWorkerRunAgainAfterCanceled = false;

        // Действие при открытии плана на день
        private Action<DateTime> _OnShowDay;

        public MissedJobsPanelViewModel(JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM, JobFilterAndSearchConditionViewModel responsibleFilterConditionVM, Action<DateTime> onShowDay)
        {
            _OnShowDay = onShowDay;
            ResponsibleFilterConditionVM = responsibleFilterConditionVM;
            JobFilterAndSearchConditionVM = jobFilterAndSearchConditionVM;
            InitializeVM();
        }

        private void InitializeVM()
        {
            // Фоновый расчет
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += backgroundWorker_LoadPlan;
            _backgroundWorker.RunWorkerCompleted += backgroundWorker_LoadPlanCompleted;
            _backgroundWorker.WorkerSupportsCancellation = true;
        }

        public void Reload()
        {
            reloadJobPlan();
        }


        private void reloadJobPlan()
        {
            // Nothing loads without a filter view model. While a load runs, it is cancelled and
            // restarted later instead of started now, since the worker cannot run twice at once.
            if (JobFilterAndSearchConditionVM != null)
                if (!backgroundWorker_CancelIfRunning(true))
                    _backgroundWorker.RunWorkerAsync();
        }

        public void CancelWorking()
        {
            // Passing false overwrites any pending restart, so a cancelled load stays cancelled.
            backgroundWorker_CancelIfRunning(false);
        }


        private void backgroundWorker_LoadPlan(object sender, DoWorkEventArgs e)
        {
            ShowWaiting = true;
            // The list is cleared at once. Views are built through the dispatcher so they are
            // created on the UI thread that binds them.
            Application.Current.Dispatcher.Invoke(new Action(() => PlanForJob = new ListCollectionView(new List<UI_PlanForJob>())));
            List<UI_PlanForJob> list = JobPlanHistoryManager.GetMissedPlan(ResponsibleFilterConditionVM.Responsible, JobFilterAndSearchConditionVM.JobType, JobFilterAndSearchConditionVM.Partition);
            // Cancellation is checked after the fetch and again after the commands are wired, so a
            // cancelled run never replaces the list.
            if (_backgroundWorker != null && _backgroundWorker.CancellationPending)
            {//Отменили выполнение
                e.Cancel = true;
                return;
            }
            else
            {
                bool res = list != null;
                // A false result, which comes from a null list, is what the completion handler
                // turns into an error message.
                e.Result = res;
                if (!res)
                    return;

                // Установка действия для выбора дня для списка
                foreach (var job in list)
                    job.SetCommand(_OnShowDay);

                // Отменили выполнение
                if (_backgroundWorker != null && _backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                Application.Current.Dispatcher.Invoke(new Action(() => PlanForJob = new ListCollectionView(list)));
            }
        }

        private void backgroundWorker_LoadPlanCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowWaiting = false;
            // Example: Reload during a running load sets the flag and cancels it; this handler
            // clears the flag and calls reloadJobPlan, which now finds the worker idle and starts
            // anew. A restart also skips the error check.
            if (e.Cancelled || _backgroundWorkerRunAgainAfterCanceled)
            {
                if (_backgroundWorkerRunAgainAfterCanceled)
                {
                    _backgroundWorkerRunAgainAfterCanceled = false;
                    reloadJobPlan();
                }
            }
            else
                if (!(bool)e.Result)
                new UserMsg().Show(MsgError.BaseType.Error, null, true);
        }




        private bool backgroundWorker_CancelIfRunning(bool needRunAgain)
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
    }
}
