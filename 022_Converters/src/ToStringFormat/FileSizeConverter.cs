using System;
using System.Globalization;
using System.Windows.Data;

namespace Converters.ToStringFormat
{
    /// <summary>
    /// Shows a size in bytes in the largest unit that keeps it at 1 or more, with one decimal:
    /// 512 as "512 B", 1536 as "1.5 KB", 15000000 as "14.3 MB"; no value shows nothing.
    /// </summary>
    [ValueConversion(typeof(long), typeof(string))]
    public class FileSizeConverter : IValueConverter
    {
        private static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            decimal size = System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            int unit = 0;
            while (Math.Abs(size) >= 1024 && unit < Units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return string.Format(culture ?? CultureInfo.CurrentCulture, unit == 0 ? "{0:0} {1}" : "{0:0.#} {1}", size, Units[unit]);
        }

        /// <summary>
        /// A size shown in units cannot be turned back into exact bytes.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
