using BaseLib;
using BaseLib.AdditionalTypes;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning;
using PMSModule.UIEntities;
using System;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using UIMessager;
using UIMessager.Services.Message;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    /// Представление календаря.
    /// </summary>
    public class CalendarViewModel : NotificationObject
    {
        #region Fields
        private Action<DateTime> _OnShowDay;
        private ListCollectionView _PlanForPeriod;
        private bool _ShowWaiting;
        private System.Collections.IList _LoadedDays;
        #endregion

        #region Properties
        /// <summary>
        /// Список день и данные об активностях, которые планировались или запланированы на весь период плана на дни..
        /// </summary>
        public ListCollectionView PlanForPeriod
        {
            get { return _PlanForPeriod; }
            private set
            {
                _PlanForPeriod = value;
                RaisePropertyChanged(() => PlanForPeriod);
            }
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
        /// Представление фильтра работ (панель о всех таблиц).
        /// </summary>
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }
        /// <summary>
        /// Представление фильтра ответственных лиц.
        /// </summary>
        public JobFilterAndSearchConditionViewModel ResponsibleFilterConditionVM { get; set; }
        /// <summary>
        /// Объект с информацией о последнем примененном периоде отображения деятельности.
        /// </summary>
        private Period CurrentPeriod { get; set; }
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
        /// <param name="onShowDay">событие нажатия на кнопку дня</param>
        public CalendarViewModel(JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM, JobFilterAndSearchConditionViewModel responsibleFilterConditionVM, Action<DateTime> onShowDay)
        {
            ResponsibleFilterConditionVM = responsibleFilterConditionVM;
            JobFilterAndSearchConditionVM = jobFilterAndSearchConditionVM;
            _OnShowDay = onShowDay;
            InitializeVM();
        }
        /// <summary>
        /// Выполняет необходимые инициализации, иной раз отличные от стандартных, которые нельзя/лень было выполнить в структуре VM Studio.
        /// </summary>
        private void InitializeVM()
        {
            //Background worker
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_LoadPlan);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_LoadPlanCompleted);
            _backgroundWorker.WorkerSupportsCancellation = true;
        }
        #endregion

        /// <summary>
        /// Обновить логично для всего календаря.
        /// </summary>
        /// <param name="period">данные периода последней загрузки.</param>
        /// <param name="isLoadOnlyActualPlan">признак нужно ли загружать только действительные для планирования работы</param>
        public void Reload(Period period, bool isLoadOnlyActualPlan)
        {
            _IsLoadOnlyActualPlan = isLoadOnlyActualPlan;
            CurrentPeriod = period;
            reloadJobPlan();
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
        private bool _IsLoadOnlyActualPlan;
        /// <summary>
        /// Запустить перезагрузку плана работ для выбранного дня, но если процесс сейчас занят, то остановить, а потом запустить при обработке события остановки процесса.
        /// </summary>
        private void reloadJobPlan()
        {
            // A missing period or a one-day period starts no load, so the calendar keeps its
            // previous days and plan.
            if ((CurrentPeriod != null) && (!CurrentPeriod.PeriodIsOneDay))
            {
                // If a load is already running it is only asked to cancel here; the completed
                // handler then starts the new load, because a busy BackgroundWorker cannot be
                // started again.
                if (!backgroundWorker_CancelIfRunning(true))
                {
                    // The waiting page is shown only when a load actually starts; the completed
                    // handler always hides it, including after a cancel.
                    ShowWaiting = true;
                    _backgroundWorker.RunWorkerAsync();
                }
            }
        }
        /// <summary>
        /// Фоновый процесс загрузки плана показа календаря.
        /// </summary>
        private void backgroundWorker_LoadPlan(object sender, DoWorkEventArgs e)
        {
            //Перезагрузить список дней
            var calendarDays = JobPlanHistoryManager.GenerateDaysForCalendar(CurrentPeriod);

            //Установка обработчиков кнопок
            _LoadedDays = calendarDays;
            // Every day button calls back with its own date, so a day panel is opened through the
            // action passed to the constructor.
            foreach (UI_PlanForDay c in calendarDays)
                c.SetCommand(_OnShowDay);

            // Cancellation is checked once after the days are built and again after the plan is
            // loaded, so a cancel coming during the long plan load still marks the run as
            // cancelled.
            if ((_backgroundWorker != null) && (_backgroundWorker.CancellationPending))//если пришел запрос на отмену
            {
                e.Cancel = true;
            }
            else
            {
                //Перезагрузить план работ
                e.Result = JobPlanHistoryManager.LoadPlanForPeriod(calendarDays, CurrentPeriod, _IsLoadOnlyActualPlan, ResponsibleFilterConditionVM.Responsible, JobFilterAndSearchConditionVM.JobType, JobFilterAndSearchConditionVM.Partition, e, _backgroundWorker);

                //Проверить, поступал ли запрос на отмену данного потока (фоновый процесс мог завершиться сам, но при этом за пару мс. до его завершения пришел запрос на отмену, поэтому надо перепроверить e.Cancel)
                if ((_backgroundWorker != null) && (_backgroundWorker.CancellationPending))//если пришел запрос на отмену
                {
                    // The loader may finish just as a cancel request arrives, so the flag is
                    // checked again; a cancelled run leaves e.Result unset and the completed
                    // handler must not read it.
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Обработка окончания фонового процесса загрузки плана.
        /// </summary>
        private void backgroundWorker_LoadPlanCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowWaiting = false;

            if (e.Cancelled || _backgroundWorkerRunAgainAfterCanceled)
            {
                // Only a cancel made by a new reload starts the load again; a cancel from
                // CancelWorking passes false and ends the work.
                if (_backgroundWorkerRunAgainAfterCanceled)
                {
                    // The flag is reset before restarting so a later cancel from CancelWorking
                    // does not cause one more reload.
                    _backgroundWorkerRunAgainAfterCanceled = false;
                    reloadJobPlan();
                }
            }
            else
            {
                PlanForPeriod = new ListCollectionView(_LoadedDays);
                // The loader's result is unboxed as bool, so the loader must always return a bool
                // when the run was not cancelled.
                if (!(bool)e.Result)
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
            // The flag is set only while the worker is busy, and it is read only when that
            // cancelled run completes.
            if (_backgroundWorker.IsBusy)//фоновый режим уже работает, нужно отменить + запомнить флаг нужно запустить новый
            {
                _backgroundWorkerRunAgainAfterCanceled = needRunAgain;
                // CancelAsync only requests a stop; the worker ends at its next check and then
                // raises the completed event.
                _backgroundWorker.CancelAsync();
                return true;
            }
            else
                return false;
        }
        #endregion
    }
}
