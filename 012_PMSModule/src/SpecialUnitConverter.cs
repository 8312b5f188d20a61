/*
 * Turns a counter's special unit into the display name of that unit for bindings; conversion works
 * one way only.
 */
using DBServices;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSModule
{
    /// <summary>
    /// The name of a special unit of counters (hours and minutes, or with seconds); empty for none.
    /// </summary>
    [ValueConversion(typeof(SpecialUnitValue), typeof(string))]
    public class SpecialUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-SpecialUnitValue value gives empty text.
            if (!(value is SpecialUnitValue)) return string.Empty;
            switch ((SpecialUnitValue)value)
            {
                case SpecialUnitValue.HourMinute: return Properties.Resources.txtHoursAndMinutes;
                case SpecialUnitValue.HourMinuteSecond: return Properties.Resources.txtHoursMinutesAndSeconds;
            }
            // Any special unit not handled above also gives empty text.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
