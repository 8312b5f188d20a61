/*
 * Holds a year and month and derives the first and last calendar day of that month, reporting
 * changes both through PeriodChanged and through property-change notifications. Setting Year or
 * Month stores the field, raises PeriodChanged with the new bounds, then notifies the property and
 * both derived dates. SetDisplayYearAndMonth changes both parts before any notification and can
 * skip PeriodChanged. Constructors only fill the fields, so nothing is raised on construction.
 */
using System;
using System.Windows.Forms;
using BaseLib.AdditionalTypes;
using BaseLib.Services;

namespace BaseLib.AdditionalTypes
{
    public class MonthPeriod : NotifyPropertyChanged
    {
        public delegate void PeriodChangedHandler(DateTime dateFrom, DateTime dateTo);
        public event PeriodChangedHandler PeriodChanged;

        /// <summary>
        /// Вызвать событие изменения даних периода
        /// </summary>
        public void OnPeriodChanged()
        {
            // Only raises when subscribers exist; the bounds are computed from the current fields,
            // so callers must store new values first.
            if (PeriodChanged != null)
                PeriodChanged(this.FirstDayOfMonth, this.LastDayOfMonth);
        }

        private int _year;
        private int _month;

        /// <summary>
        /// год начала
        /// </summary>
        public int Year
        {
            get
            {
                return _year;
            }
            set
            {
                // Value must form a valid DateTime year together with Month, because PeriodChanged
                // immediately builds both bounds from it.
                _year = value;
                OnPeriodChanged();
                this.RaisePropertyChanged(() => this.Year);
                this.RaisePropertyChanged(() => this.FirstDayOfMonth);
                this.RaisePropertyChanged(() => this.LastDayOfMonth); 
            }
        }

        /// <summary>
        /// месяц начала
        /// </summary>
        public int Month
        {
            get
            {
                return _month;
            }
            set
            {
                // Must be 1 to 12, since the bounds passed to PeriodChanged and the date
                // properties use it as a DateTime month.
                _month = value;
                OnPeriodChanged();
                this.RaisePropertyChanged(() => this.Month);
                this.RaisePropertyChanged(() => this.FirstDayOfMonth);
                this.RaisePropertyChanged(() => this.LastDayOfMonth); 
            }
        }

        public DateTime FirstDayOfMonth
        {
            get
            {
                return new DateTime(Year, Month, 1);
            }
        }

        public DateTime LastDayOfMonth
        {
            get
            {
                // DaysInMonth accounts for leap years, so February of a leap year ends on day 29
                // and otherwise on day 28.
                return new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));
            }
        }

        /// <summary>
        /// Defaults to the current month without raising any event.
        /// </summary>
        public MonthPeriod()
        {
            DateTime now = DateTime.Today;
            _year = now.Year;
            _month = now.Month;
        }

        public MonthPeriod(DateTime day)
        {
            this._year = day.Year;
            this._month = day.Month;
        }

        /// <summary>
        /// Storing both parts before notifying means handlers see one consistent pair, whereas
        /// setting Year then Month would fire twice with a mixed intermediate pair. With reloadData
        /// false, bindings still refresh but PeriodChanged is not raised.
        /// </summary>
        public void SetDisplayYearAndMonth(int year, int month, bool reloadData = true)
        {
            _month = month;
            _year = year;

            if (reloadData)
                OnPeriodChanged();

            this.RaisePropertyChanged(() => this.Year);
            this.RaisePropertyChanged(() => this.Month);
            this.RaisePropertyChanged(() => this.FirstDayOfMonth);
            this.RaisePropertyChanged(() => this.LastDayOfMonth);
        }
    }
}
