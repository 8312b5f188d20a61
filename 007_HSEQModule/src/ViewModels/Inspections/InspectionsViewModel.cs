/*
 * Drives the main window of inspections and audits for the fleet, the company or a single ship. It
 * builds an InspectionListPanelViewModel that loads its rows through GetInspectionList and holds
 * the search condition. Two commands open the history and plan windows while this window is
 * hidden. The status report command opens the report view with the panel's current search
 * condition.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Shared;
using BaseLib;
using HSEQModule.ViewModels.Services;
using ViewSolutions.Selection;
using ViewModelBaseSolutions;
using DBServices.UsualEntity;

namespace HSEQModule.ViewModels.Inspections
{
    /// <summary>
    /// ViewModel для осмотров и аудитов компании или медиафлота
    /// </summary>
    class InspectionsViewModel : WindowViewModel
    {
        #region Команды
        public DelegateCommand HistoryShowCommand { get; private set; }
        public DelegateCommand PlanShowCommand { get; private set; }

        public DelegateCommand RequiredInspectionsReportCommand { get; private set; }
        public DelegateCommand StatusInspectionsReportCommand { get; private set; }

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
                // The module is checked first: outside the company module the ship title is used
                // whatever IsForFleet says, and only inside it does IsForFleet choose between the
                // fleet and company titles.
                return IsCompanyModule ?
                    # region для компании
                    IsForFleet
                        ? Properties.Resources.fFleetInspectionsAndAudits
                        : Properties.Resources.fCompanyAudits
                    # endregion для компании
                    :
                    # region main per ship
                    Properties.Resources.fShipInspectionsAndAudits;
                    # endregion main per ship
            }
        }
        #endregion Шапка

        #region Список осмотров
        public InspectionListPanelViewModel InspectionListPanelVM { get; private set; }
        #endregion Список осмотров

        #region Роутинг
        /// <summary>
        /// Является ли активный модуль модулем компании
        /// </summary>
        public bool IsCompanyModule { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }
        /// <summary>
        /// Для медфлота ли список (если нет - то для компании)
        /// </summary>
        public bool IsForFleet { get; private set; }
        #endregion Роутинг

        #endregion Свойства

        #region Конструкторы
        /// <summary>
        /// Конструктор класса ViewModel 
        /// </summary>
        /// <param name="forFleet">Типу данных какого объекта предназначены данные этого окна (медфлот или компания)</param> 
        /// <param name="selectedShipsForFilter">список теплохотов для предварительной фильтрации по ним (если NULL - то фильтрация будет делаться по текущему теплоходу)</param>
        public InspectionsViewModel(bool forFleet, List<Ship> selectedShipsForFilter = null)
        {
           // Set before the panel is created, because GetInspectionList, given to the panel,
           // branches on it.
           IsForFleet = forFleet;

           HistoryShowCommand = new DelegateCommand(OnHistoryShow);
           PlanShowCommand = new DelegateCommand(OnPlanShow);
           RequiredInspectionsReportCommand = new DelegateCommand(OnRequiredInspectionsReport);
           StatusInspectionsReportCommand = new DelegateCommand(OnStatusInspectionsReport);


           // The ship list is handed on to the panel as it is; this class keeps no copy of it.
           InspectionListPanelVM = new InspectionListPanelViewModel(IsForFleet, selectedShipsForFilter, GetInspectionList, false);
        }

        private List<UI.UI_Inspection> GetInspectionList()
        {
            // Unlike HistoryViewModel, no date range is applied: the fleet or company list is
            // requested in full each time the panel calls this.
            return IsForFleet ? InspectionService.GetFlotInspectionList() : InspectionService.GetCompanyInspectionList();
        }



        #endregion Конструкторы

        #region Помощники

        #region Вывод окон        
        private void OnHistoryShow()
        {
            // This window is hidden for the duration of the call and shown again once
            // HistoryView_Show returns, with the same fleet-or-company choice passed on.
            IsHidden(true);

            ViewCreator.HistoryView_Show(IsForFleet);

            IsHidden(false);
        }        
        private void OnPlanShow()
        {
            // Same hide-and-restore pattern, but the plan view gets no fleet-or-company flag.
            IsHidden(true);

            ViewCreator.InspectionPlanView_Show();

            IsHidden(false);
        }        
        #endregion Вывод окон      

        #region Формирование отчета
        private void OnRequiredInspectionsReport()
        {

        }

        private void OnStatusInspectionsReport()
        {
            // The report receives the panel's current search condition, so it uses the filter set
            // in the list rather than a new one.
            ViewCreator.ReportInspectionStatusView_Show(IsForFleet, InspectionListPanelVM.CurrentSearchConditionVM);
        }

        #endregion Формирование отчета

        #endregion Помощники
    }
}
