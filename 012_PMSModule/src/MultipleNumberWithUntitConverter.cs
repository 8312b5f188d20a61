/*
 * Formats a multi-binding as pairs of (quantity, unit) and joins the pairs with "/". For example,
 * [5, "kg", null, "l"] gives "5 kg/-". ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace PMSModule
{
    /// <summary>
    /// Множественное число с едницей измерения
    /// </summary>
    public class MultipleNumberWithUntitConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Values must arrive as complete pairs. An odd count, for example three bindings,
            // gives a single "-".
            if (values.Count() % 2 == 0)
            {
                StringBuilder result = new StringBuilder();                
                for (int i = 0; i < values.Count(); i = i + 2)
                {
                    if (i != 0) result.Append("/");
                    // A null or blank quantity prints "-", and its unit is skipped.
                    if (values[i] == null || string.IsNullOrWhiteSpace(values[i].ToString()))
                    {
                        result.Append("-");
                    }
                    else
                    {
                        result.Append(string.Format("{0} {1}", values[i], values[i + 1]));
                    }
                }
                return result.ToString();
            }
            return "-";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
