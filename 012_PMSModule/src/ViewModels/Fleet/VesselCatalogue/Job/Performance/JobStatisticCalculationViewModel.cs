/*
 * Holds late-completion statistics for a report, split into critical and non-critical jobs, plus a
 * combined figure. CountStatistic is called by the four-argument constructor or later on an
 * existing instance. It stores the four counts and derives three percentages, each rounded to one
 * decimal. A percentage is null rather than zero when its total is zero, which also avoids
 * division by zero.
 */
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Linq.Expressions;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Статистическая информация о выполнении заданий (для отчета)
    /// </summary>
    class JobStatisticCalculationViewModel : NotificationObject
    {
        /// <summary>
        /// Numerator of the critical percentage, measured against Count_All_Critical. Nothing here
        /// clamps it, so a value above that total gives a percentage over 100.
        /// </summary>
        private int _Count_IsNotOnTime_Critical;
        public int Count_IsNotOnTime_Critical
        {
            get { return _Count_IsNotOnTime_Critical; }
            set { _Count_IsNotOnTime_Critical = value;
                RaisePropertyChanged(() => Count_IsNotOnTime_Critical);
            }
        }

        private int _Count_All_Critical;
        public int Count_All_Critical
        {
            get { return _Count_All_Critical; }
            set
            {
                _Count_All_Critical = value;
                RaisePropertyChanged(() => Count_All_Critical);
            }
        }

        /// <summary>
        /// Null, not 0, when no critical jobs were counted.
        /// </summary>
        private decimal? _Percent_IsNotOnTimeOfAll_Critical;
        public decimal? Percent_IsNotOnTimeOfAll_Critical
        {
            get { return _Percent_IsNotOnTimeOfAll_Critical; }
            set
            {
                _Percent_IsNotOnTimeOfAll_Critical = value;
                RaisePropertyChanged(() => Percent_IsNotOnTimeOfAll_Critical);
            }
        }

        private int _Count_IsNotOnTime_NotCritical;
        public int Count_IsNotOnTime_NotCritical
        {
            get { return _Count_IsNotOnTime_NotCritical; }
            set
            {
                _Count_IsNotOnTime_NotCritical = value;
                RaisePropertyChanged(() => Count_IsNotOnTime_NotCritical);
            }
        }

        private int _Count_All_NotCritical;
        public int Count_All_NotCritical
        {
            get { return _Count_All_NotCritical; }
            set
            {
                _Count_All_NotCritical = value;
                RaisePropertyChanged(() => Count_All_NotCritical);
            }
        }

        private decimal? _Percent_IsNotOnTimeOfAll_NotCritical;
        public decimal? Percent_IsNotOnTimeOfAll_NotCritical
        {
            get { return _Percent_IsNotOnTimeOfAll_NotCritical; }
            set
            {
                _Percent_IsNotOnTimeOfAll_NotCritical = value;
                RaisePropertyChanged(() => Percent_IsNotOnTimeOfAll_NotCritical);
            }
        }

        /// <summary>
        /// Computed from the summed counts, not by averaging the two percentages. For example, 1 of
        /// 3 critical and 2 of 5 non-critical give 3 of 8, which is 37.5, not 36.65.
        /// </summary>
        private decimal? _Percent_IsNotOnTimeOfAll_Common;
        public decimal? Percent_IsNotOnTimeOfAll_Common
        {
            get { return _Percent_IsNotOnTimeOfAll_Common; }
            set
            {
                _Percent_IsNotOnTimeOfAll_Common = value;
                RaisePropertyChanged(() => Percent_IsNotOnTimeOfAll_Common);
            }
        }

        /// <summary>
        /// Leaves every count at 0 and every percentage null until CountStatistic is called.
        /// </summary>
        public JobStatisticCalculationViewModel()
        {

        }

        public JobStatisticCalculationViewModel(int count_IsNotOnTime_Critical,  int count_All_Critical,
                                                int count_IsNotOnTime_NotCritical, int count_All_NotCritical)
        {
            CountStatistic(count_IsNotOnTime_Critical, count_All_Critical,
                            count_IsNotOnTime_NotCritical, count_All_NotCritical);
        }

        /// <summary>
        /// Расчет статистики
        /// </summary>
        public void CountStatistic(int count_IsNotOnTime_Critical, int count_All_Critical,
                                   int count_IsNotOnTime_NotCritical, int count_All_NotCritical)
        {

            // The counts are assigned before the percentages that read them back through the
            // properties.
            Count_IsNotOnTime_Critical = count_IsNotOnTime_Critical;
            Count_All_Critical = count_All_Critical;
            // The cast to decimal before multiplying avoids integer truncation, so 1 of 3 gives
            // 33.333… and rounds to 33.3. Decimal.Round rounds midpoints to even, so 1 of 16
            // (6.25) becomes 6.2.
            Percent_IsNotOnTimeOfAll_Critical = Count_All_Critical > 0 ? (decimal?)Decimal.Round((decimal)Count_IsNotOnTime_Critical * 100 / Count_All_Critical, 1) : null;

            Count_IsNotOnTime_NotCritical = count_IsNotOnTime_NotCritical;
            Count_All_NotCritical = count_All_NotCritical;
            Percent_IsNotOnTimeOfAll_NotCritical = Count_All_NotCritical > 0 ? (decimal?)Decimal.Round((decimal)Count_IsNotOnTime_NotCritical * 100 / Count_All_NotCritical,1) : null;

            // Pooling both categories means the common percentage exists if either category has
            // jobs. For example, 1 late of 4 non-critical and 0 critical gives 25.0.
            int countAll_IsNotOnTime = Count_IsNotOnTime_Critical + Count_IsNotOnTime_NotCritical;
            int countAll = Count_All_Critical + Count_All_NotCritical;
            Percent_IsNotOnTimeOfAll_Common = countAll > 0 ? (decimal?)Decimal.Round((decimal)countAll_IsNotOnTime * 100 / countAll, 1) : null;

        }


    }
}
