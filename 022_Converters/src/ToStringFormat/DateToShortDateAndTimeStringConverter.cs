using System;
using System.Globalization;
using System.Windows.Data;

namespace Converters.ToStringFormat
{
    /// <summary>
    /// Shows a date with its time in the program's short form dd.MM.yyyy HH:mm, whatever the
    /// machine's culture; no value shows nothing.
    /// </summary>
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class DateToShortDateAndTimeStringConverter : IValueConverter
    {
        public const string ShortDateAndTimeFormat = DateToShortDateStringConverter.ShortDateFormat + " HH:mm";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            return ((DateTime)value).ToString(ShortDateAndTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Empty text gives no value; text in another form throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                return null;
            return DateTime.ParseExact(text.Trim(), ShortDateAndTimeFormat, CultureInfo.InvariantCulture);
        }
    }
}
