using BaseLib;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Forms.FileLibrary;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning;
using PMSModule.Forms.Store.Reserve;
using PMSModule.Forms.SpareLibrary;
using PMSModule.Reports;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Services.Jobs;
using System;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using UIMessager;
using UIMessager.Services.Message;
using System.Windows;
using PMSModule.Properties;
using System.Collections.Generic;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    /// Представление панели выбранного дня календаря.
    /// </summary>
    public class DayPanelViewModel : NotificationObject
    {
        #region Fields
        private UI_PlanForDay _PlanForDay;
        private ListCollectionView _PlanList;
        private bool _ShowWaiting;
        private bool _ShowChangeInfoPopup;
        private bool _ShowJobInfoPopup;
        private bool _IsLoadOnlyActualPlan;
        /// <summary>
        /// Действие, которое нужно выполнить после перезагрузки данных (например изменили интервал, нужно перезагрузить данные на календаре).
        /// </summary>
        Action _OnReloadAllData;
        #endregion

        #region Properties
        /// <summary>
        /// Реагема кнопки отображения информации о внесенных изменениях.
        /// </summary>
        public DelegateCommand ShowChageInfoPopupCommand { get; private set; }
        /// <summary>
        /// реагема отображения окна информации о планируемой работе (не тоже самое, что и в DescriptionOrExtMeasureRecordControl).
        /// </summary>
        public DelegateCommand ShowJobInfoPopupCommand { get; private set; }
        /// <summary>
        /// Реагема выполнение работы для выбранной планируемой из выбранного дня работы.
        /// </summary>
        public DelegateCommand DoJobCommand { get; private set; }
        /// <summary>
        /// Реагема открытие формы редактирования выбранной планируемой из выбранного дня работы.
        /// </summary>
        public DelegateCommand EditCommand { get; private set; }
        /// <summary>
        /// Реагема выполнения удаления выбранной планируемой из выбранного дня работы.
        /// </summary>
        public DelegateCommand DelCommand { get; private set; }
        /// <summary>
        /// Реагема открытия формы резервирования запчастей.
        /// </summary>
        public DelegateCommand ReserveCommand { get; private set; }
        /// <summary>
        /// Реагема открытие формы истории выполнения работы.
        /// </summary>
        public DelegateCommand HistCommand { get; private set; }
        /// <summary>
        /// Реагема открытие формы библиотеки зч работы.
        /// </summary>
        public DelegateCommand SparesCommand { get; private set; }
        /// <summary>
        /// Реагема открытие формы библиотеки файлов работы.
        /// </summary>
        public DelegateCommand FilesCommand { get; private set; }
        /// <summary>
        /// Реагема открытие отчета для работы.
        /// </summary>
        public DelegateCommand PrintJobCommand { get; private set; }
        /// <summary>
        /// информация о планируемых работах на выбранный день и данные об активностях, которые планировались или запланированы на эти дни.
        /// </summary>
        public UI_PlanForDay PlanForDay
        {
            get { return _PlanForDay; }
            private set
            {
                _PlanForDay = value;
                RaisePropertyChanged(() => PlanForDay);
            }
        }
        /// <summary>
        /// Список планируемых и выполненных работ на выбранный день.
        /// </summary>
        public ListCollectionView PlanList
        {
            get { return _PlanList; }
            private set
            {
                _PlanList = value;
                RaisePropertyChanged(() => PlanList);
            }
        }
        /// <summary>
        /// Выбранная запись из <see cref="PlanList"/>.
        /// </summary>
        public UI_JobPlan SelectedPlanItem
        {
            get { return PlanList == null ? null : PlanList.CurrentItem as UI_JobPlan; }
        }
        /// <summary>
        /// Признак нужно ли показывать страницу ожидания до того как загрузится визуальная часть (этот объект на форме может строиться на весь экран  и выполнение занимает время).
        /// </summary>
        public bool ShowWaiting
        {
            get { return _ShowWaiting; }
            private set
            {
                _ShowWaiting = value;
                RaisePropertyChanged(() => ShowWaiting);
            }
        }
        /// <summary>
        /// Признак нужно ли показать всплывающие окно с информацией о внесенных изменениях.
        /// </summary>
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;
                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }
        /// <summary>
        /// Признак нужно ли показать всплывающие окно с информацией о выбранной работе.
        /// </summary>
        public bool ShowJobInfoPopup
        {
            get { return _ShowJobInfoPopup; }
            set
            {
                _ShowJobInfoPopup = value;
                RaisePropertyChanged(() => ShowJobInfoPopup);
            }
        }
        /// <summary>
        /// Признак: true - модуль с которого открыли форму, относится к компанийному уровню, false - в обратном случае.
        /// </summary>
        public bool IsCompanyModule
        {
            get
            {
                return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet;
            }
        }
        /// <summary>
        /// Признак: нужно ли показывать кнопку отправки условия.
        /// </summary>
        public bool IsShowRequisition
        {
            get
            {
                return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship;
            }
        }
        /// <summary>
        /// Представление фильтра работ (панель о всех таблиц).
        /// </summary>
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        /// <summary>
        /// Представление фильтра ответственных лиц.
        /// </summary>
        public JobFilterAndSearchConditionViewModel ResponsibleFilterConditionVM { get; set; }
        /// <summary>
        /// Объект с информацией о последнем примененном календарном дне.
        /// </summary>
        private DateTime? CurrentDay { get; set; }
        /// <summary>
        /// Признак нужно ли загружать ответственных лиц для отображения в работах.
        /// </summary>
        private bool loadResponsiblePerson
        {
            //Если мы не на судне (нет ссылок на лиц экипаже)
            get { return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Terminal; }
        }
        /// <summary>
        /// фоновый режим, через который осуществляется загрузка плана.
        /// </summary>
        BackgroundWorker _backgroundWorker = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Инициализация объекта.
        /// </summary>
        /// <param name="jobFilterAndSearchConditionVM">ссылка в представление на объект с работой из фильтра</param>
        /// <param name="responsibleFilterConditionVM">ссылка в представление на фильтр ответственных лиц</param>
        /// <param name="onReloadAllData">действие, которое нужно выполнить после перезагрузки данных (например изменили интервал, нужно перезагрузить данные на календаре)</param>
        public DayPanelViewModel(JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM, JobFilterAndSearchConditionViewModel responsibleFilterConditionVM, Action onReloadAllData)
        {
            _OnReloadAllData = onReloadAllData;
            ResponsibleFilterConditionVM = responsibleFilterConditionVM;
            JobFilterAndSearchConditionVM = jobFilterAndSearchConditionVM;

            InitializeVM();
        }
        /// <summary>
        /// Выполняет необходимые инициализации, иной раз отличные от стандартных, которые нельзя/лень было выполнить в структуре VM Studio.
        /// </summary>
        private void InitializeVM()
        {
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);
            ShowJobInfoPopupCommand = new DelegateCommand(OnShowJobInfoPopup);
            // Execute and delete are allowed only for a still planned item that has no job order
            // item, while edit and reserve need only the planned state.
            DoJobCommand = new DelegateCommand(OnDoJob, () => { return SelectedPlanItem != null && (SelectedPlanItem.Result == JobPlanResult.None && !SelectedPlanItem.IdJobOrderItem.HasValue); });
            EditCommand = new DelegateCommand(OnEdit, () => { return SelectedPlanItem != null && (SelectedPlanItem.Result == JobPlanResult.None); });
            DelCommand = new DelegateCommand(OnDel, () => { return SelectedPlanItem != null && (SelectedPlanItem.Result == JobPlanResult.None && !SelectedPlanItem.IdJobOrderItem.HasValue); });
            ReserveCommand = new DelegateCommand(OnReserve, () => { return SelectedPlanItem != null && (SelectedPlanItem.Result == JobPlanResult.None); });
            HistCommand = new DelegateCommand(OnHistory, () => { return SelectedPlanItem != null; });
            SparesCommand = new DelegateCommand(OnSpares, () => { return SelectedPlanItem != null; });
            FilesCommand = new DelegateCommand(OnFiles, () => { return SelectedPlanItem != null; });
            // Printing needs a job on the item, because the report form is built from it.
            PrintJobCommand = new DelegateCommand(OnPrintJob, () => { return SelectedPlanItem != null && SelectedPlanItem.Job != null; });

            //Background worker
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_LoadPlan);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_LoadPlanCompleted);
            _backgroundWorker.WorkerSupportsCancellation = true;
        }
        #endregion

        /// <summary>
        /// Обновить данные для указанного дня.
        /// </summary>
        /// <param name="day">день, для которого нужно обновить данные.</param>
        /// <param name="isLoadOnlyActualPlan">признак нужно ли загружать только действительные для планирования работы</param>
        public void Reload(DateTime day, bool isLoadOnlyActualPlan)
        {
            CurrentDay = day;
            _IsLoadOnlyActualPlan = isLoadOnlyActualPlan;
            reloadJobPlan();
        }
        /// <summary>
        /// Перезагружает список работ.
        /// </summary>
        private void reloadJobPlan()
        {
            // While a load is running, this only requests a cancel and the completed handler
            // starts the load again with the latest CurrentDay.
            if (!backgroundWorker_CancelIfRunning(true))
                _backgroundWorker.RunWorkerAsync();
        }
        #region Work with list
        /// <summary>
        /// Вызывается в момент смены выделения.
        /// </summary>
        private void PlanList_CurrentChanged(object sender, EventArgs e)
        {
            // The selection is a computed property over CurrentItem, so its change and every
            // command's CanExecute are raised by hand whenever the current item moves.
            RaisePropertyChanged(() => SelectedPlanItem);
            ShowChageInfoPopupCommand.RaiseCanExecuteChanged();
            ShowJobInfoPopupCommand.RaiseCanExecuteChanged();
            DoJobCommand.RaiseCanExecuteChanged();
            EditCommand.RaiseCanExecuteChanged();
            DelCommand.RaiseCanExecuteChanged();
            ReserveCommand.RaiseCanExecuteChanged();
            HistCommand.RaiseCanExecuteChanged();
            SparesCommand.RaiseCanExecuteChanged();
            FilesCommand.RaiseCanExecuteChanged();
            PrintJobCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Загружает список работ.
        /// </summary>
        /// <param name="item">запись, которую нужно выделить после загрузки списка.</param>
        public void PlanList_Initialize(List<UI_JobPlan> planList, UI_JobPlan item = null)
        {
            // When no item is given, the current selection is kept so that the same record is
            // selected again after the reload.
            if ((item == null) && (PlanList != null))
                item = PlanList.CurrentItem as UI_JobPlan;

            // A null list clears the view and leaves the selection empty.
            if (planList == null)
            {
                PlanList = null;
            }
            else
            {
                PlanList = new ListCollectionView(planList);
                // The handler is attached before MoveCurrentTo so that restoring the selection
                // also refreshes the commands.
                PlanList.CurrentChanged += PlanList_CurrentChanged;
                PlanList.Refresh();
                // The new list holds new objects after each reload, so MoveCurrentTo finds the old
                // item only if it is the same instance or equal by Equals; otherwise nothing may
                // be selected.
                PlanList.MoveCurrentTo(item);
            }
        }
        #endregion

        #region Работа с формами и отчетами
        /// <summary>
        /// Открыть всплывающее окошко с информацией о изменениях
        /// </summary>
        private void OnShowChageInfoPopup()
        {
            // The popup opens only when the change info was loaded successfully.
            if (SelectedPlanItem != null && PMSModuleManager.LoadChangeInfo(SelectedPlanItem, true)) ShowChangeInfoPopup = true;
        }
        /// <summary>
        /// Открыть всплывающее окошко с информацией о работе
        /// </summary>
        private void OnShowJobInfoPopup()
        {
            if (SelectedPlanItem != null) ShowJobInfoPopup = true;
        }
        /// <summary>
        /// Открыть форму выполнения работы.
        /// </summary>
        private void OnDoJob()
        {
            if (SelectedPlanItem == null) return;
            // Only the first actual planned item of the job may be executed; for any other item
            // the form is not opened.
            if (!JobPlanHistoryManager.IsPlanItemFirstActual(SelectedPlanItem)) return;

            // The counter flag from the form is ignored; every successful execution is followed by
            // the same stop offer and a full reload.
            ViewCreator.ExecuteJobForm_Show(SelectedPlanItem.Job, SelectedPlanItem, wasCounterValueUpdate => AfterSuccessfulJobExecuting());
        }
        /// <summary>
        /// Открыть форму редактирования работы.
        /// </summary>
        private void OnEdit()
        {
            if (SelectedPlanItem == null) return;

            // Edit dialogs are modal; the calendar and the day panel are reloaded only when the
            // plan was really saved.
            PlanJobForm f = new PlanJobForm(SelectedPlanItem.Job, SelectedPlanItem, true);
            f.ShowDialog();
            //После закрытия формы, перезагрузить все данные на календаре.
            if (f.JobWasSuccessfulPlanned)
                OnReloadAllData();
        }
        /// <summary>
        /// Удалить работу
        /// </summary>
        private void OnDel()
        {
            if (SelectedPlanItem == null) return;

            // The data is reloaded only after a successful delete, so a failed delete keeps the
            // list unchanged.
            if (JobPlanHistoryManager.DeleteJobPlanItem(SelectedPlanItem))
                OnReloadAllData();
        }
        /// <summary>
        /// Открыть историю выполнения работы.
        /// </summary>
        private void OnHistory()
        {
            if (SelectedPlanItem == null) return;

            ViewCreator.JobHistoryForm_Show(SelectedPlanItem.Job, null, null, null);
        }
        /// <summary>
        /// Открыть форму библиотеки зч.
        /// </summary>
        private void OnSpares()
        {
            if (SelectedPlanItem == null) return;

            SpareListForm f = new SpareListForm(SelectedPlanItem.Job, false);
            f.ShowDialog();
        }
        /// <summary>
        /// Открыть форму библиотеки файлов.
        /// </summary>
        private void OnFiles()
        {
            if (SelectedPlanItem == null) return;

            FileListForm f = new FileListForm(SelectedPlanItem.Job, false, false);
            f.ShowDialog();
        }
        /// <summary>
        /// Открытие формы резервирования запчастей.
        /// </summary>
        private void OnReserve()
        {
            if (SelectedPlanItem == null) return;

            ReservedSparesForJobForm f = new ReservedSparesForJobForm(SelectedPlanItem, SelectedPlanItem.Job);
            // The reserve form is shown only when its data loaded; otherwise nothing opens.
            if (f.IsLoadedSuccessful) f.ShowDialog();
        }
        /// <summary>
        /// Открыть форму отчета для работы.
        /// </summary>
        private void OnPrintJob()
        {
            if (SelectedPlanItem == null || SelectedPlanItem.Job == null) return;

            ReportJobInfoForm f = new ReportJobInfoForm(SelectedPlanItem.Job);
            ((Window)f).ShowDialog();
        }
        #endregion

        /// <summary>
        /// Обработать действия после успешного выполнения работы.
        /// </summary>
        private void AfterSuccessfulJobExecuting()
        {
            //Если работа разовая, то предложить остановить работу
            if (SelectedPlanItem.Job.IsOneTime.Value)  
            {
                // One-time jobs are offered a stop after execution; the reload happens whether the
                // user answers yes or no.
                if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmStopOneTimeJob) == MessageBoxResult.Yes)
                    (new JobHistoryRecordService()).StopJob(SelectedPlanItem.Job, false);
            }

            // This reloads the whole calendar through the owner's callback, which in turn reloads
            // this panel.
            OnReloadAllData();
        }
        /// <summary>
        /// Перегрузка всех данных.
        /// </summary>
        private void OnReloadAllData()
        {
            // The callback may be null, and then nothing is reloaded.
            if (_OnReloadAllData != null)
                _OnReloadAllData.Invoke();
        }

        #region BackgroundWorker
        /// <summary>
        /// Для использования перед закрытием формы (остановить фоновый процесс).
        /// </summary>
        public void CancelWorking()
        {
            backgroundWorker_CancelIfRunning(false);
        }
        private bool _backgroundWorkerRunAgainAfterCanceled;
        /// <summary>
        /// Фоновый процесс загрузки плана работ для дня.
        /// </summary>
        private void backgroundWorker_LoadPlan(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so property changes here are raised from off the UI
            // thread.
            ShowWaiting = true;

            // The selection is taken before PlanList is cleared; after clearing, SelectedPlanItem
            // would be null.
            _LastSelectedPlanItem = SelectedPlanItem;
            //считать снова запланированные АП
            PlanForDay = null;
            // Both values are cleared first so that a failed or cancelled load never leaves the
            // previous day's data on screen.
            PlanList = null;
            
            // CurrentDay must be set through Reload before any load starts, because .Value throws
            // on null. The last-but-one argument is the inverse of the actual-only flag.
            PlanForDay = JobPlanHistoryManager.GetPlanForDayWithStatistic(CurrentDay.Value, _IsLoadOnlyActualPlan, ResponsibleFilterConditionVM.Responsible, JobFilterAndSearchConditionVM.JobType, JobFilterAndSearchConditionVM.Partition, !_IsLoadOnlyActualPlan, loadResponsiblePerson);

            if ((_backgroundWorker != null) && (_backgroundWorker.CancellationPending))//если пришел запрос на отмену
            {
                e.Cancel = true;
            }
            else
            {
                // A null day plan counts as a failed load, and the completed handler then shows a
                // refresh error.
                bool result = PlanForDay != null;

                e.Result = result;
            }
        }
        /// <summary>
        /// Обработка окончания фонового процесса загрузки для дня.
        /// </summary>
        private void backgroundWorker_LoadPlanCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowWaiting = false;

            // After a cancel PlanList stays null until a restarted load finishes.
            if (e.Cancelled || _backgroundWorkerRunAgainAfterCanceled)
            {
                if (_backgroundWorkerRunAgainAfterCanceled)
                {
                    _backgroundWorkerRunAgainAfterCanceled = false;
                    reloadJobPlan();
                }
            }
            else
            {
                if ((bool)e.Result)
                {
                    // The list is built on the UI thread from the loaded day, restoring the
                    // selection saved before the reload.
                    PlanList_Initialize(PlanForDay.PlanList, _LastSelectedPlanItem);
                }
                else
                    new UserMsg().Show(MsgError.BaseType.Refresh);
            }
        }
        /// <summary>
        /// Для начала попросить фоновый процесс отмениться, (а после фонового процесса сам вызовет событие окончания процесса).
        /// </summary>
        /// <param name="needRunAgain">признак нужно ли запустить фоновый процесс заново, после его отмены.</param>
        /// <returns>true - фоновый процесс запущен (успешно отменяем), false - фоновый процесс не запущен</returns>
        private bool backgroundWorker_CancelIfRunning(bool needRunAgain)
        {
            if (_backgroundWorker.IsBusy)//фоновый режим уже работает, нужно отменить + запомнить флаг нужно запустить новый
            {
                _backgroundWorkerRunAgainAfterCanceled = needRunAgain;
                _backgroundWorker.CancelAsync();

                return true;
            }
            else
                return false;
        }
        #endregion
        /// <summary>
        /// This holds the selection made before a reload started, and is used to restore it once
        /// the new list is loaded.
        /// </summary>
        private UI_JobPlan _LastSelectedPlanItem;
    }
}
