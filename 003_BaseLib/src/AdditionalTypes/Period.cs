/*
 * Keeps a nullable date range in which DateFrom is kept no later than DateTo by the property
 * setters, and reports changes through several events plus property notifications. A setter drops
 * null unless the matching nullable flag is set, ignores an unchanged value, and when the new
 * bound crosses the other one it moves that other bound to the same day. The nested setter then
 * raises PeriodChanged. The Set* methods write both fields directly, then raise PeriodChanged,
 * refresh properties and raise AfterPeriodChanged. A null bound counts as open-ended when testing
 * membership.
 */
using System;
using System.Windows.Forms;
using BaseLib.AdditionalTypes;
using BaseLib.Services;

namespace BaseLib.AdditionalTypes
{
    public class Period : NotifyPropertyChanged
    {
        public delegate void PeriodChangedHandler(DateTime? startDate, DateTime? endDate);
        public event PeriodChangedHandler PeriodChanged;

        /// <summary>
        /// Вызвать событие изменения даних периода
        /// </summary>
        public void OnPeriodChanged()
        {
            if (PeriodChanged != null)
                PeriodChanged(this.DateFrom, this.DateTo);
        }

        /// <summary>
        /// AfterPeriodChanged comes after the property notifications, whereas PeriodChanged is
        /// raised before them.
        /// </summary>
        public delegate void AfterPeriodChangedHandler(DateTime? startDate, DateTime? endDate);
        public event AfterPeriodChangedHandler AfterPeriodChanged;

        public void OnAfterPeriodChanged()
        {
            if (AfterPeriodChanged != null)
                AfterPeriodChanged(this.DateFrom, this.DateTo);
        }

        public delegate void DateChangedHandler();
        public event DateChangedHandler DateFromChanged;

        public void OnDateFromChanged()
        {
            if (DateFromChanged != null)
                DateFromChanged();
        }

        public event DateChangedHandler DateToChanged;

        public void OnDateToChanged()
        {
            if (DateToChanged != null)
                DateToChanged();
        }

        private DateTime? _dateFrom;
        private DateTime? _dateTo;

        /// <summary>
        /// Both flags default to false, so null assignments are ignored and the open-ended Set*
        /// methods do nothing until a flag is enabled.
        /// </summary>
        public bool DateFromIsNullable { get; set; }
        public bool DateToIsNullable { get; set; }

        /// <summary>
        /// Начальная дата
        /// </summary>
        public DateTime? DateFrom
        {
            get
            {
                return _dateFrom;
            }
            set
            { 
                if (!value.HasValue && !DateFromIsNullable) return;
                // This equality check ends the mutual recursion. Example: with a range from the
                // 10th to the 12th, setting DateFrom to the 15th stores it and sets DateTo to the
                // 15th. DateTo's setter finds no crossing and raises PeriodChanged once.
                // AfterPeriodChanged is then raised by both setters.
                if (_dateFrom == value)
                    return;

                _dateFrom = value;
                if (value != null && DateTo != null && value > DateTo)
                {
                    DateTo = (DateTime)value; //событие вызовится при изменении конечной даты
                }
                else
                {
                    OnPeriodChanged();
                }
                this.RaisePropertyChanged(() => this.DateFrom);
                OnAfterPeriodChanged(); 
                OnDateFromChanged();
            }
        }

        /// <summary>
        /// Конечная дата
        /// </summary>
        public DateTime? DateTo
        {
            get
            {
                return _dateTo;
            }
            set
            {
                if (!value.HasValue && !DateToIsNullable) return;
                if (_dateTo == value)
                    return;

                _dateTo = value;
                // Mirror of the DateFrom rule. Setting DateTo to a day before DateFrom pulls
                // DateFrom back to that day, and DateFrom's setter raises PeriodChanged.
                if (value != null && DateFrom != null && value < DateFrom)
                {
                    DateFrom = (DateTime)value; //событие вызовится при изменении начальной даты
                }
                else
                {
                    OnPeriodChanged();
                }
                this.RaisePropertyChanged(() => this.DateTo);
                OnAfterPeriodChanged(); 
                OnDateToChanged();
            }
        }

