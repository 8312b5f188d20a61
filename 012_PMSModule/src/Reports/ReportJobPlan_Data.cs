/*
 * Holds the filters, options and results of the job plan report and fills them through a loading
 * view model. The constructor reads the two display options from user settings, takes the current
 * ship, and copies the caller's filter into a fresh filter view model. Load and DisplayDataCommand
 * both lead to LoadingReportDataVM.LoadData, which was given the private Load(DoWorkEventArgs) as
 * its work routine. That routine reads the Period dates and calls _LoadReportData. _LoadReportData
 * clears the plan, raises notices for the header and column properties, asks JobPlanHistoryManager
 * for the plan and, on a ship installation, loads the counters, then publishes the plan.
 */
#region Using Directives

using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using Microsoft.Practices.Prism.Commands;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using ReportsHelper;
using ReportsHelper.ReportsFormType;
using Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using UI;

#endregion Using Directives

#region ReportJobPlan_Data Class

namespace PMSModule.Reports
{
    internal class ReportJobPlan_Data :
        IReportDataForPeriod
    {
        #region Fields

        // Output Data
        private List<UI_PlanForDay> _PlanForPeriod;
        private ObservableCollection<PMS_Counter> _MainCounterList;
        
        // Conditions
        private bool _ShowExecutionMark;
        private bool _ShowRequiredSpare;
        private bool _IsOnlyActualPlan;        
        private Ship _CurrentShip;
        #endregion Fields

        #region Constructor
       
        public ReportJobPlan_Data(Period period, System.DateTime dateFromDefault, System.DateTime dateToDefault, bool isOnlyActualPlan, JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM_Initial
            , UI_Item<UI_Rank> responsible) : base(period, dateFromDefault, dateToDefault)
        {
            // Both display options start from the saved user settings; their setters below write
            // each change back.
            _IsOnlyActualPlan = isOnlyActualPlan;
            _ShowExecutionMark = ModuleSettings.UserSettings.ReportJobPlan_ShowExecutionMark;
            _ShowRequiredSpare = ModuleSettings.UserSettings.ReportJobPlan_ShowRequiredSpare;

            DisplayDataCommand = new DelegateCommand(OnDisplayData);

            // Both initial values are stored before LoadFilters runs, because LoadFilters reads
            // _responsible_Initial.
            this._jobFilterAndSearchConditionVM_Initial = jobFilterAndSearchConditionVM_Initial;
            this._responsible_Initial = responsible;

            CurrentShip = Shared.Module.CurrentShip;
            // On a company-type module the ship's type is loaded as well.
            if (AppManager.CommonInfo.Module_IsTypeCompany)
                ShipManager.LoadShipType(CurrentShip);

            // Created before any load can start; the method group resolves to the
            // Load(DoWorkEventArgs) overload, which becomes the work routine.
            LoadingReportDataVM = new LoadingReportDataViewModel(Load);
            LoadFilters(_jobFilterAndSearchConditionVM_Initial);
        }

        #endregion Constructor


        #region Properties

       
        public DelegateCommand DisplayDataCommand
        {
            get;
            private set;
        }

      
        public DateTime? DateFrom
        {
            get
            {
                return Period.DateFrom;
            }
        }
      
        public DateTime? DateTo
        {
            get
            {
                return Period.DateTo;
            }
        }
       
        public string JobTypeName
        {
            get
            {
                // Each name property returns null when there is no filter view model and is
                // refreshed when _LoadReportData raises its notice.
                return (JobFilterAndSearchConditionVM != null) ? JobFilterAndSearchConditionVM.JobType.Title : null;
            }
        }

       
        public string ResponsibleName
        {
            get
            {
                return (JobFilterAndSearchConditionVM != null) ? JobFilterAndSearchConditionVM.Responsible.Title : null;
            }
        }
        
        public string PartitionName
        {
            get
            {
                return (JobFilterAndSearchConditionVM != null) ? JobFilterAndSearchConditionVM.Partition.Title : null;
            }
        }

        public List<UI_PlanForDay> PlanForPeriod
        {
            get
            {
                return _PlanForPeriod;
            }
            set
            {
                _PlanForPeriod = value;
                RaisePropertyChanged(() => PlanForPeriod);
            }
        }

        public ObservableCollection<PMS_Counter> MainCounterList
        {
            get
            {
                return _MainCounterList;
            }
            set
            {
                _MainCounterList = value;
                RaisePropertyChanged(() => MainCounterList);
            }
        }

        public bool ShowExecutionMark
        {
            get { return _ShowExecutionMark; }
            set 
            { 
                _ShowExecutionMark = value;
                RaisePropertyChanged(() => ShowExecutionMark);
                // The option takes effect in user settings at once; the form saves those settings
                // when it closes.
                ModuleSettings.UserSettings.ReportJobPlan_ShowExecutionMark = value;
            }
        }

        public bool ShowExecutionMarkColumn
        {
            get { return ShowExecutionMark; }
        }

        public bool ShowRequiredSpare
        {
            get { return _ShowRequiredSpare; }
            set
            {
                _ShowRequiredSpare = value;
                RaisePropertyChanged(() => ShowRequiredSpare);
                ModuleSettings.UserSettings.ReportJobPlan_ShowRequiredSpare = value;
            }
        }

        public bool ShowRequiredSpareColumn
        {
            get { return ShowRequiredSpare; }
        }

        private bool loadResponsiblePerson
        {
            get
            {
                // True for every module type other than Ship; it is passed to the plan query as
                // its last argument.
                return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship;
            }
        }

        public bool IsOnlyActualPlan
        {
            get { return _IsOnlyActualPlan; }
            set
            {
                _IsOnlyActualPlan = value;
                RaisePropertyChanged(() => IsOnlyActualPlan);
            }
        }

        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM
        {
            get;
            set;
        }
        /// <summary>
        /// The caller's filter and responsible are kept only to seed the report's own filter view
        /// model in LoadFilters.
        /// </summary>
        private JobFilterAndSearchConditionViewModel _jobFilterAndSearchConditionVM_Initial
        {
            get;
            set;
        }
        private UI_Item<UI_Rank> _responsible_Initial
        {
            get;
            set;
        }

        public Ship CurrentShip
        {
            get 
            { 
                return _CurrentShip; 
            }
            set 
            { 
                _CurrentShip = value;
                RaisePropertyChanged(() => CurrentShip);
            }
        }

   

        /// <summary>
        /// View model for loading data action
        /// </summary>
        public LoadingReportDataViewModel LoadingReportDataVM
        {
            get;
            private set;
        }

        #endregion Properties


        #region Methods Public

        /// <summary>
        /// Called by the form once its window has loaded.
        /// </summary>
        public void Load()
        {
            OnDisplayData();
        }

        #endregion Methods Public


        #region Methods Private

        private void Filters_PropertyChanged()
        {
            if (Period == null
                || JobFilterAndSearchConditionVM == null)
                return;
        }

        // IReportDataForPeriod implementation
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
        }

