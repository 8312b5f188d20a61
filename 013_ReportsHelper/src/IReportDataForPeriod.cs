/*
 * Base for report data tied to a Period. Each public constructor first sets the range, from a
 * month count, explicit dates or a PeriodType, and only then subscribes LoadReportData to
 * AfterPeriodChanged. As a result, the initial setting does not reach LoadReportData through that
 * event, but later changes do.
 */
using System;
using BaseLib.AdditionalTypes;
using BaseLib.Services;

namespace ReportsHelper
{
    public abstract class IReportDataForPeriod : NotifyPropertyChanged
    {
        private Period _Period;
        public Period Period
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

        /// <summary>
        /// Private, so a subclass must go through a constructor that also attaches the handler.
        /// </summary>
        private IReportDataForPeriod(Period period)
        {
            this.Period = period;
        }

        public IReportDataForPeriod(Period period, Int32 periodMounth):this(period)
        {
            Period.SetPeriod(-periodMounth);
            Period.AfterPeriodChanged += LoadReportData;
        }

        public IReportDataForPeriod(Period period, DateTime dateFrom, DateTime dateTo):this(period)
        {
            Period.SetPeriod(dateFrom, dateTo);
            Period.AfterPeriodChanged += LoadReportData;
        }

        public IReportDataForPeriod(Period period, PeriodType periodType):this(period)
        {
            // A PeriodType outside the three cases leaves the period as the caller passed it, and
            // the handler is still attached.
            switch (periodType)
            {
                case PeriodType.Month:
                    {
                        Period.SetCurrentMonth();
                        break;
                    }
                case PeriodType.Year:
                    {
                        Period.SetCurrentYear();
                        break;
                    }
                case PeriodType.LastYear:
                    {
                        // If today falls in year Y, the range runs from the first to the last day
                        // of Y − 1.
                        DateTime now = DateTime.Today;
                        DateTime startLastYear = new DateTime(now.Year - 1, 1, 1);
                        DateTime endLastYear = new DateTime(now.Year - 1, 12, 31);
                        Period.SetPeriod(startLastYear, endLastYear);
                        break;
                    }
            }

            Period.AfterPeriodChanged += LoadReportData;
        }

        public abstract void LoadReportData(DateTime? DateFrom, DateTime? DateTo);

        public enum PeriodType
        {
            Month = 0,
            Year = 1,
            LastYear = 2
        }
    }
}
