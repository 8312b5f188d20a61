/*
 * Builds a two-line header. The first line is the localized "data before modification" caption.
 * The second line is the old value, or the shared "not specified" text when the value is empty.
 */
using Resources.Properties;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSModule
{
    /// <summary>
    /// Конвертация для заголовка старые значения
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class OldDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value passes through as null, with no caption.
            if (value == null) return null;
            // A non-null value must be a string, because it is cast directly.
            if ((string)value == string.Empty) return string.Format("{0}\n{1}", PMSModule.Properties.Resources.txtDataBeforeModification, Resources.Properties.Resources.txtNotSpecified);
            return string.Format("{0}\n{1}", PMSModule.Properties.Resources.txtDataBeforeModification, (string)value);
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