        /// <summary>
        /// проверка на равенство дат
        /// </summary>
        public bool PeriodIsOneDay
        {
            get
            {
                // Compares full DateTime values, so two bounds on the same day with different
                // times do not count as one day.
                return DateTo != null && DateFrom != null && DateTo == DateFrom;
            }
        }

        public bool IsDateInCurrentPeriod(DateTime date)
        {
            // Both ends are inclusive and compare full DateTime values including time of day. A
            // null end places no limit on that side.
            return ((DateFrom == null || date >= DateFrom) && (DateTo == null || date <= DateTo));
        }

        /// <summary>
        /// Starts as a one-day range on today with both flags false, and raises no events.
        /// </summary>
        public Period()
        {
            DateTime day = DateTime.Today;
            _dateFrom = day;
            _dateTo = day;
        }

        /// <summary>
        /// Установить период
        /// </summary>
        public void SetPeriod(DateTime startDate, DateTime endDate)
        {
            // Fields are written directly, so the setters' ordering and null rules are skipped and
            // DateFromChanged and DateToChanged are not raised.
            _dateFrom = startDate;
            _dateTo = endDate;
            OnPeriodChanged();
            this.RefreshProperties();
            OnAfterPeriodChanged();
        }

        /// <summary>
        /// Установить период по количеству месяцев
        /// </summary>
        public void SetPeriod(int months)
        {
            DateTime date = DateTime.Today;
            // The sign chooses the direction. -3 gives three months before today up to today, 2
            // gives today up to two months ahead, and 0 gives today for both ends.
            if (months < 0)
            {
                _dateFrom = date.AddMonths(months);
                _dateTo = date;
            }
            else
            {
                _dateFrom = date;
                _dateTo = date.AddMonths(months);
            }

            OnPeriodChanged();
            this.RefreshProperties();
            OnAfterPeriodChanged();
        }

        /// <summary>
        /// С текущей даты и до бесконечности
        /// </summary>
        public void SetFromTodayToInfinity()
        {
            // Leaves the period unchanged when an open end is not allowed.
            if (!DateToIsNullable)
                return;

            _dateFrom = DateTime.Today;
            _dateTo = null;
            OnPeriodChanged();
            this.RefreshProperties();
            OnAfterPeriodChanged();
        }
        /// <summary>
        /// С бесконечности и по текущую дату
        /// </summary>
        public void SetFromInfinityToToday()
        {
            if (!DateFromIsNullable)
                return;

            _dateFrom = null;
            _dateTo = DateTime.Today;
            OnPeriodChanged();
            this.RefreshProperties();
            OnAfterPeriodChanged();
        }

        public void SetToday()
        {
            DateTime day = DateTime.Today;
            SetPeriod(day, day);
        }

        public void SetWeek()
        {
            DateTime day = DateTime.Today;
            // Adding six days yields a seven-day inclusive range.
            DateTime day2 = day.AddDays(6);
            SetPeriod(day, day2);
        }

        public void SetMonth()
        {
            DateTime day = DateTime.Today;
            // AddMonths clamps to the target month's length. From the 15th the range ends on the
            // 14th of next month. From January 31 it goes to the last day of February and then
            // back one day.
            DateTime day2 = day.AddMonths(1).AddDays(-1);
            SetPeriod(day, day2);
        }

        public void SetCurrentMonth()
        {
            DateTime day = DateTime.Today;

            DateTime firstDayMonth = new DateTime(day.Year, day.Month, 1);
            // The first day plus one month minus one day is the last day of the current month,
            // whatever its length.
            DateTime lastDayMonth = firstDayMonth.AddMonths(1).AddDays(-1);

            SetPeriod(firstDayMonth, lastDayMonth);
        }

        public void SetCurrentYear()
        {
            DateTime day = DateTime.Today;

            DateTime firstDayYear = new DateTime(day.Year, 1, 1);
            DateTime lastDayYear = new DateTime(day.Year, 12, 31);

            SetPeriod(firstDayYear, lastDayYear);
        }
    }
}
