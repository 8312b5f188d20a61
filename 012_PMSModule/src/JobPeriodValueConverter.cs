/*
 * Turns a UI_IJobPeriod into display text for one-way WPF bindings. A calendar period goes through
 * DateSpanConverter_DEPRECATED. Any other period goes through UnitListToStringConverter, together
 * with the SpecialUnitType set on this converter instance.
 */
using DBServices;
using PMSModule.UIEntities;
using Shared.SpecialUnit;
using System;
using System.Globalization;
using System.Windows.Data;


namespace PMSModule
{
    [ValueConversion(typeof(UI_IJobPeriod), typeof(String))]
    public class JobPeriodValueConverter : IValueConverter
    {
        public object Convert(Object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Null or any value that is not a period gives null, not text.
            if (value == null || !(value is UI_IJobPeriod)) return null;
            var period = (UI_IJobPeriod)value;
            // A period flagged as calendar but with no CalendarPeriod falls through to the unit
            // path.
            if (period.IsCalendarPeriod && period.CalendarPeriod != null)
            {
                return (new DateSpanConverter_DEPRECATED()).Convert(period.CalendarPeriod, null, null, null);
            }

            return (new UnitListToStringConverter()).Convert(
                new object[] { period.Period, SpecialUnitType, "" }, null,
                    null, null).ToString();
        }

        public SpecialUnitValue? SpecialUnitType { get; set; }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
