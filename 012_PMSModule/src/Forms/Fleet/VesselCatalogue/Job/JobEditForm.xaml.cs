/*
 * Shows a window for adding a new job to an owner entity or editing an existing one, along with
 * the job's periods. The constructor stores the mode, source job, owner and default type and rank,
 * then prepares the form. Preparation loads the rank and job-type combo lists, gets a fresh job
 * from JobManager (Add) or reloads the given one (Edit), and builds the period view model on
 * JobPeriodsPanel. The Add and Save paths validate the job and its periods, send the period change
 * sets to JobManager, and on success raise RefreshJobList and may reload the owner's counters.
 * Closing runs CheckFinishUserWork, which can cancel the close when unsaved input exists.
 * Window_Loaded closes the form if preparation failed.
 */
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.UIEntities;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UIMessager;
using BaseLib.Services;
using DBServices;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Логика взаимодействия для FormEditJob.xaml
    /// </summary>
    public partial class JobEditForm : Window
    {
        #region EVENTS
        /// <summary>
        /// The handler receives the job that was just stored; this form ignores the bool it
        /// returns.
        /// </summary>
        public delegate bool OnSavingChanges(UI_IJob Job);
        /// <summary>
        /// Raised after a successful add, or after a save only when JobManager reports WasSaved;
        /// the constructor subscribes the caller's method.
        /// </summary>
        public event OnSavingChanges RefreshJobList;//Обновить данные в панели
        #endregion

        /// <summary>
        /// Stored directly as the combo's ItemsSource, so it is null until first loaded, and
        /// DecideToLoadAllLists relies on that to load it once.
        /// </summary>
        private ObservableCollection<EntityItem<Rank>> RankList
        {
            get { return (ObservableCollection<EntityItem<Rank>>)this.cmb_ResponsRank.ItemsSource; }
            set { cmb_ResponsRank.ItemsSource = value; }
        }
        private ObservableCollection<EntityItem<PMS_JobType>> JobTypeList
        {
            get { return (ObservableCollection<EntityItem<PMS_JobType>>)this.cmb_JobTypes.ItemsSource; }
            set { cmb_JobTypes.ItemsSource = value; }
        }
        /// <summary>
        /// Applied only to new jobs, and only when the loaded combo list contains an item with the
        /// same Id.
        /// </summary>
        private PMS_JobType DefaultJobType { get; set; } = null;
        private Rank DefaultRank { get; set; } = null;

        public UI_IJob CurrentJob
        {
            get { return (UI_IJob)GetValue(CurrentJobProperty); }
            set { SetValue(CurrentJobProperty, value); }
        }
        public PMS_IChangingEntityExpansion JobOwner
        {
            get { return (PMS_IChangingEntityExpansion)GetValue(JobOwnerProperty); }
            set { SetValue(JobOwnerProperty, value); }
        }
        public bool IsCompanyTypeModule { get { return BaseLib.AppManager.CommonInfo.Module_IsTypeCompany; } }
        private bool IsLoadedSuccessful { get; set; } = false;

        public bool IsTemplateJob
        {
            get
            {
                // The owner's template flag takes precedence; the job's flag is used only when
                // there is no owner, and the result is false when both are null.
                return JobOwner != null ? JobOwner.IsTemplateEntity : CurrentJob != null ? CurrentJob.IsTemplateEntity : false;
            }
        }
        /// <summary>
        /// Only Add and Edit run preparation; any other mode leaves IsLoadedSuccessful false, so
        /// Window_Loaded closes the form.
        /// </summary>
        public JobEditForm(ActionMode action, UI_IJob job, PMS_IChangingEntityExpansion jobOwner, OnSavingChanges RefreshJobsMethod, PMS_JobType defalutJobType = null, Rank defaultRank = null)
        {
            InitializeComponent();

            //Определение событий
            this.RefreshJobList += RefreshJobsMethod;

            //Вычисление переменных
            this.Action = action;
            this.SourceJob = job;
            JobOwner = jobOwner;
            DefaultJobType = defalutJobType;
            DefaultRank = defaultRank;

            //Инициализация значенией
            if (action == ActionMode.Add)
                IsLoadedSuccessful = this.GetReadyForAddingTo();
            else if (action == ActionMode.Edit)
                IsLoadedSuccessful = this.GetReadyForEditing(job);
        }
        /// <summary>
        /// Also called by BtnAply_Click after a successful add, so the same window starts on a new
        /// job; the combo lists are not reloaded then because they are already non-null.
        /// </summary>
        public bool GetReadyForAddingTo()
        {
            if (DecideToLoadAllLists() == false)
                return false;
            //Создание нового задания
            this.CurrentJob = JobManager.CreateNewJob(this.JobOwner);

            #region  Инициализация выпадающих списков элементов формы
            //Тип задания по умолчанию
            if (DefaultJobType != null && this.JobTypeList.Where(t => t.IdItem == DefaultJobType.Id).FirstOrDefault() != null)
                this.CurrentJob.IdJobType = DefaultJobType.Id;
            //Требуемый ранг по умолчанию
            if (DefaultRank != null && this.RankList.Where(t => t.IdItem == DefaultRank.Id).FirstOrDefault() != null)
                this.CurrentJob.IdResponsibleRank = DefaultRank.Id;
            #endregion

            // Must run after CurrentJob is assigned, because the period view model is built from
            // the current job.
            if (LoadPeriodTypeList() == false)
                return false;

            this.txt_Description.Focus();
            return CurrentJob != null;
        }
        /// <summary>
        /// Edits a reloaded instance: CurrentJob becomes the result of JobManager.ReloadJob, while
        /// SourceJob keeps the object that was passed in.
        /// </summary>
        public bool GetReadyForEditing(UI_IJob job)
        {
            if (DecideToLoadAllLists() == false)
                return false;

            if (!Reload(job))
                return false;

            if (LoadPeriodTypeList() == false)
                return false;

            this.txt_Description.Focus();
            return true;
        }
        /// <summary>
        /// Загрузка данных об объекте (и его переодах)
        /// </summary>
        /// <param name="jobSource">Задание по которой следует перезагрузить данные</param>
        /// <returns></returns>
        private bool Reload(UI_IJob jobSource)
        {
            // Replaces CurrentJob outright; a null result makes preparation fail and the form
            // close on load.
            this.CurrentJob = JobManager.ReloadJob(jobSource);
            return this.CurrentJob != null;
        }
        /// <summary>
        /// Загружает все динамические списки, те списки, редактируемые учётной записью пользователя
        /// </summary>
        /// <returns></returns>
        private bool DecideToLoadAllLists()
        {
            // грузим списки неизменяемые до обновления программы
            if (RankList == null) if (LoadResponsRankList() == false) return false;
            // Each list loads only while its ItemsSource is null, so repeated preparation reuses
            // lists that are already loaded.
            if (JobTypeList == null) if (LoadJobTypeList() == false) return false;
            return true;
        }
        private bool LoadResponsRankList()
        {
            RankList = Shared.UsualEntityManager.GetRankItems(false, true);
            return RankList != null;
        }
        private bool LoadJobTypeList()
        {
            JobTypeList = DirectoriesManager.GetJobTypeItems(false);
            return JobTypeList != null;
        }
        private bool LoadPeriodTypeList()
        {
            // A new view model is created on every call, which discards any pending period edits.
            // Template-based jobs take their period types from the job itself. Other jobs refresh
            // the owner's counters and then ask JobManager for every possible period. The method
            // fails only if the resulting list is null.
            JobPeriodsPanel.PeriodListEditViewModel = new ViewModel.JobPeriodListEditViewModel(CurrentJob);
            if (CurrentJob.IsUseTemplate)
                JobPeriodsPanel.PeriodListEditViewModel.SetJobPeriodTypeList(CurrentJob.PeriodTypeList);
            else
            {
                // The result is ignored; the counters are refreshed before the possible periods
                // are computed.
                ReloadObjCounterList();
                JobPeriodsPanel.PeriodListEditViewModel.SetJobPeriodTypeList(JobManager.GetAllPossibleJobPeriods(this.JobOwner, CurrentJob));
            }
            return JobPeriodsPanel.PeriodListEditViewModel.JobPeriodTypeList != null;
        }
        /// <summary>
        /// Обновление счётчиков объекта за которым закреплено текущее задания
        /// </summary>
        /// <returns></returns>
        private bool ReloadObjCounterList()
        {
            // Only an owner of type PMS_Object has counters; for any other owner, or none, this
            // returns false and loads nothing.
            if (JobOwner is PMS_Object == false)
                return false;
            return CounterManager.LoadCountersForObj(JobOwner as PMS_Object, false, true);
        }
        /// <summary>
        /// Проверяет свойства на вылидность значений
        /// </summary>
        /// <returns>Отлавливает ошибки в случае не вылидности введённных значений</returns>
        private bool Validator_HasErrors()
        {
            // A description is required only when the job does not use a template and the user may
            // modify base properties.
            if ((CurrentJob.IsUseTemplate == false) && (Shared.Module.UserAccess.IsEntityBaseProperties_modifiable((PMS_IChangingEntityExpansion)CurrentJob)))
            {
                if (string.IsNullOrWhiteSpace(this.CurrentJob.Description))
                {
                    global::Resources.Validators.ValidateHelper.SetError(txt_Description, global::Resources.Properties.Resources.txtEnterData);
                    return true;
                }
            }
            // A null IsInMonitoring counts as false. Checking stops at the first error, which is
            // marked on its text box with the "enter data" message.
            if ((this.CurrentJob.IsUseTemplate == false) && (CurrentJob.IsInMonitoring ?? false))
            {
                if (string.IsNullOrWhiteSpace(this.CurrentJob.ShortNameForMonitoring))
                {
                    global::Resources.Validators.ValidateHelper.SetError(txt_ShortNameForMonitoring, global::Resources.Properties.Resources.txtEnterData);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Сохранение внесённых свойств в задания в базу данных
        /// </summary>
        /// <returns>Успешность выполнения</returns>
        private bool Save(out bool WasSaved, out bool WasAddedMacketObjCounter)
        {
            // The out flags are reset first so a validation failure reports that nothing was saved
            // or added.
            WasSaved = false;
            WasAddedMacketObjCounter = false;
            if (Validator_JobHasError())
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            // JobManager receives three period sets from the view model: existing periods to save,
            // new ones to add and ones to delete.
            return JobManager.SaveJob(this.CurrentJob,
                                    this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForSaving(),
                                    this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForAdding(),
                                    this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForDeleting(),
                                    out WasSaved,
                                    out WasAddedMacketObjCounter);
        }
        /// <summary>
        /// Добавление нового задания в базу данных
        /// </summary>
        /// <returns>Успешность выполнения</returns>
        private bool Add(out bool WasAddedMacketObjCounter)
        {
            // A new job has no stored periods, so only the added ones go to JobManager, along with
            // the owner.
            WasAddedMacketObjCounter = false;
            if (Validator_JobHasError())
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }   
            return JobManager.AddJob(this.CurrentJob,
                                    this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForAdding(),
                                    this.JobOwner,
                                    out WasAddedMacketObjCounter);
        }
        /// <summary>
        /// Проверка закончена ли работа с пользователем. С целью её сохранения или сообщения о её потове
        /// </summary>
        /// <returns>true-костыль для интерфейса</returns>
        public bool CheckFinishUserWork()
        {
            this.btnCancel.Focus();

            // Closing proceeds without a prompt unless Add has entered data, or Edit has changes
            // or invalid input. In those cases the completion service gets both execute methods,
            // and the close is cancelled when it returns false.
            if (!((this.Action == ActionMode.Add && WasAddingJobChanged()) ||
                        (this.Action == ActionMode.Edit && (WasPropertiesValuesOfJobAndJobPeriodsChanged() || Validator_JobHasError()))))
                return false;

            return !Shared.Services.FormActionsCompletion.Complate(this.Action, AddingExecute, SavingExecute);
        }
        private bool Validator_JobHasError()
        {
            // The single | evaluates both sides, so job field errors and period errors are all
            // marked. Periods are validated only when the user may modify base properties.
            return (Validator_HasErrors()
                    | (Shared.Module.UserAccess.IsEntityBaseProperties_modifiable(this.CurrentJob as PMS_IChangingEntityExpansion)
                    && JobPeriodsPanel.Validator_HasErrors()
                   ));
        }

        /// <summary>
        /// Проверка изменялись ли свойства в задании или в его периодах
        /// </summary>
        /// <returns>Свойства в поцессе выполнения были изменены</returns>
        private bool WasPropertiesValuesOfJobAndJobPeriodsChanged()
        {
            // Counts as changed when the job or its change info changed, or any period was added
            // or deleted. A modified saved period also counts, except a calendar period of a
            // template-based job.
            return CurrentJob.WasPropertiesValuesChanged
                    || CurrentJob.ChangeInfo.WasPropertiesValuesChanged
                    || this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForAdding().Count > 0
                    || this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForDeleting().Count > 0
                    || this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForSaving().Any(t => (((this.CurrentJob.IsUseTemplate && t.IsCalendarPeriod)==false) && t.WasPropertiesValuesChanged) == true);
        }
        /// <summary>
        /// True as soon as any job field holds data or any period has been added.
        /// </summary>
        protected bool WasAddingJobChanged()
        {
            //Проверка задания на изменения
            if (!this.IsJobEnteringEmpty())
                return true;
            //Проверка периодов
            if (this.JobPeriodsPanel.PeriodListEditViewModel.GetPeriodCheckForAdding().Count > 0)
                return true;
            //Итог
            return false;
        }
        /// <summary>
        /// Проверка задания на пустоту. Были ли внесены какие либо данные в задание
        /// </summary>
        /// <returns></returns>
        public bool IsJobEnteringEmpty()
        {
            // Empty means all of these hold: text fields null or empty, no rank or type, flags
            // false or null, NormPerformance null or 0, and ChangeInfo.IsNotUsed false. For
            // example, NormPerformance = 0 still counts as empty. A default type or rank applied
            // during preparation makes the job non-empty.
            return (string.IsNullOrEmpty(CurrentJob.Description)
                && !CurrentJob.IdResponsibleRank.HasValue
                && string.IsNullOrEmpty(CurrentJob.InstructionRef)
                && string.IsNullOrEmpty(CurrentJob.Instruction)
                && string.IsNullOrEmpty(CurrentJob.AdditionalInfo)
                && string.IsNullOrEmpty(CurrentJob.Note)
                && !(CurrentJob.NormPerformance.HasValue && CurrentJob.NormPerformance != 0) // != 0 - костыль, т.к. старые доки без него вернут другое значение
                && !(CurrentJob.IsOneTime ?? false)
                && !(CurrentJob.IsSupervised ?? false)
                && !(CurrentJob.IsInMonitoring ?? false)
                && string.IsNullOrEmpty(CurrentJob.ShortNameForMonitoring)
                && !CurrentJob.IdJobType.HasValue
                && (CurrentJob.ChangeInfo.IsNotUsed == false)
                );
        }

        public static DependencyProperty CurrentJobProperty = DependencyProperty.Register("CurrentJob", typeof(UI_IJob), typeof(JobEditForm), new FrameworkPropertyMetadata(null));
        public static DependencyProperty JobOwnerProperty = DependencyProperty.Register("JobOwner", typeof(PMS_IChangingEntityExpansion), typeof(JobEditForm), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to None; with None, CheckFinishUserWork matches neither mode and the window
        /// closes without a prompt.
        /// </summary>
        public static DependencyProperty ActionProperty =
            DependencyProperty.Register("Action"
                                        , typeof(ActionMode)
                                        , typeof(JobEditForm)
                                        , new FrameworkPropertyMetadata(ActionMode.None));
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set
            {
                SetValue(ActionProperty, value);
            }
        }

        public static DependencyProperty SourceJobProperty =
            DependencyProperty.Register("SourceJob"
                                        , typeof(UI_IJob)
                                        , typeof(JobEditForm)
                                        , new FrameworkPropertyMetadata(null));
        public UI_IJob SourceJob
        {
            get { return (UI_IJob)GetValue(SourceJobProperty); }
            set { SetValue(SourceJobProperty, value); }
        }

        #region // Обработчики событий //

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Если данные не грузятся, то закрыть форму
            if (!IsLoadedSuccessful) Close();
        }
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Action is set to None before closing so the Closing handler does not ask about
            // changes that were just saved; BtnAdd_Click does the same.
            if (this.SavingExecute())
            {
                this.Action = ActionMode.None;
                this.Close();
            }
        }
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            // Apply keeps the window open in Add mode and prepares the next new job.
            if (this.AddingExecute())
                this.GetReadyForAddingTo();
        }
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (this.AddingExecute())
            {
                this.Action = ActionMode.None;
                this.Close();
            }
        }
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void BtnShowAllInstruction_Click(object sender, RoutedEventArgs e)
        {
            this.popupInstruction.IsOpen = true;
            this.txtInstruction.Focus();
        }

        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens only if the panel loaded all its data.
            this.popupForViewJob.IsOpen = jobFullDataPanel.LoadData();
        }
        private void ClosePopup()
        {
            this.popupForViewJob.IsOpen = false;
        }
        //---------------------------------------------

        private bool AddingExecute()
        {
            bool WasAddedMacketObjCounter = false;
            // On success, listeners are refreshed with CurrentJob, and the owner's counters are
            // reloaded if JobManager added a counter.
            if (Add(out WasAddedMacketObjCounter))
            {
                if (RefreshJobList != null)
                    RefreshJobList(CurrentJob);
                if (WasAddedMacketObjCounter)
                    ReloadObjCounterList();
                return true;
            }
            return false;
        }
        private bool SavingExecute()
        {
            bool WasSaved, WasAddedMacketObjCounter;
            // Returns true even when WasSaved is false, so the Save button closes the window even
            // when JobManager reports that nothing was saved.
            if (Save(out WasSaved, out WasAddedMacketObjCounter))
            {
                if (WasSaved)
                    if (RefreshJobList != null)
                        RefreshJobList(CurrentJob);

                // With bool operands, & gives the same result as &&: counters reload only when
                // both flags are true.
                if ((WasSaved) & (WasAddedMacketObjCounter))
                    ReloadObjCounterList();

                return true;
            }
            return false;
        }
        //---------------------------------------------
        private void JobForm_Closing(object sender, CancelEventArgs e)
        {
            // True keeps the window open.
            e.Cancel = this.CheckFinishUserWork();
        }

        private void cmb_JobTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var SelectedJobType = (cmb_JobTypes.SelectedItem as EntityItem<PMS_JobType>)?.Entity;
            if (SelectedJobType != null)
            {
                // Picking a replacement job type clears a set one-time flag; clearing the
                // selection or picking any other type leaves it unchanged.
                if (SelectedJobType.IsReplacement)
                {
                    if (CurrentJob.IsOneTime == true)
                        CurrentJob.IsOneTime = false;
                }

            }
        }
        #endregion
    }
}
