using System;
using System.Globalization;
using System.Windows.Data;

namespace Converters.ToStringFormat
{
    /// <summary>
    /// Shows a number without trailing zeros in the given culture, e.g. 2.50 as "2.5" and 5.000
    /// as "5"; no value shows ShowValueIfIsNull, or nothing.
    /// </summary>
    [ValueConversion(typeof(decimal), typeof(string))]
    public class DecimalToStringConverter : IValueConverter
    {
        public string ShowValueIfIsNull { get; set; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.IsNullOrEmpty(ShowValueIfIsNull) ? "" : ShowValueIfIsNull;
            return System.Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.############################", culture ?? CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Empty text gives no value; text that is no number throws.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                return null;
            return decimal.Parse(text, culture ?? CultureInfo.CurrentCulture);
        }
    }
}
