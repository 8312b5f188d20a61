/*
 * Builds job statistics across ships for a period. For each ship in the selected group, or every
 * ship when the All entry is current, it creates a per-ship statistics view model and sums its
 * counts of all jobs and late jobs, split into critical and not critical. CountTotal turns those
 * sums into late percentages. Changing the selected group or IsOnlyNoCritical reloads at once
 * through Filters_PropertyChanged, using the base class Period.
 */
using BaseLib.AdditionalTypes;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance;
using ReportsHelper;
using Shared.UI.Vessel;
using Shared.ViewModels.Services.Vessel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using UI;

namespace PMSModule.Reports
{
    //класс отчета о статистики работ
    internal class ReportStatistic_Data : IReportDataForPeriod
    {
        #region свойства

        //статистика работ
        private ObservableCollection<JobStatisticItemViewModel> _statisticItems;
        /// <summary>
        /// Each load replaces the whole collection, so bindings see one property change rather than
        /// many item additions.
        /// </summary>
        public ObservableCollection<JobStatisticItemViewModel> StatisticItems
        {
            get { return _statisticItems; }
            set
            {
                _statisticItems = value;
                RaisePropertyChanged(() => StatisticItems);
            }
        }

        //статистика работ по корпусу текущая
        public JobStatisticItemViewModel JobStatisticItemVM { get; set; } //временная переменная для расчета

        //все корабли
        private List<DBServices.UsualEntity.Ship> ShipListFull;

        //Общий процент невыполнения работ себся общего количества по корпусу многоуровневых работ
        private decimal? _Total_Percent_IsNotOnTimeOfAll_Critical;
        /// <summary>
        /// This is null when there are no critical jobs. When IsOnlyNoCritical is set, CountTotal
        /// skips it and it keeps its previous value.
        /// </summary>
        public decimal? Total_Percent_IsNotOnTimeOfAll_Critical
        {
            get { return _Total_Percent_IsNotOnTimeOfAll_Critical; }
            set
            {
                _Total_Percent_IsNotOnTimeOfAll_Critical = value;
                RaisePropertyChanged(() => Total_Percent_IsNotOnTimeOfAll_Critical);
            }
        }
        //Общий процент невыполнения работ себся общего количества по корпусу безуровневых работ
        private decimal? _Total_Percent_IsNotOnTimeOfAll_NotCritical;
        /// <summary>
        /// Percentage of late non-critical jobs, rounded to one decimal place. It is null when the
        /// ships have no non-critical jobs.
        /// </summary>
        public decimal? Total_Percent_IsNotOnTimeOfAll_NotCritical
        {
            get { return _Total_Percent_IsNotOnTimeOfAll_NotCritical; }
            set
            {
                _Total_Percent_IsNotOnTimeOfAll_NotCritical = value;
                RaisePropertyChanged(() => Total_Percent_IsNotOnTimeOfAll_NotCritical);
            }
        }
        //Общий процент невыполнения работ от общего количества по корпусу
        private decimal? _Total_Percent_IsNotOnTimeOfAll_Common;
        /// <summary>
        /// Percentage over both kinds of job together. Like the critical total, it is recalculated
        /// only while IsOnlyNoCritical is false.
        /// </summary>
        public decimal? Total_Percent_IsNotOnTimeOfAll_Common
        {
            get { return _Total_Percent_IsNotOnTimeOfAll_Common; }
            set
            {
                _Total_Percent_IsNotOnTimeOfAll_Common = value;
                RaisePropertyChanged(() => Total_Percent_IsNotOnTimeOfAll_Common);
            }
        }

        //признак показа только безуровневых работ
        private bool _IsOnlyNoCritical;
        public bool IsOnlyNoCritical
        {
            get { return _IsOnlyNoCritical; }
            set
            {
                _IsOnlyNoCritical = value;
                RaisePropertyChanged(() => this.IsOnlyNoCritical);
                // Setting the flag reloads the report immediately, even when the value has not
                // changed.
                Filters_PropertyChanged();
            }
        }

        //список - группа кораблей
        private ICollectionView _ShipGroupList;
        public ICollectionView ShipGroupList
        {
            get { return _ShipGroupList; }
            private set
            {
                _ShipGroupList = value;
                RaisePropertyChanged(() => ShipGroupList);
            }
        }

        #endregion

        #region конструктор

        //конструктор отчета о статистики работ
        public ReportStatistic_Data(Period period) : base(period, ModuleSettings.ReportPeriodMounth)
        {
            // Builds the group list and subscribes to its selection changes. ShipListFull then
            // holds every ship, and LoadReportData filters it.
            ShipGroupList_Initialize();
            ShipListFull = Shared.ShipFactory.ShipList;
        }

        #endregion

        #region методы

        //загрузка данных отчета
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
            List<DBServices.UsualEntity.Ship> ShipList;

            //текущая группа корабля
            var currentShipGroup = (UI_Item<UI_ShipGroup>)ShipGroupList.CurrentItem;
            // With no current group, nothing is recalculated and the previous statistics stay in
            // place.
            if (currentShipGroup == null)
                return;
            // The All entry has no group object to take an Id from, so it uses the full ship list.
            // A real group keeps only ships whose IdShipGroup matches.
            if (currentShipGroup.Type != global::UI.UI_TypeItem.All)
            {
                //выбранная в списке группа
                int IdCurrentGroup = currentShipGroup.ItemObject.Id;

                ShipList = ShipListFull.Where(i => i.IdShipGroup == IdCurrentGroup).ToList();
            }
            else
                ShipList = ShipListFull;

