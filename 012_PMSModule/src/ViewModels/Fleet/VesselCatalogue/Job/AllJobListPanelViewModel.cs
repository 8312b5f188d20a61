using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using MVVMHelper.Extensions;
using static PMSModule.PMSCompanySetting;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Services;
using PMSModule.ViewModels.Services.Jobs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using UI;
using UIMessager.Services;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.Items;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// ViewModel для All Job List Panel
    /// </summary>
    public class AllJobListPanelViewModel : NotificationObject
    {
        #region Fields
        
        /// <summary>
        /// Признак отображать панель информации о работе
        /// </summary>
        private bool _ShowJobInfo;

        /// <summary>
        /// Признак отображать диалог-ожидания
        /// </summary>
        private bool _ShowWaiting;

        /// <summary>
        /// Признак скрольинга
        /// </summary>
        private bool _NeedScrolling;

        /// <summary>
        /// Признак нужно ли перезапустить фоновый обработчик после его отмены
        /// </summary>
        private bool _backgroundWorkerRunAgainAfterCanceled;

        /// <summary>
        /// Выбранная работа, которая определится после выполнения
        /// </summary>
        private UI_Job _selectJob;

        /// <summary>
        /// Делегат для скрытия текущей формы до исполнения метода
        /// </summary>
        private Action<Action> _hideCurrentFormUntilMethodExecuting;

        /// <summary>
        /// Фоновый обработчик операции
        /// </summary>
        protected BackgroundWorker _backgroundWorker = null;

        #endregion //Fields

        #region Properties
       
        #region Commands

        /// <summary>
        /// Перейти в историю работ
        /// </summary>
        public DelegateCommand ShowHistoryCommand { get; private set; }

        /// <summary>
        /// Перейти во список запчастей
        /// </summary>
        public DelegateCommand ShowSparesCommand { get; private set; }

        /// <summary>
        /// Перейти во список файлов работы
        /// </summary>
        public DelegateCommand ShowFilesCommand { get; private set; }

      

        /// <summary>
        /// Повторить работу
        /// </summary>
        public DelegateCommand RestartCommand { get; private set; }

        /// <summary>
        /// Остановить
        /// </summary>
        public DelegateCommand StopCommand { get; private set; }

        /// <summary>
        /// Отложить
        /// </summary>
        public DelegateCommand PosponeCommand { get; private set; }

        /// <summary>
        /// Перепланировать
        /// </summary>
        public DelegateCommand PlanCommand { get; private set; }

        /// <summary>
        /// Выполнить
        /// </summary>
        public DelegateCommand ExecuteCommand { get; private set; }

        /// <summary>
        /// Перейти в план
        /// </summary>
        public DelegateCommand ShowPlanCommand { get; private set; }

        /// <summary>
        /// Перейти в каталог системы
        /// </summary>
        public DelegateCommand GoToVesselCatalogueCommand { get; private set; }
        
        /// <summary>
        /// Создать отчет задания
        /// </summary>
        public DelegateCommand PrintJobCommand { get; private set; }

        /// <summary>
        /// Посмотреть работу
        /// </summary>
        protected DelegateCommand ViewCommand { get; set; }

        #endregion //Commands

        /// <summary>
        /// Коллекция работ
        /// </summary>
        private ListCollectionView _JobList;
        public ListCollectionView JobList
        {
            get { return _JobList; }
            set
            {
                _JobList = value;
                RaisePropertyChanged(() => JobList);
            }
        }

       
        /// <summary>
        /// Выбранная рабоат
        /// </summary>
        protected UI_Job SelectedJob
        {
            get
            {
                // The view holds wrapper items; this unwraps the current one to its job, or
                // returns null when there is no list or no current item.
                return (JobList == null || JobList.CurrentItem == null) ? null : (JobList.CurrentItem as ItemWithCommandsViewModel<UI_Job>).ItemObject;
            }
        }

        /// <summary>
        /// Признак отображать панель информации о работе
        /// </summary>
        public bool ShowJobInfo
        {
            get { return _ShowJobInfo; }
            set
            {
                _ShowJobInfo = value;
                RaisePropertyChanged(() => ShowJobInfo);
            }
        }

        /// <summary>
        /// Признак отображать диалог-ожидания
        /// </summary>
        public bool ShowWaiting
        {
            get { return _ShowWaiting; }
            set
            {
                _ShowWaiting = value;
                RaisePropertyChanged(() => ShowWaiting);
            }
        }

        /// <summary>
        /// Признак скрольинга
        /// </summary>
        public bool NeedScrolling
        {
            get { return _NeedScrolling; }
            set
            {
                _NeedScrolling = value;
                RaisePropertyChanged(() => NeedScrolling);
            }
        }

        /// <summary>
        /// Признак, что можно смотреть полную историю по работам и управлять состоянием работ
        /// </summary>
        public bool CanManageJobPlanAndHistory { get { return BaseLib.AppManager.CommonInfo.Module != BaseLib.CommonProgrammInfo.TypeModule.Company; } }

        /// <summary>
        /// ViewModel для условий поиска работ. Если null, фильтрация не производится.
        /// </summary>
        private JobFilterAndSearchConditionViewModel _JobFilterAndSearchConditionVM { get; set; }

        /// <summary>
        /// Признак был ли изменен план\история одной из работ
        /// </summary>
        public bool PlanOrHistoryWasChanged { get; protected set; }

        /// <summary>
        /// Признак при загрузке списка работ показывать работы на период
        /// </summary>
        public virtual bool ShowJobsForPeriod { get { return false; } }

        #endregion //Properties
        
        #region Methods

        /// <summary>
        /// Конструктор
        /// </summary>
        internal AllJobListPanelViewModel(Action<Action> hideCurrentFormUntilMethodExecuting, JobFilterAndSearchConditionViewModel jobSearchConditionVM)
        {
            this._hideCurrentFormUntilMethodExecuting = hideCurrentFormUntilMethodExecuting;
            this._JobFilterAndSearchConditionVM = jobSearchConditionVM;
            InitializeVM();
        }

        /// <summary>
        /// Инициализация View Model
        /// </summary>
        private void InitializeVM()
        {
            // History, spares, files and catalogue need only a selected job.
            ShowHistoryCommand = new DelegateCommand(ShowHistoryCommand_Executed, ShowJobInfoCommand_CanExecute);
            ShowSparesCommand = new DelegateCommand(ShowSparesCommand_Executed, ShowJobInfoCommand_CanExecute);
            ShowFilesCommand = new DelegateCommand(ShowFilesCommand_Executed, ShowJobInfoCommand_CanExecute);
            // Restart is enabled only for a job that is not started; stop, postpone, replan, show
            // plan and execute only for a started one.
            RestartCommand = new DelegateCommand(RestartCommand_Executed, RestartCommand_CanExecute);
            StopCommand = new DelegateCommand(StopCommand_Executed, StopOrPosponeOrPalnJobCommand_CanExecute);
            PosponeCommand = new DelegateCommand(PosponeCommand_Executed, StopOrPosponeOrPalnJobCommand_CanExecute);
            PlanCommand = new DelegateCommand(PlanCommand_Executed, StopOrPosponeOrPalnJobCommand_CanExecute);
            ExecuteCommand = new DelegateCommand(ExecuteCommand_Executed, ExecuteCommand_CanExecute);
            ShowPlanCommand = new DelegateCommand(ShowPlanCommand_Executed, StopOrPosponeOrPalnJobCommand_CanExecute);
            GoToVesselCatalogueCommand = new DelegateCommand(GoToVesselCatalogueCommand_Executed, ShowJobInfoCommand_CanExecute);
            PrintJobCommand = new DelegateCommand(PrintJobCommand_Executed, PrintJobCommand_CanExecute);
            
            ViewCommand = new DelegateCommand(ViewCommand_Executed);

            // One worker is reused for every reload; cancellation must be supported, because a new
            // reload cancels the running one.
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoLoadingJobList);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_LoadingJobListCompleted);
            _backgroundWorker.WorkerSupportsCancellation = true;
        }        

        /// <summary>
        /// На текущую работу была изменена - кидает события для перепроверки возможности взаимодействия с работой
        /// </summary>
        private void JobList_CurrentChanged(object sender, EventArgs e)
        {
            // Every command's CanExecute depends on the current job, so all of them are re-queried
            // whenever the selection moves.
            ShowHistoryCommand.RaiseCanExecuteChanged();
            ShowSparesCommand.RaiseCanExecuteChanged();
            ShowFilesCommand.RaiseCanExecuteChanged();
            RestartCommand.RaiseCanExecuteChanged();
            StopCommand.RaiseCanExecuteChanged();
            PosponeCommand.RaiseCanExecuteChanged();
            PlanCommand.RaiseCanExecuteChanged();
            ExecuteCommand.RaiseCanExecuteChanged();
            ShowPlanCommand.RaiseCanExecuteChanged();
            GoToVesselCatalogueCommand.RaiseCanExecuteChanged();
            PrintJobCommand.RaiseCanExecuteChanged();

            NeedScrolling = true;
        }
 
        /// <summary>
        /// Перезагрузить и отсортировать список работ
        /// </summary>
        public void ReloadAndFilterJobList()
        {
            reloadJobList();
        }

        /// <summary>
        /// Применить фильтр
        /// </summary>
        public bool FilterJobList()
        {
            return filter();
        }

        #region Reload JobList Data Implementation

        /// <summary>
        /// Перезагрузить список работ
        /// </summary>
        /// <param name="selectJob"></param>
        private void reloadJobList(UI_Job selectJob = null)
        {
            // Remembers which job to reselect after reloading: the caller's job if given,
            // otherwise the job selected in the current list.
            this._selectJob = (JobList != null && selectJob == null) ? SelectedJob : selectJob;

            //Отмени работать предыдущую операцию
            if (backgroundWorker_CancelIfRunning(true))
            { } //Если есть BackgroundWorker - перезагрузи через Event BackgroundWorker_RunWorkerCompleted 
            else
            {
                //Если фоновая задача не запущена
                //Запусти фоновую задачу
                _backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Сам фоновый обработчик операции
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_DoLoadingJobList(object sender, DoWorkEventArgs e)
        {
            // Clearing the list first makes filter() and the selection-dependent commands see no
            // list while the load is running.
            ShowWaiting = true;

            JobList = null;

            LoadJobs(e);
        }

        /// <summary>
        /// Загрузить работы
        /// </summary>
        /// <param name="e"></param>
        protected virtual void LoadJobs(DoWorkEventArgs e)
        {
            UIMessager.Services.UserMsgManager.UserMsgException userEx;
            List<UI_Job> jobList = JobManager.GetJobsForCurrentShip(false, false, false, out userEx);

            // Cancellation is checked after the fetch and after each per-job step, so a cancelled
            // load stops at the next job.
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            if (userEx != null)
            {
                // The exception is passed as the result; the completion handler shows it instead
                // of sorting and filtering.
                e.Result = userEx;
                return;
            }

            ListItemWithCommandsViewModel<UI_Job> gridItemJobList = new ListItemWithCommandsViewModel<UI_Job>(jobList, new DelegateCommand[] { ViewCommand });
            // The list is published before statuses and plans are calculated, so the jobs are
            // filled in place afterwards.
            SetJobList(gridItemJobList);

            foreach (UI_Job job in jobList)
            {
                if (!JobManager.CalculateJobStatus(job, out userEx))
                {
                    e.Result = userEx;

                    // On a failed calculation the partly built list is dropped, so the completion
                    // handler skips sorting, filtering and selection.
                    JobList = null;
                    return;
                }
                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (!JobManager.DefineActualPlan(job, out userEx))
                {
                    e.Result = userEx;

                    JobList = null;
                    return;
                }
                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Задать список работ
        /// </summary>
        /// <param name="gridItemJobList"></param>
        protected void SetJobList(ListItemWithCommandsViewModel<UI_Job> gridItemJobList)
        {
            // A new view is created for each load, so the CurrentChanged handler is attached again
            // each time. It is built on the UI thread, which the bindings use.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                JobList = new ListCollectionView(gridItemJobList);
                JobList.CurrentChanged += new EventHandler(JobList_CurrentChanged);
            }));
        }

        /// <summary>
        /// Завершение фоновой операции
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_LoadingJobListCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On cancellation _selectJob is not cleared; it is recomputed when the restarted load
            // begins.
            if (e.Cancelled || _backgroundWorkerRunAgainAfterCanceled)
            {
                //Если была отменена
                if (_backgroundWorkerRunAgainAfterCanceled)
                {
                    //Если требуется перезапуск - запусти еще раз
                    _backgroundWorkerRunAgainAfterCanceled = false;

                    // Clears the restart flag before reloading, so one cancellation causes at most
                    // one restart.
                    reloadJobList();
                }
                else
                    ShowWaiting = false;
            }
            else
            {
                // A non-null result is always an error: a successful load leaves the result empty.
                if (e.Result != null)
                {
                    //Если была ошибка - покажи ошибку
                    (e.Result as UIMessager.Services.UserMsgManager.UserMsgException)?.Show();
                }
                else if (JobList != null)
                {
                    SortList();

                    //Отфильтруй список
                    if (filter())
                    {
                        //Выдели текущую работу
                        ItemWithCommandsViewModel<UI_Job> jobForSelect = _selectJob != null ? (JobList.SourceCollection as List<ItemWithCommandsViewModel<UI_Job>>).Where(i => i.ItemObject.Id == _selectJob.Id).FirstOrDefault() : null;

                        JobList.MoveCurrentTo(jobForSelect);
                    }

                    OnLoaded();
                }

                ShowWaiting = false;
                // Cleared so a later reload without an argument starts from the live selection.
                _selectJob = null;
            }
        }

        /// <summary>
        /// На события после того как список работ был загружен
        /// </summary>
        protected virtual void OnLoaded() { }

        /// <summary>
        /// Отменить работу фонового обработчика если она запущена
        /// </summary>
        /// <param name="needRunAgain"></param>
        /// <returns>Если возвращен true - команда была запущена и будет вызвана снова через событие</returns>
        private bool backgroundWorker_CancelIfRunning(bool needRunAgain)
        {
            // True means the completion handler will run and act on the restart flag; false means
            // the caller must start the worker itself.
            if (_backgroundWorker.IsBusy)
            {
                //Запомни, нужен ли перезапуск
                _backgroundWorkerRunAgainAfterCanceled = needRunAgain;

                //Отмени фоновую работу
                _backgroundWorker.CancelAsync();

                return true;
            }
            else
                return false;
        }

        #endregion ReloadJobs Data Implementation

        /// <summary>
        /// Отфильтровать список работ
        /// </summary>
        /// <returns>Успех</returns>
        protected bool filter()
        {
            // Filtering while a load is running would work on a list that is still being filled,
            // so it is refused and reported as false.
            if (_backgroundWorker.IsBusy)
                return false;
            if (JobList == null)
                return false;

            // Assigning the predicate makes the view re-evaluate every item, even when the same
            // predicate is set again.
            JobList.Filter = isInFilter;

            NeedScrolling = true;
            return true;
        }

        /// <summary>
        /// На фильтровку - проверь обьект
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected virtual bool isInFilter(object obj)
        {
            if (!(obj is ItemWithCommandsViewModel<UI_Job>))
                return false;

            UI_Job job = (obj as ItemWithCommandsViewModel<UI_Job>).ItemObject;
            if (job == null)
                return false;

            //Фильтровка по условиям поиска
            if (_JobFilterAndSearchConditionVM != null)
            {
                //Фильтровка по типу работы
                switch (_JobFilterAndSearchConditionVM.JobType.Type)
                {
                    case UI_TypeItem.None:
                        if (job.IdJobType != null)
                            return false;
                        break;
                    case UI_TypeItem.Class:
                        if (job.IdJobType != _JobFilterAndSearchConditionVM.JobType.ItemObject.Id)
                            return false;
                        break;
                    default:
                        break;
                }

                //Фильтровка по разделу
                if (_JobFilterAndSearchConditionVM.Partition != null)
                {
                    switch (_JobFilterAndSearchConditionVM.Partition.Type)
                    {
                        case UI_TypeItem.None:
                            if (job.Object.IdPartition != null)
                                return false;
                            break;
                        case UI_TypeItem.Class:
                            if (job.Object.IdPartition != _JobFilterAndSearchConditionVM.Partition.ItemObject.Id)
                                return false;
                            break;
                        default:
                            break;
                    }
                }

                //Фильтровка по ответственному
                switch (_JobFilterAndSearchConditionVM.Responsible.Type)
                {
                    case UI_TypeItem.None:
                        if (job.IdResponsibleRank != null)
                            return false;
                        break;
                    case UI_TypeItem.Class:
                        if (job.IdResponsibleRank != _JobFilterAndSearchConditionVM.Responsible.ItemObject.Id)
                            return false;
                        break;
                    default:
                        break;
                }

                //Фильтровка по стадии работ
                switch (_JobFilterAndSearchConditionVM.Status.Type)
                {
                    // For status, Nothing does not restrict anything, unlike the other conditions,
                    // where it means the value must be empty.
                    case UI_TypeItem.None:
                        break;
                    case UI_TypeItem.Class:
                        if (job.Status != _JobFilterAndSearchConditionVM.Status.ItemObject)
                            return false;
                        break;
                    default:
                        break;
                }

                bool isHideFullPath = CompanySetting.IsHideFullPath;
                //Фильтровка по имени работы
                if (!String.IsNullOrWhiteSpace(_JobFilterAndSearchConditionVM.JobDescription))
                {
                    // Case-insensitive substring match, so "pump" matches "Main Pump overhaul".
                    if (job.Description.IndexOf(_JobFilterAndSearchConditionVM.JobDescription, StringComparison.OrdinalIgnoreCase) < 0)
                        return false;
                }

                //Фильтровка по обьекту работы
                string jobObj = isHideFullPath ? job.Object.ResultName : job.Object.FullPathWithResultName;
                if (!String.IsNullOrWhiteSpace(_JobFilterAndSearchConditionVM.Object))
                {
                    if ( jobObj.IndexOf(_JobFilterAndSearchConditionVM.Object, StringComparison.OrdinalIgnoreCase) < 0)
                        return false;
                }
            }

            return true;
        }

        #region Command methods Implementation

        /// <summary>
        /// Перейти в историю работ
        /// </summary>
        private void ShowHistoryCommand_Executed()
        {
            ViewCreator.JobHistoryForm_Show(SelectedJob);
        }

        /// <summary>
        /// Перейти в список запчастей
        /// </summary>
        private void ShowSparesCommand_Executed()
        {
            if (SelectedJob == null)
                return;

            PMSModule.Forms.SpareLibrary.SpareListForm spareListForm = new Forms.SpareLibrary.SpareListForm(SelectedJob, false);
            spareListForm.ShowDialog();
        }

        /// <summary>
        /// Перейти в список файлов работы
        /// </summary>
        private void ShowFilesCommand_Executed()
        {
            if (SelectedJob == null)
                return;

            PMSModule.Forms.FileLibrary.FileListForm fileListForm = new Forms.FileLibrary.FileListForm(SelectedJob, false, false);
            fileListForm.ShowDialog();
        }


        /// <summary>
        /// Открыть окно перезапуска работы
        /// </summary>
        private void RestartCommand_Executed()
        {
            ViewCreator.RestartJobForm_Show(SelectedJob,
                 (wasCounterValueUpdate) =>
                 {
                     // The flag is set locally in the callback, after the restart form reports
                     // success, so the list need not be reloaded.
                     SelectedJob.IsStarted = true;

                     OnJobPlanChanged(wasCounterValueUpdate);
                 });
        }

        /// <summary>
        /// Открыть окно остановить работу
        /// </summary>
        private void StopCommand_Executed()
        {
            // The local started flag changes only when the service reports the stop succeeded.
            if(new JobHistoryRecordService().StopJob(SelectedJob, true))
            {
                SelectedJob.IsStarted = false;

                OnJobPlanChanged(false);
            }
        }

        /// <summary>
        /// Отложить работу
        /// </summary>
        private void PosponeCommand_Executed()
        {
            ViewCreator.PostponeJobForm_Show(SelectedJob,
                 () =>
                 {
                     OnJobPlanChanged(false);
                 });
        }

        /// <summary>
        /// Открыть окно перепланирования программы
        /// </summary>
        private void PlanCommand_Executed()
        {
            PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning.PlanJobForm planJobForm = new Forms.Fleet.VesselCatalogue.Job.Planning.PlanJobForm(SelectedJob, null, true);
            planJobForm.ShowDialog();
            if (planJobForm.JobWasSuccessfulPlanned)
            {
                OnJobPlanChanged(false);
            }       
        }

        /// <summary>
        /// Открыть окно выполнения работы
        /// </summary>
        private void ExecuteCommand_Executed()
        {
            UI_JobPlan jobPlanObj;
            // Assumes the job has a plan flag; with a plan, the first actual plan, reserve
            // included, is the one being executed.
            if (SelectedJob.IsPlanExisted.Value)
            {
                jobPlanObj = JobPlanHistoryManager.GetFirstActualPlanForJobWithReserve(SelectedJob, true);
                // A plan that already has a requisition cannot be executed here; the user is shown
                // its number instead.
                if(jobPlanObj.Requisition != null)
                {
                    MsgInformation.Show(String.Format(Properties.ResourcesMsg.mNotExecuteBecauseJobRequisitionExists, jobPlanObj.Requisition.FullNumber));
                    return;
                }
            }
            else
                jobPlanObj = null;

            ViewCreator.ExecuteJobForm_Show(SelectedJob, jobPlanObj,
                (wasCounterValueUpdate) =>
                {
                    // After executing a one-time job, the user is asked whether to stop it as
                    // well; the job stays started if the stop fails.
                    if ((bool)SelectedJob.IsOneTime && MsgConfirm.Show(Properties.ResourcesMsg.mConfirmStopOneTimeJob) == MessageBoxResult.Yes)
                    {
                        if (new JobHistoryRecordService().StopJob(SelectedJob, false))
                            SelectedJob.IsStarted = false;
                    }

                    OnJobPlanChanged(wasCounterValueUpdate);
                });
        }

        /// <summary>
        /// Открыь форму планов
        /// </summary>
        private void ShowPlanCommand_Executed()
        {
            ShowPlan();

            // Runs whatever the plan form did, so statuses and the filter are refreshed even when
            // nothing changed.
            OnJobPlanChanged(false);
        }

        /// <summary>
        /// Открыть форму планов
        /// </summary>
        protected virtual void ShowPlan()
        {
            ViewCreator.AllPlanForJobView_Show(SelectedJob);
        }

        /// <summary>
        /// Перейти в каталог системы
        /// </summary>
        private void GoToVesselCatalogueCommand_Executed()
        {
            // Without a hide delegate the catalogue is not opened at all.
            if (_hideCurrentFormUntilMethodExecuting != null)
                _hideCurrentFormUntilMethodExecuting(goToVesselCatalogue);
        }

        /// <summary>
        /// Показать панель информации о работе
        /// </summary>
        private void ViewCommand_Executed()
        {
            if (SelectedJob != null)
                ShowJobInfo = true;
        }
        
        /// <summary>
        /// Создать отчет о задании
        /// </summary>
        private void PrintJobCommand_Executed()
        {
            PMSModule.Reports.ReportJobInfoForm reportJobInfoForm = new Reports.ReportJobInfoForm(SelectedJob);
            reportJobInfoForm.ShowDialog();
        }

        #endregion //Command methods Implementation

        /// <summary>
        /// Отменить работу
        /// </summary>
        public void CancelWorking()
        {
            backgroundWorker_CancelIfRunning(false);
        }

        /// <summary>
        /// На событие перейди в каталог системы - пойди в каталог и после этого обнови список работ
        /// </summary>
        private void goToVesselCatalogue()
        {
            PMSModule.Forms.Fleet.VesselCatalogue.VesselCatalogueForm.VesselCatalogSelector form = new Forms.Fleet.VesselCatalogue.VesselCatalogueForm.VesselCatalogSelector();
            form.IsConstructorMode = false;
            form.Object = SelectedJob.Object;
            form.ObjJob = SelectedJob;

            // The callback runs when the user returns from the catalogue; the list is reloaded
            // then, because jobs may have been edited there.
            PMSModuleManager.OpenVesselCatalogue(form,
                new PMSModuleManager.UpdateAfterComeBackFromVesselCatalogue(() =>
                    {
                        AfterGoToCatalogue();

                        reloadJobList();
                        return true;
                    }));
            
            // Set as soon as the catalogue is opened, whether or not anything is changed in it.
            PlanOrHistoryWasChanged = true;
        }

        /// <summary>
        /// После перехода в каталог
        /// </summary>
        protected virtual void AfterGoToCatalogue() { }

        /// <summary>
        /// При изменении плана работы
        /// </summary>
        /// <param name="wasCounterValueUpdate">Был ли обновлен счетчик после выполнения работы</param>
        protected virtual void OnJobPlanChanged(bool wasCounterValueUpdate)
        {
            //Пересчитай истории
            JobManager.ResetJobHistoryInfoAndReloadStatus(SelectedJob);

            //Пересчитай статусы для работы и обьекта
            if (wasCounterValueUpdate)
            {
                UIMessager.Services.UserMsgManager.UserMsgException userEx;
                // A counter update can change the status of every job in the list, so all of them
                // are recalculated; the first failure is shown and stops the loop.
                foreach (ItemWithCommandsViewModel<UI_Job> jobItem in (JobList.SourceCollection as ListItemWithCommandsViewModel<UI_Job>))
                {
                    if (!JobManager.CalculateJobStatus(jobItem.ItemObject, out userEx))
                    {
                        if (userEx != null)
                            userEx.Show();
                        break;
                    }
                }
            }

            // Statuses may have changed, so the filter is reapplied; it is skipped while a load is
            // running.
            filter();

            //Установи признак что был произведен расчет работ
            PlanOrHistoryWasChanged = true;
        }
        #endregion //Methods


        #region Command Events Implementation

        /// <summary>
        /// Установить признак отображать панель информации о работе
        /// </summary>
        private void onView_Executed(UI_Job job)
        {
            if (job != null)
                ShowJobInfo = true;
        }

        #endregion //Command Events Implementation

        #region Command CanExecute Implementation

        private bool ShowJobInfoCommand_CanExecute()
        {
            return SelectedJob != null;
        }

        private bool RestartCommand_CanExecute()
        {
            return SelectedJob != null && !SelectedJob.IsStarted;
        }

        private bool StopOrPosponeOrPalnJobCommand_CanExecute()
        {
            return SelectedJob != null && SelectedJob.IsStarted;
        }

        private bool ExecuteCommand_CanExecute()
        {
            //работа может быть выполнена только если работа запущена
            return SelectedJob != null && SelectedJob.IsStarted;
        }

        private bool PrintJobCommand_CanExecute()
        {
            return SelectedJob != null;
        }

        #endregion //Command CanExecute Implementation

        /// <summary>
        /// Метод отсортировать список работ
        /// </summary>
        protected virtual void SortList() { }
    }

    /// <summary>
    /// Компаратор для сортировки по блоку
    /// </summary>
    public class ItemJobWithCommandsVMComparerByObject : MVVMHelper.Extensions.ICustomComparer
    {
        /// <summary>
        /// Направление сортировки
        /// </summary>
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        /// <summary>
        /// метод сравнения двух работ
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            ItemWithCommandsViewModel<UI_Job> vm1 = x as ItemWithCommandsViewModel<UI_Job>;
            ItemWithCommandsViewModel<UI_Job> vm2 = y as ItemWithCommandsViewModel<UI_Job>;

            // Items that are not job wrappers compare as equal, so they keep no defined order.
            if (vm1 == null || vm2 == null) return 0;            
            PMSModule.UIEntities.JobComparerByObject comparer = new UIEntities.JobComparerByObject();
            // Direction is copied on every call, so a change to SortDirection takes effect on the
            // next comparison.
            comparer.SortDirection = SortDirection;
            return comparer.Compare(vm1.ItemObject, vm2.ItemObject);
        }
    }
}
