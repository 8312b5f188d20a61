/*
 * Converts decimals to display text through DecimalToStringConverter and converts edited text back
 * to a decimal, first swapping "." or "," for the current thread culture's currency decimal
 * separator.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Data;
using Converters.ToStringFormat;

namespace MVVMHelper.Controls.Converters
{
    [ValueConversion(typeof(decimal) , typeof(string))]
    internal class DecimalConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value , Type targetType , object parameter , CultureInfo culture)
        {
            return new DecimalToStringConverter().Convert(value , targetType , parameter , culture);
        }

        public object ConvertBack(object value , Type targetType , object parameter , CultureInfo culture)
        {
            // Null or blank text gives null, not an exception; decimal.Parse then reads the text
            // with the current thread culture, not the culture argument.
            if (value == null) return null;
            var str = ConvertToStringWithCurrentDecimalSeparator(value.ToString());
            if (str == null) return null;
            return decimal.Parse(str);
        }

        public static string ConvertToStringWithCurrentDecimalSeparator(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return null;
            var currentDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            // With a "," separator, "1.5" becomes "1,5"; with a "." separator, the else branch
            // always runs and "1,5" becomes "1.5".
            if (currentDecimalSeparator.CompareTo(".") != 0)
                value = value.Replace("." , currentDecimalSeparator);
            else if (currentDecimalSeparator.CompareTo(",") != 0)
                value = value.Replace("," , currentDecimalSeparator);
            return value;
        }

        #endregion
    }
}