        private void LoadFilters(JobFilterAndSearchConditionViewModel jobFilterAndSearchConditionVM)
        {
            // A new view model is built instead of reusing the caller's. Status, job name and
            // object search are hidden, and all of its change callbacks go to
            // Filters_PropertyChanged.
            JobFilterAndSearchConditionVM = new JobFilterAndSearchConditionViewModel(Filters_PropertyChanged, Filters_PropertyChanged, Filters_PropertyChanged, null, null) {ShowStatusFilter = false, ShowJobNameSearch = false, ShowObjectSearch = false};
            // The responsible comes from _responsible_Initial, while the job type and partition
            // come from the passed view model.
            JobFilterAndSearchConditionVM.LoadFilters(_responsible_Initial, jobFilterAndSearchConditionVM.JobType,
                jobFilterAndSearchConditionVM.Partition, null);
        }

        private void OnDisplayData()
        {
            // LoadData runs the Load(DoWorkEventArgs) routine that was passed in the constructor.
            LoadingReportDataVM.LoadData();
        }

        /// <summary>
        /// Setting PlanForPeriod to null first means a stopped or failed load shows no plan left
        /// over from the previous run.
        /// </summary>
        private void _LoadReportData(DateTime? DateFrom, DateTime? DateTo, DoWorkEventArgs e)
        {
            // Очистка исходных данных
            PlanForPeriod = null;

            // Оповещение об обновлении отображения
            RaisePropertyChanged(() => ShowRequiredSpareColumn);
            // The ShowExecutionMark and ShowRequiredSpare setters raise no notice for the column
            // properties, so a column change reaches the view only here, on the next load.
            RaisePropertyChanged(() => ShowExecutionMarkColumn);

            // The header values are re-read from Period and the filter view model, so they show
            // whatever the user changed since the last load.
            RaisePropertyChanged(() => this.DateFrom);
            RaisePropertyChanged(() => this.DateTo);
            RaisePropertyChanged(() => JobTypeName);
            RaisePropertyChanged(() => ResponsibleName);
            RaisePropertyChanged(() => PartitionName);

            // Проверка корректности УФА
            if (JobFilterAndSearchConditionVM == null)
                return;

            // DateFrom and DateTo here are the parameters, not the properties. Calling .Value
            // needs both to be non-null, which Load has already forced by reading .Value on
            // Period.
            List<UI_PlanForDay> plan = JobPlanHistoryManager.GetPlanForPeriodForReport(DateFrom.Value, DateTo.Value,
                IsOnlyActualPlan, ShowRequiredSpare,
                JobFilterAndSearchConditionVM.Responsible, JobFilterAndSearchConditionVM.JobType,
                JobFilterAndSearchConditionVM.Partition, loadResponsiblePerson);

            // Проверка корректности загрузки Плана обслуживания
            if (!LoadingReportDataVM.IsContinueLoadData(e))
                return;

            //Загрузка ТПО Counter
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship && AppManager.CommonInfo.Craft == CommonProgrammInfo.TypeCraft.Ship)
                MainCounterList =
                    CounterManager.GetCountersWithCurrentValueForSelectPartitionOfShip(
                        JobFilterAndSearchConditionVM.Partition, true);

            // The plan is assigned last, so the view receives it only after the counters are in
            // place.
            PlanForPeriod = plan;
        }

        /// <summary>
        /// Returns true on success. Any exception is logged and returns false instead, including
        /// one thrown by a null date in Period.
        /// </summary>
        private bool Load(DoWorkEventArgs e)
        {
            try
            {
                _LoadReportData(Period.DateFrom.Value, Period.DateTo.Value, e);
                
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in Load Report!");
                return false;
            }
        }

        #endregion Methods Private

        
    }
}
#endregion ReportJobPlan_Data Class
