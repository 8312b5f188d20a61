using System;

namespace DBServices.PMS
{
    /// <summary>
    /// Календарный интервал: годы, месяцы и дни (каждая часть может отсутствовать).
    /// </summary>
    public interface IDateSpan
    {
        int? Value_inYears { get; set; }
        int? Value_inMonths { get; set; }
        int? Value_inDays { get; set; }
    }

    /// <summary>
    /// The calendar interval kept in three fields of an entity (period or notification of a job).
    /// </summary>
    public class DateSpan : IDateSpan
    {
        readonly Func<int?> _getYears, _getMonths, _getDays;
        readonly Action<int?> _setYears, _setMonths, _setDays;

        public DateSpan(Func<int?> getYears, Action<int?> setYears, Func<int?> getMonths, Action<int?> setMonths, Func<int?> getDays, Action<int?> setDays)
        {
            _getYears = getYears; _setYears = setYears;
            _getMonths = getMonths; _setMonths = setMonths;
            _getDays = getDays; _setDays = setDays;
        }

        public int? Value_inYears { get { return _getYears(); } set { _setYears(value); } }
        public int? Value_inMonths { get { return _getMonths(); } set { _setMonths(value); } }
        public int? Value_inDays { get { return _getDays(); } set { _setDays(value); } }

        /// <summary>All three parts set to 0</summary>
        public void SetZero()
        {
            SetDateValues(0, 0, 0);
        }

        public void SetDateValues(int? years, int? months, int? days)
        {
            Value_inYears = years;
            Value_inMonths = months;
            Value_inDays = days;
        }

        /// <summary>True when no part is set</summary>
        public bool IsEmpty { get { return !Value_inYears.HasValue && !Value_inMonths.HasValue && !Value_inDays.HasValue; } }

        /// <summary>The date this interval after the given one (years, then months, then days)</summary>
        public DateTime AddTo(DateTime date)
        {
            return AddTo(this, date);
        }

        public static DateTime AddTo(IDateSpan span, DateTime date)
        {
            if (span.Value_inYears.HasValue) date = date.AddYears(span.Value_inYears.Value);
            if (span.Value_inMonths.HasValue) date = date.AddMonths(span.Value_inMonths.Value);
            if (span.Value_inDays.HasValue) date = date.AddDays(span.Value_inDays.Value);
            return date;
        }

        /// <summary>The date this interval before the given one</summary>
        public static DateTime SubtractFrom(IDateSpan span, DateTime date)
        {
            if (span.Value_inDays.HasValue) date = date.AddDays(-span.Value_inDays.Value);
            if (span.Value_inMonths.HasValue) date = date.AddMonths(-span.Value_inMonths.Value);
            if (span.Value_inYears.HasValue) date = date.AddYears(-span.Value_inYears.Value);
            return date;
        }
    }

    /// <summary>Календарная периодичность работы (годы, месяцы, дни)</summary>
    public class PMS_JobDatePeriod : DateSpan
    {
        public PMS_JobDatePeriod(Func<int?> getYears, Action<int?> setYears, Func<int?> getMonths, Action<int?> setMonths, Func<int?> getDays, Action<int?> setDays)
            : base(getYears, setYears, getMonths, setMonths, getDays, setDays) { }
    }

    /// <summary>Календарное упреждение оповещения о работе (годы, месяцы, дни)</summary>
    public class PMS_JobDateNotification : DateSpan
    {
        public PMS_JobDateNotification(Func<int?> getYears, Action<int?> setYears, Func<int?> getMonths, Action<int?> setMonths, Func<int?> getDays, Action<int?> setDays)
            : base(getYears, setYears, getMonths, setMonths, getDays, setDays) { }
    }
}
