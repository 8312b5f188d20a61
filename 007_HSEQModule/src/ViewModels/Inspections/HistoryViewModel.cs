/*
 * Shows the inspection history of the fleet or of the company for a date interval. The constructor
 * creates a Period, then an InspectionListPanelViewModel that gets GetInspectionList as its
 * loading callback. That callback reads the period's dates and picks the fleet or company history
 * query. Whenever the period changes, the panel is reloaded with those new dates in effect.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Shared;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using BaseLib;
using BaseLib.AdditionalTypes;
using System.Collections.Generic;

namespace HSEQModule.ViewModels.Inspections
{
    /// <summary>
    /// ViewModel для истории осмотров и аудитов компании или медиафлота
    /// </summary>
    class HistoryViewModel : NotificationObject
    {
        #region Команды
        public DelegateCommand ReportCommand { get; private set; }


        #endregion Команды

        #region Свойства

         #region Шапка
        /// <summary>
        /// Выводимое имя (зависит от типа) 
        /// </summary>
        public string WindowName
        {
            get
            {
                // Only the fleet choice gets the inspection-and-audit history title; the company
                // list is titled as audit history.
                return IsForFleet
                    ? Properties.Resources.fInspectionAndAuditHistory
                    : Properties.Resources.fAuditHistory;
            }
        }
        #endregion Шапка

        #region Список осмотров
        public InspectionListPanelViewModel InspectionListPanelVM { get; private set; }


        BaseLib.AdditionalTypes.Period _CurrentPeriod;
        /// <summary>
        /// Текущий интервал дат
        /// </summary>
        public Period CurrentPeriod
        {
            get { return _CurrentPeriod; }
            set
            {
                _CurrentPeriod = value;
                RaisePropertyChanged(() => CurrentPeriod);
            }
        }
        #endregion Список осмотров
        
        #region Роутинг
        /// <summary>
        /// Является ли активный модуль модулем компании
        /// </summary>
        public bool IsCompanyModule { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }
        /// <summary>
        /// Для медфлота ли список (иначе - для компании)
        /// </summary>
        public bool IsForFleet { get; private set; }
        #endregion Роутинг

        #endregion Свойства

        #region Конструкторы
        /// <summary>
        /// Конструктор класса ViewModel 
        /// </summary>
        /// <param name="forFleet">Для медфлота ли список (если нет - то для компании)</param>
        public HistoryViewModel(bool forFleet)
        {
            IsForFleet = forFleet;

            ReportCommand = new DelegateCommand(OnReport);

            InitializeViewModel();
        }

        #endregion Конструкторы

        private void InitializeViewModel()
        {
            // The period is created before the panel, so the loading callback handed to the panel
            // already has a period to read.
            Period_Initialize();

            InspectionListPanelVM = new InspectionListPanelViewModel(IsForFleet, null, GetInspectionList, true);
        }

        private void Period_Initialize()
        {
            CurrentPeriod = new Period();
            // The handler is attached only after SetPeriod(-12), so setting the initial interval
            // cannot trigger a reload while InspectionListPanelVM is still null.
            CurrentPeriod.SetPeriod(-12);
            CurrentPeriod.PeriodChanged += Period_PeriodChanged;
        }

        private void Period_PeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            // The startDate and endDate arguments are ignored; the list query takes its dates from
            // CurrentPeriod instead.
            InspectionListPanelVM.Reload(null);
        }

        private List<UI_Inspection> GetInspectionList()
        {
            // A half-open period, with either date missing, yields null instead of a query, so no
            // history query runs until both ends are set.
            if (CurrentPeriod == null || !CurrentPeriod.DateFrom.HasValue || !CurrentPeriod.DateTo.HasValue)
                return null;

            return IsForFleet ? InspectionService.GetFlotHistory(CurrentPeriod.DateFrom.Value, CurrentPeriod.DateTo.Value) :
                                InspectionService.GetCompanyHistory(CurrentPeriod.DateFrom.Value, CurrentPeriod.DateTo.Value);
        }

        #region Помощники

        #region Формирование отчета
        private void OnReport()
        {

        }
        #endregion Формирование отчета
        #endregion Помощники
    }
}
