/*
 * Defines a date span of days, months and years whose storage the subclasses supply. SetZero and
 * SetDateValues assign all three values through the abstract setters, so each subclass setter runs
 * once per call.
 */
using Shared.DateSpan;
using DBServices.PMS;
using BaseLib.Services;

namespace PMSModule.UI
{
    #region class UI_DateSpan

    public abstract class UI_DateSpan : NotifyPropertyChanged, IDateSpan
    {
        public abstract int? Value_inDays { get; set; }
        public abstract int? Value_inMonths { get; set; }
        public abstract int? Value_inYears { get; set; }

        public void SetZero()
        {
            Value_inDays = 0;
            Value_inMonths = 0;
            Value_inYears = 0;
        }
        public void SetDateValues(int? years, int? months, int? days)
        {
            Value_inDays = days;
            Value_inMonths = months;
            Value_inYears = years;
        }
    }
    #endregion class UI_DateSpan
}
