/*
 * Lists the ship's jobs for a period, sorted by remaining days. LoadJobs runs on the base class's
 * background worker. It loads the ship's jobs and its counters with their current values, keeps
 * the counters in _CounterList, and then fills in each job's status, actual plan and
 * next-execution data. Cancellation is checked between steps, and failures are returned in
 * e.Result rather than thrown. OnJobPlanChanged reuses the cached counters to recompute only the
 * jobs affected by an edit. The constructor's callbacks are plugged into the base class's filter,
 * load and catalogue hooks.
 */
using PMSModule.ViewModels.Services;
using ViewModelBaseSolutions.Items;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UIEntities;
using System;
using System.Collections;
using System.Linq;
using MVVMHelper.Extensions;
using System.ComponentModel;
using UIMessager.Services;
using UIMessager.Forms;
using PMSModule.Properties;
using DBServices.PMS;
using System.Collections.Generic;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job
{
    public class JobListOnPeriodPanelViewModel : AllJobListPanelViewModel
    {
        #region Поля

        /// <summary>
        /// DateTo is the end of the period that ShowPlan hands to the plan view.
        /// </summary>
        DateTime _DateTo;

        /// <summary>
        /// Список счетчиков судна
        /// </summary>
        List<PMS_Counter> _CounterList = null;

        /// <summary>
        /// isInFilter ANDs this predicate with the base filter for every list item.
        /// </summary>
        Func<object, bool> _additioalFilter;

        /// <summary>
        /// Действие выполняемое перед открытием основной формы и в методе OnLoad 
        /// </summary>
        Action _afterGoToCatalogue;

        /// <summary>
        /// OnLoaded runs this only when it is not null.
        /// </summary>
        Action _onLoaded;

        #endregion Поля

        #region Свойства

        //Отображение
        public override bool ShowJobsForPeriod
        {
            // This panel always shows jobs for a period, so the property is fixed to true and has
            // no setter.
            get { return true; }
        }

        /// <summary>
        /// Временной интервал по
        /// </summary>
        public DateTime DateTo
        {
            get { return _DateTo; }
            set
            {
                _DateTo = value;
                RaisePropertyChanged(() => DateTo);
            }
        }
        #endregion Свойства

        #region Методы

        /// <summary>
        /// additioalFilter is invoked by isInFilter without a null check, while afterGoToCatalogue
        /// and onLoaded are checked for null before each call.
        /// </summary>
        internal JobListOnPeriodPanelViewModel(Action<Action> hideCurrentFormUntilMethodExecuting, JobFilterAndSearchConditionViewModel jobSearchConditionVM, 
           Func<object, bool> additioalFilter, Action onLoaded, Action afterGoToCatalogue)
           : base(hideCurrentFormUntilMethodExecuting, jobSearchConditionVM) 
        {
            _afterGoToCatalogue = afterGoToCatalogue;
            _additioalFilter = additioalFilter;
            _onLoaded = onLoaded;
        }

        

     
        /// <summary>
        /// Загрузка работ
        /// </summary>
        /// <returns></returns>
        protected override void LoadJobs(DoWorkEventArgs e)
        {
            // Each JobManager call that can fail reports its exception through exc and returns
            // false, and the first such exception ends the load.
            UIMessager.Services.UserMsgManager.UserMsgException exc;

            //Загрузка работ
           var jobs = JobManager.GetJobsForCurrentShip(true, true, true, out exc);

            //Получение счетчиков для периода у судна
            _CounterList = CounterManager.GetCountersWithCurrentValueForSelectPartitionOfShip(new global::UI.UI_Item<PMSModule.UI.Directories.UI_Partition>(global::UI.UI_TypeItem.All, null), false).ToList();

            // Cancellation is tested before the load error, so a cancelled run reports Cancel even
            // if the job load also failed.
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            if (exc != null) //Если при загрузке работ возникла ошибка
            {
               e.Result = exc; 
               return;
            }
            // The jobs are wrapped before the loop fills in their data, and the wrapper reaches
            // SetJobList only after every job has been processed.
            ListItemWithCommandsViewModel<UIEntities.UI_Job> jobListItemWithCommand = 
               new ListItemWithCommandsViewModel<UIEntities.UI_Job>(jobs, new DelegateCommand[]{ViewCommand});

            foreach (UIEntities.UI_Job job in jobs)
            {
                //Форрмирование данных о состоянии работы
                if (!JobManager.CalculateJobStatus(job, out exc))
                {
                   e.Result = exc;
                   // On a per-job failure the visible list is cleared and the exception goes back
                   // as the worker result.
                   JobList = null;
                   return;
                }
                //Обработка события фонового потока об отмене его выполнения
                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                //Формирование информации о плане 
                if (!JobManager.DefineActualPlan(job, out exc))
                {
                   e.Result = exc;
                   JobList = null;
                   return;
                }

                //Загрузка дополнительных данных
                AdditionalLoadingData(job);

                //Обработка события фонового потока об отмене его выполнения
                if (_backgroundWorker.CancellationPending)
                {
                   e.Cancel = true;
                   return;
                }
            }
            // NeedScrolling is raised only after a complete, uncancelled load.
            SetJobList(jobListItemWithCommand);
            NeedScrolling = true;
        }

        /// <summary>
        /// This depends on _CounterList, which LoadJobs must fill before the first call and
        /// OnJobPlanChanged refreshes in place.
        /// </summary>
        void AdditionalLoadingData ( UIEntities.UI_Job job )
        {
            //загрузка ПОСЛЕДНИХ выполнений для задания
            job.LoadNextExecutingInformationForJobPeriodVMList(_CounterList, true);
        }

        //Сортировка в простом порядке по RemainingDays
        protected override void SortList()
        {
            // A new comparer starts with SortDirection at the enum's default value, Ascending, so
            // jobs with fewest remaining days come first.
            JobList.CustomSort = new ItemJobWithCommandsVMComparerByRemainDays();
            RaisePropertyChanged(() => JobList);
        }

        protected override void OnJobPlanChanged ( bool wasCounterValueUpdate )
        {
            if(wasCounterValueUpdate)
            {
                // This takes the ids of the real counters (not calendar periods and not template
                // counters) behind the selected job's periods.
                List<int> counters = SelectedJob.PeriodList.Where(p => !p.IsCalendarPeriod && !p.RefObject_Counter.IsCounterMaket)
                                                           .Select(p=>p.RefObject_Counter.IdCounter.Value).ToList();

                // Only the cached counters with those ids reload their current value, and the rest
                // of the list is left as loaded.
                foreach(PMS_Counter counter in _CounterList.Where(c => counters.Contains(c.Id)))
                    CounterManager.LoadCounterCurrentValue(counter);

                // Jobs that share an updated counter must be recomputed too. For example, if
                // counter 5 changed and jobs A and B both have a period on counter 5, both are
                // reset and reloaded.
                IEnumerable<UIEntities.UI_Job> jobsToUpdate = (JobList.SourceCollection as ListItemWithCommandsViewModel<UIEntities.UI_Job>)
                    .Where(j=>j.ItemObject.PeriodList.Where(p => !p.IsCalendarPeriod && !p.RefObject_Counter.IsCounterMaket && counters.Contains(p.RefObject_Counter.IdCounter.Value)).Any())
                    .Select(i=>i.ItemObject);

                foreach(UIEntities.UI_Job job in jobsToUpdate)
                {
                    JobManager.ResetJobHistoryInfoAndReloadStatus(job);
                    AdditionalLoadingData ( job );
                }
            } else
            {
                // Without a counter update, only the selected job's own history and status can
                // have changed.
                JobManager.ResetJobHistoryInfoAndReloadStatus(SelectedJob);
                AdditionalLoadingData ( SelectedJob );
            }

            // Filtering is reapplied because a recomputed status or remaining time can move jobs
            // into or out of the filtered list.
            filter();

            PlanOrHistoryWasChanged = true;
        }

      
        protected override bool isInFilter(object obj)
        {
            // Because of short-circuit evaluation, the extra predicate runs only for items that
            // pass the base filter.
            return base.isInFilter(obj) && _additioalFilter(obj);
        }
        #endregion Методы

        /// <summary>
        /// Действие выполняемое перед открытием основной формы и в методе OnLoad 
        /// </summary>
        protected override void AfterGoToCatalogue()
        {
            if(_afterGoToCatalogue!=null)
                _afterGoToCatalogue();
        }


        protected override void ShowPlan()
        {
            ViewCreator.AllPlanForJobView_Show(SelectedJob, DateTo);
        }

        protected override void OnLoaded()
        {
            if(_onLoaded!=null)
                _onLoaded();
        }
    }

    public class ItemJobWithCommandsVMComparerByRemainDays: ICustomComparer, IComparer
    {
        public ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            var jobItemCommandVM_X = x as ItemWithCommandsViewModel<UIEntities.UI_Job>;
            var jobItemCommandVM_Y = y as ItemWithCommandsViewModel<UIEntities.UI_Job>;

            // If either item is not a job wrapper, the comparer returns 0, so such items count as
            // equal.
            if (jobItemCommandVM_X == null || jobItemCommandVM_Y == null)
                return 0;
            
            // The Ascending set in the initializer is overwritten on the next line by this
            // comparer's SortDirection.
            UIEntities.JobComparerByRemainDays cmp = new UIEntities.JobComparerByRemainDays() { SortDirection = ListSortDirection.Ascending };
            cmp.SortDirection = SortDirection;
            return cmp.Compare(jobItemCommandVM_X.ItemObject, jobItemCommandVM_Y.ItemObject);
        }
    }
}
