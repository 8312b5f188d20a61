using DBServices.PMS;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSModule
{
    /// <summary>
    /// The name of the kind of owner a file is attached to (object, job, spare); for None the
    /// common "all" caption.
    /// </summary>
    [ValueConversion(typeof(FileOwnerTypeVariant), typeof(string))]
    public class FileOwnerTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is FileOwnerTypeVariant)) return string.Empty;
            switch ((FileOwnerTypeVariant)value)
            {
                case FileOwnerTypeVariant.Object: return Properties.Resources.txtObject;
                case FileOwnerTypeVariant.Job: return Properties.Resources.txtJob;
                case FileOwnerTypeVariant.Spare: return Properties.Resources.txtSpare;
            }
            return global::Resources.Properties.Resources.txtAll;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
