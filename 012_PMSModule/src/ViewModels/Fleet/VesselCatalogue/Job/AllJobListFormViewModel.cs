using DBServices.PMS;
using EQUIPAGEModule.UI;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using MVVMHelper.Extensions;
using PMSModule.ViewModels.Services;
using PMSModule.ViewModels.Services.Jobs;
using System;
using System.Windows;
using UI;
using UIMessager.Services;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.Items;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job
{
    #region View Model

    /// <summary>
    /// ViewModel для формы списка всех работ
    /// </summary>
    public class AllJobListFormViewModel : NotificationObject
    {
        /// <summary>
        /// Команда перейти в историю работ
        /// </summary>
        public DelegateCommand ShowAllJobsHistoryCommand { get; private set; }
      
        /// <summary>
        /// Команда закрыть форму
        /// </summary>
        public DelegateCommand CloseWindowCommand { get; private set; }

        /// <summary>
        /// Панель со списком работ
        /// </summary>
        public AllJobListPanelViewModel AllJobListPanelVM { get; private set; }

        /// <summary>
        /// Признак скрытое окно
        /// </summary>
        private bool _IsHiddenWindow;
        public bool IsHiddenWindow
        {
            get { return _IsHiddenWindow; }
            set
            {
                _IsHiddenWindow = value;
                RaisePropertyChanged(() => IsHiddenWindow);
            }
        }

        /// <summary>
        /// ViewModel для условий поиска работ
        /// </summary>
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM { get; set; }

        /// <summary>
        /// Признак был ли изменен план\история одной из работ
        /// </summary>
        public bool PlanOrHistoryWasChanged
        {
            get { return AllJobListPanelVM.PlanOrHistoryWasChanged; }
        }


        #region Methods
        
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="currentJobStatus"></param>
        internal AllJobListFormViewModel(JobStatus? currentJobStatus = null)
        {
            // The filter view model gets its callbacks before AllJobListPanelVM exists, so
            // BaseFilterJobList and Search must tolerate a null panel while the filters are set
            // up.
            JobFilterAndSearchConditionVM = new JobFilterAndSearchConditionViewModel(BaseFilterJobList, BaseFilterJobList, BaseFilterJobList, BaseFilterJobList, Search);
            InitializeVM();
            // Filters are loaded before the panel is built, so the panel's first load already sees
            // the initial status condition.
            JobFilterAndSearchConditionVM.LoadFilters(null, null, null, currentJobStatus);

            AllJobListPanelVM = new AllJobListPanelViewModel(HideCurrentFormUntilMethodExecuting, JobFilterAndSearchConditionVM);
            // The load runs in the background; until it completes, filtering through Search
            // returns false.
            AllJobListPanelVM.ReloadAndFilterJobList();
        }
        
        /// <summary>
        /// Инициализировать VM
        /// </summary>
        private void InitializeVM()
        {
            ShowAllJobsHistoryCommand = new DelegateCommand(ShowAllJobsHistoryCommand_Executed);

            CloseWindowCommand = new DelegateCommand(OnCloseWindowCommand_Executed);
        }

        #region Command methods Implementation

        /// <summary>
        /// Перейти в историю работ
        /// </summary>
        private void ShowAllJobsHistoryCommand_Executed()
        {
            ViewCreator.AllJobHistoryForm_Show();
        }

        /// <summary>
        /// На событие перед закрытием окна - отмени фоновую операцию, если она есть
        /// </summary>
        private void OnCloseWindowCommand_Executed()
        {
            // Passes no restart request, so a load cancelled here is not started again when the
            // worker completes.
            AllJobListPanelVM.CancelWorking();
        }
        
        #endregion //Command methods Implementation

        /// <summary>
        /// Попросить PaneViewModel отфильтровать список работ
        /// </summary>
        private void BaseFilterJobList()
        {
            // Null until the constructor has created the panel; filter changes before that are
            // ignored.
            if (AllJobListPanelVM != null)
                AllJobListPanelVM.FilterJobList();
        }

        /// <summary>
        /// Попросить PaneViewModel отфильтровать список работ. Только возвратить признак, что фильтровка была произведена
        /// </summary>
        /// <returns>Признак, что фильтровка была произведена</returns>
        private bool Search()
        {
            // False means nothing was filtered: either there is no panel yet, or the panel is
            // still loading or has no list.
            if (AllJobListPanelVM != null)
                return AllJobListPanelVM.FilterJobList();
            else
                return false;
        }

        /// <summary>
        /// Скрыть форму пока выполняется Action method
        /// </summary>
        /// <param name="method"></param>
        private void HideCurrentFormUntilMethodExecuting(Action method)
        {
            // With no method there is nothing to wait for, so the window is not hidden at all.
            if (method == null)
                return;

            // The window stays hidden for the whole synchronous call and is shown again only after
            // the method returns.
            IsHiddenWindow = true;

            method();

            IsHiddenWindow = false;
        }

        #endregion //Methods
    }

    #endregion //View Model
}