            // Running totals across ships. The critical sums stay zero when only non-critical jobs
            // are shown.
            int Sum_Count_All_Critical = 0;
            int Sum_Count_IsNotOnTime_Critical = 0;
            int Sum_Count_All_NotCritical = 0;
            int Sum_Count_IsNotOnTime_NotCritical = 0;

            ObservableCollection<JobStatisticItemViewModel> result = new ObservableCollection<JobStatisticItemViewModel>();
            //перебор кораблей и расчет статистики подготовки
            foreach (var ship in ShipList)
            {
                // Each ship gets a view model built for the date range, and its Count_ values are
                // added below. The property is overwritten on every pass, so it ends up holding
                // the last ship's item.
                JobStatisticItemVM = new JobStatisticItemViewModel(ship, DateFrom, DateTo);

                Sum_Count_All_NotCritical = Sum_Count_All_NotCritical + JobStatisticItemVM.Count_All_NotCritical;
                Sum_Count_IsNotOnTime_NotCritical = Sum_Count_IsNotOnTime_NotCritical + JobStatisticItemVM.Count_IsNotOnTime_NotCritical;

                // Critical counts are left out of the totals while IsOnlyNoCritical is set.
                if (!IsOnlyNoCritical)
                {
                    Sum_Count_All_Critical = Sum_Count_All_Critical + JobStatisticItemVM.Count_All_Critical;
                    Sum_Count_IsNotOnTime_Critical = Sum_Count_IsNotOnTime_Critical + JobStatisticItemVM.Count_IsNotOnTime_Critical;
                }

                //данные о корабле
                result.Add(JobStatisticItemVM);
            }
            //данные о перечне кораблей
            StatisticItems = result;

            // Percentages are worked out only after every ship in the list has been summed.
            CountTotal(Sum_Count_All_Critical, Sum_Count_IsNotOnTime_Critical, Sum_Count_All_NotCritical, Sum_Count_IsNotOnTime_NotCritical);
        }

        //инициализация списка групп кораблей
        private void ShipGroupList_Initialize()
        {
            // Groups come from ShipGroupService. Each item in the wrapping collection has a Type,
            // and LoadReportData checks it for UI_TypeItem.All.
            var shipGroupList = new ShipGroupService().GetAll();

            //список групп корабля (заголовки - тип корабля)
            ShipGroupList = new ListCollectionView(new UI_ItemCollection<UI_ShipGroup>(shipGroupList, true, false, null));
            // The handler is attached after the view is created, so building the view does not
            // start a load.
            ShipGroupList.CurrentChanged += ShipGroupList_CurrentChanged;
        }

        //обработчик изменения выбранной строки группы корабля
        private void ShipGroupList_CurrentChanged(object sender, EventArgs e)
        {
            // Selecting another group reloads the report for the current period.
            Filters_PropertyChanged();
        }

        //обработчик изменения фильтров формирования отчета
        private void Filters_PropertyChanged()
        {
            // Without a period there are no dates, so the reload is skipped.
            if (Period == null)
                return;

            // DateFrom and DateTo are read through .Value, so both must be set whenever Period is
            // not null.
            LoadReportData(Period.DateFrom.Value, Period.DateTo.Value);
        }

        //определения общих процентов по корпусу
        private void CountTotal(int Sum_Count_All_Critical, int Sum_Count_IsNotOnTime_Critical, int Sum_Count_All_NotCritical, int Sum_Count_IsNotOnTime_NotCritical)
        {
            // The multiplication by 100 happens in decimal before the division. For example, 5
            // late out of 60 gives 500/60 = 8.333…, which rounds to 8.3. A zero total gives null
            // instead of dividing by zero.
            Total_Percent_IsNotOnTimeOfAll_NotCritical = Sum_Count_All_NotCritical > 0 ? Decimal.Round(((decimal)Sum_Count_IsNotOnTime_NotCritical) * 100 / Sum_Count_All_NotCritical, 1) : (decimal?)null;

            if (!IsOnlyNoCritical)
            {
                Total_Percent_IsNotOnTimeOfAll_Critical = Sum_Count_All_Critical > 0 ? Decimal.Round(((decimal)Sum_Count_IsNotOnTime_Critical) * 100 / Sum_Count_All_Critical, 1) : (decimal?)null;

                // The common figure is computed from summed counts, not as an average of the two
                // percentages. For example, 3 of 40 critical and 5 of 60 non-critical give 8/100 =
                // 8.0, not the mean of 7.5 and 8.3.
                int Sum_Count_IsNotOnTime_Common = Sum_Count_IsNotOnTime_Critical + Sum_Count_IsNotOnTime_NotCritical;
                int Sum_Count_All_Common = Sum_Count_All_Critical + Sum_Count_All_NotCritical;
                Total_Percent_IsNotOnTimeOfAll_Common = Sum_Count_All_Common > 0 ? Decimal.Round(((decimal)Sum_Count_IsNotOnTime_Common) * 100 / Sum_Count_All_Common, 1) : (decimal?)null;
            }
        }

        #endregion
    }
}
