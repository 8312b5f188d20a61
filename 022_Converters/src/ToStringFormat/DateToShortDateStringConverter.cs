using System;
using System.Globalization;
using System.Windows.Data;

namespace Converters.ToStringFormat
{
    /// <summary>
    /// Shows a date in the program's short form dd.MM.yyyy, whatever the machine's culture, so the
    /// text can also stand in a file name; no value shows nothing.
    /// </summary>
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class DateToShortDateStringConverter : IValueConverter
    {
        public const string ShortDateFormat = "dd.MM.yyyy";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            return ((DateTime)value).ToString(ShortDateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Empty text gives no value; text in another form throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                return null;
            return DateTime.ParseExact(text.Trim(), ShortDateFormat, CultureInfo.InvariantCulture);
        }
    }
}
