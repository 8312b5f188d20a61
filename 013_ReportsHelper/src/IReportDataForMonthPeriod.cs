/*
 * Base for report data tied to a MonthPeriod: whenever the period raises PeriodChanged, the
 * derived LoadReportData receives the new date range. The year-and-month constructor subscribes
 * first and then sets the displayed month, so that change can reach LoadReportData before derived
 * constructor bodies run.
 */
using System;
using BaseLib.AdditionalTypes;
using BaseLib.Services;

namespace ReportsHelper
{
    public abstract class IReportDataForMonthPeriod : NotifyPropertyChanged
    {
        private MonthPeriod _Period;
        public MonthPeriod Period
        {
            get
            {
                return _Period;
            }
            set
            {
                _Period = value;
                RaisePropertyChanged(() => Period);
            }
        }

        public IReportDataForMonthPeriod(MonthPeriod monthPeriod)
        {
            this.Period = monthPeriod;
            Period.PeriodChanged += LoadReportData;
        }

        public IReportDataForMonthPeriod(MonthPeriod monthPeriod, int Year, int Month)
            : this(monthPeriod)
        {            
            Period.SetDisplayYearAndMonth(Year, Month, true);
        }

        public abstract void LoadReportData(DateTime dateFrom, DateTime dateTo);
    }
}
