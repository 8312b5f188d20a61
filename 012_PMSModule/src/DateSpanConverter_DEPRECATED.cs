/*
 * Turns an IDateSpan into display text. It appends each part that has a value, in the order years,
 * months, days, and puts its localized period label after each number. ConvertBack is not
 * supported.
 */
using PMSModule.Properties;
using DBServices.PMS;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSModule
{
    /// <summary>
    /// Конвертация значения IDateSpanValue в строку
    /// </summary>
    [ValueConversion(typeof(IDateSpan), typeof(string))]
    public class DateSpanConverter_DEPRECATED : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or anything that is not an IDateSpan gives null rather than an empty
            // string.
            if (value == null || !(value is IDateSpan))return null;
            IDateSpan ds = (IDateSpan)value;
            string str = string.Empty;
            if (ds.Value_inYears.HasValue) str = string.Format("{0} {1}", ds.Value_inYears.ToString(), PMSModule.Properties.Resources.txtJobPeriodY);
            // Each step formats the text built so far as the prefix. With years = 1 and months = 2
            // the result is "1 txtJobPeriodY 2 txtJobPeriodM". With only months = 3 the result is
            // " 3 txtJobPeriodM", with a leading space. With no parts at all the result is an
            // empty string.
            if (ds.Value_inMonths.HasValue) str = string.Format("{0} {1} {2}", str, ds.Value_inMonths.ToString(), PMSModule.Properties.Resources.txtJobPeriodM);
            if (ds.Value_inDays.HasValue) str = string.Format("{0} {1} {2}", str, ds.Value_inDays.ToString(), PMSModule.Properties.Resources.txtJobPeriodD);
            return str;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
