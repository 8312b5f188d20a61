/*
 * Time turns a total minute count into an hour and a minute part and formats it as hours:minutes.
 * TimePeriod pairs two Time values for display. ListToString joins a list of periods into one
 * line.
 */
namespace BaseLib
{
    public struct Time
    {
        #region Поля

        private int _HourValue;
        private int _MinuteValue;

        #endregion Поля

        #region Свойства

        /// <summary>
        /// Значение часа времени (полное время или промежуток)
        /// </summary>
        public int HourValue { get { return _HourValue; } }

        /// <summary>
        /// Значение минут (полное время или промежуток)
        /// </summary>
        public int MinuteValue { get { return _MinuteValue; } }

        /// <summary>
        /// Округленное время в часах
        /// </summary>
        public int TimeHourRound { get { return GetHourRounding(); } }

        #endregion Свойства

        /// <summary>
        /// Конструктор времени
        /// </summary>
        /// <param name="hourValue">Часы</param>
        /// <param name="minuteValue">Минуты</param>
        public Time(int hourValue, int minuteValue) : this(hourValue * 60 + minuteValue) { }

        /// <summary>
        /// Конструктор времени
        /// </summary>
        /// <param name="minuteValue">Минуты</param>
        public Time(int minuteValue)
        {
            // Only negative totals are rejected. Hours are not capped here, so 1500 minutes gives
            // 25:00.
            if (minuteValue < 0) throw new System.Exception(string.Format("Invalid minutes value: {0} m", minuteValue));
            // For example, 135 minutes gives 135 / 60 = 2 hours and 135 % 60 = 15 minutes.
            _HourValue = minuteValue / 60;
            _MinuteValue = minuteValue % 60;
        }

        /// <summary>
        /// Добавить время
        /// </summary>
        /// <param name="hourValue">Часы</param>
        /// <param name="minuteValue">Минуты</param>
        public void Add(int hourValue, int minuteValue)
        {
            // Hours wrap at 24, and the minute carry is added in the next step. For example, 23:50
            // plus (0, 20) gives hours (23 + 70 / 60) % 24 = 0 and minutes 70 % 60 = 10, so 0:10.
            _HourValue = (_HourValue + hourValue) % 24;
            _HourValue = (_HourValue + (_MinuteValue + minuteValue) / 60) % 24;
            _MinuteValue = (_MinuteValue + minuteValue) % 60;
        }

        /// <summary>
        /// Округление в часах
        /// </summary>
        public int GetHourRounding()
        {
            // 2:29 rounds to 2 and 2:30 rounds to 3. Nothing wraps here, so 23:45 gives 24.
            return _MinuteValue < 30 ? _HourValue : _HourValue + 1;
        }

        public override string ToString()
        {
            // Only minutes are padded to two digits, so 9 hours 5 minutes prints as 9:05.
            string minutes = MinuteValue < 10 ? string.Format("0{0}", MinuteValue) : MinuteValue.ToString();
            return string.Format("{0}:{1}", HourValue, minutes);
        }
    }

    public struct TimePeriod
    {
        private Time _TimeForm;
        private Time _TimeTo;

        public Time TimeForm { get { return _TimeForm; } }

        public Time TimeTo { get { return _TimeTo; } }

        public TimePeriod(Time timeForm, Time timeTo)
        {
            _TimeForm = timeForm;
            _TimeTo = timeTo;
        }

        public override string ToString() { return string.Format("{0} - {1}", TimeForm, TimeTo); }

        public static string ListToString(System.Collections.Generic.List<TimePeriod> periods, string separator = ";")
        {
            string res = null;
            foreach (var p in periods)
            {
                // The first period starts the string and later ones follow the separator plus a
                // space, as in 8:00 - 9:00; 10:00 - 11:30.
                if (string.IsNullOrEmpty(res)) res = p.ToString();
                else res = string.Format("{0}{1} {2}", res, separator, p.ToString());
            }
            // An empty list leaves res null, so null is returned rather than an empty string.
            return res;
        }
    }
}
