/*
 * Turns a bool binding value into one of two configurable strings, ValueIfYes for true and
 * ValueIfNo for false, for one-way display only.
 */
using System;
using System.Windows.Data;

namespace MRVModule.Converters
{
    /// <summary>
    /// Конвертер bool в string
    /// </summary>
    [ValueConversion(typeof(bool), typeof(string))]
    public class BoolToStringConverter : IValueConverter
    {
        #region properties
        /// <summary>
        /// Значение, если true
        /// </summary>
        public string ValueIfYes { get; set; }

        /// <summary>
        /// Значение, если false
        /// </summary>
        public string ValueIfNo { get; set; }
       #endregion

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source gives an empty string rather than either configured text, and any
            // other non-bool value fails at the cast below.
            if (value == null) return "";
            bool TrueOrFalse = (bool)value;
            if (TrueOrFalse)
                return ValueIfYes;
            else
                return ValueIfNo;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding back from text to bool always throws, so this converter suits one-way
            // bindings only.
            throw new NotImplementedException();
        }
    }
}
