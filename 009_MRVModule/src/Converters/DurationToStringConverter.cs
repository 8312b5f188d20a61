/*
 * Formats a whole number of hours bound from WPF as a days-and-hours string, showing a
 * configurable placeholder text for null; converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace MRVModule.Converters
{
    [ValueConversion(typeof(int), typeof(string))]    
    public class DurationToStringConverter:IValueConverter
    {
        public string ShowValueIfIsNull { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return string.IsNullOrEmpty(ShowValueIfIsNull) ? "" : ShowValueIfIsNull;
            else
            {
                int? duration = (int)value;
                // Integer division splits the hours into days and leftover hours: 50 gives 2 days
                // and 2 hours, joined with the localized unit texts.
                int days = (int)(duration / 24);
                int hours = (int)(duration % 24);
                return string.Format("{0} {1} {2} {3}", days, Shared.Properties.Resources.txtUnitD, hours, Shared.Properties.Resources.txtUnitH);

            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
