/*
 * Builds a month-by-month chart of main jobs for every ship. The constructor fixes the start at
 * the first day of the current month, reads the stored month count, builds MonthList and loads the
 * data. LoadReportData queries each ship's plan over the whole span from the first to the last
 * month, splits it by month and skips ships that have no plan. Setting MonthsInPeriodCount stores
 * the value in user settings, rebuilds the months and reloads. Report_Closed writes the settings
 * out.
 */
using BaseLib.AdditionalTypes;
using BaseLib.Services;
using DBServices.UsualEntity;
using PMSModule.UIEntities;
using Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace PMSModule.Reports
{
    internal class ReportGraphicMainJobsForVessels_Data: NotifyPropertyChanged
    {
        #region GLOBAL FIELDS

        private ObservableCollection<VesselGraphicGroupByMonths> _VesselGraphicList;

        private List<MonthPeriod> _MonthList;
        private int _MonthsInPeriodCount;

        #endregion



        #region PROPERTIES

        /// <summary>
        /// Коллекция графиков судов по месяцам
        /// </summary>
        public ObservableCollection<VesselGraphicGroupByMonths> VesselGraphicList
        {
            get => _VesselGraphicList;
            set
            {
                _VesselGraphicList = value;
                RaisePropertyChanged(() => VesselGraphicList);
            }
        }


        public List<MonthPeriod> MonthList
        {
            get => _MonthList;
            set
            {
                _MonthList = value;
                RaisePropertyChanged(() => MonthList);
            }
        }

        /// <summary>
        /// Also true before the first load, while the list is null. It has no setter, so
        /// LoadReportData raises its change notification explicitly.
        /// </summary>
        public bool IsGraphEmpty => (VesselGraphicList == null || VesselGraphicList.Count == 0);

       /// <summary>
       /// Every set, even to the same value, stores the count, rebuilds MonthList and reloads all
       /// ships.
       /// </summary>
       public int MonthsInPeriodCount
        {
            get => _MonthsInPeriodCount;
            set
            {
                _MonthsInPeriodCount = value;
                RaisePropertyChanged(() => MonthsInPeriodCount);
                // запоминаем
                ModuleSettings.UserSettings.ReportGraphic_MonthsInPeriodCount = value;
                OnMonthsInPeriodCountChanged();
            }
        }


        /// <summary>
        /// Дата начала периода выборки
        /// для генерации при смене MonthCount
        /// </summary>
        private DateTime _dateFrom { get; set; }


        #endregion


        #region INITIALIZE

        public ReportGraphicMainJobsForVessels_Data()
        {
            // The start is fixed here. For example, the 17th of a month gives the 1st of that
            // month, and later changes to the month count keep this start.
            _dateFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);          
            // берем количество месяцев из настроек
            _MonthsInPeriodCount = ModuleSettings.UserSettings.ReportGraphic_MonthsInPeriodCount;

            // генерим периоды месяцев для графика
            generateDayHoursPeriods(_dateFrom, MonthsInPeriodCount);

            // MonthList must already be filled, because LoadReportData reads its first and last
            // month.
            LoadReportData();

        }


        /// <summary>
        /// Генерим периоды месяцев для графика
        /// </summary>
        private void generateDayHoursPeriods(DateTime dateFirst, int periodInMonths)
        {
            var periods = new List<MonthPeriod>();

            DateTime currdate = dateFirst;
            // A count of 3 gives the start month and the next two. Zero or less leaves MonthList
            // empty, and the First() call in LoadReportData would then throw.
            for (int i = 0; i < periodInMonths; i++)
            {       
                // создаем период месяц
                MonthPeriod period = new MonthPeriod(currdate);

                periods.Add(period);

                // переходим к следующему месяцу
                currdate = currdate.AddMonths(1);
            }

            // Replaces the whole list, raising one change notification.
            MonthList = periods;
        }




        #endregion



        #region  LOAD  DATA

        /// <summary>
        /// Загружаем данные для отчета
        /// </summary>
        public void LoadReportData()
        {
            var LIST = new ObservableCollection<VesselGraphicGroupByMonths>();

            // The chart considers every ship in ShipFactory.ShipList. Those without plan rows in
            // the span are left out below.
            List<Ship> listVessel = ShipFactory.ShipList;

            // дата с первого числа первого месяца
            DateTime dateFirst = MonthList.First().FirstDayOfMonth;
            // дата по последний день последнего месяца
            DateTime dateTo = MonthList.Last().LastDayOfMonth;

            foreach (var v in listVessel)
            {
                // получаем весь фактический график для выбранного пролета данного судна
                List<UI_JobPlan> plan = JobPlanHistoryManager.GetGraphicForPeriodByVesselForReport(v, dateFirst, dateTo, true);
                // A null or empty plan skips the ship, so IsGraphEmpty is true when no ship has
                // any job in the span.
                if (plan == null || plan.Count == 0)
                    continue;
            
               // The plan is split by the same MonthList that set the queried span.
               List<UI_PlanForMonth> planForPeriod = UI_PlanForMonth.GeneratePlanForMonthPeriod(MonthList, plan);
               LIST.Add(new VesselGraphicGroupByMonths(v, planForPeriod));
            }
            VesselGraphicList = LIST;
            RaisePropertyChanged(() => IsGraphEmpty);
        }




        #endregion



        #region ACTION´S

        
        /// <summary>
        /// Изменилось кеоличество месяцев в периоде
        /// </summary>
        private void OnMonthsInPeriodCountChanged()
        {
            // Keeps the start fixed in the constructor, so only the end of the span moves.
            generateDayHoursPeriods(_dateFrom, MonthsInPeriodCount);
            LoadReportData();
        }


        #endregion



        #region EVENTS

        /// <summary>
        /// Закрываем отчет и сохраняем параметры
        /// </summary> 
        public void Report_Closed(object sender, EventArgs e)
        {
            // Saves all user settings, including the month count stored by the MonthsInPeriodCount
            // setter.
            ModuleSettings.UserSettings.CommonAppSettingsSave();
        }


        #endregion



        #region NESTED CLASS

        /// <summary>
        /// Класс для одного судна в отчете
        /// </summary>
        public class VesselGraphicGroupByMonths : NotifyPropertyChanged
        {
            private Ship _Vessel;
            private List<UI_PlanForMonth> _MainJobsPlanInMonthPeriodList;

            public Ship Vessel
            {
                get => _Vessel;
                set
                {
                    _Vessel = value;
                    RaisePropertyChanged(() => Vessel);
                }
            }
                       
            public List<UI_PlanForMonth> MainJobsPlanInMonthPeriodList
            {
                get => _MainJobsPlanInMonthPeriodList;
                set
                {
                    _MainJobsPlanInMonthPeriodList = value;
                    RaisePropertyChanged(() => MainJobsPlanInMonthPeriodList);
                }
            }

            /// <summary>
            /// One ship together with its plan split by month. Instances are created in
            /// LoadReportData.
            /// </summary>
            public VesselGraphicGroupByMonths(Ship vessel, List<UI_PlanForMonth> mainJobsPlanInMonthPeriodList)
            {
                Vessel = vessel;
                MainJobsPlanInMonthPeriodList = mainJobsPlanInMonthPeriodList;
            }
        }


        #endregion



    }
}
