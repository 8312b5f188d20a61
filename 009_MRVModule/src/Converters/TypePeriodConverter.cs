/*
 * Maps a voyage period type value to its localized display text from the module resources, for
 * one-way display only.
 */
using System;

namespace MRVModule.Converters
{
    [System.Windows.Data.ValueConversion(typeof(int), typeof(string))]
    public class TypePeriodConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "";
            // The value is unboxed as MRV_PeriodType, and AtSeaCargo, Ballast and AtPort each get
            // their own resource text.
            switch ((DBServices.MRV.MRV_PeriodType)value)
            {
                case DBServices.MRV.MRV_PeriodType.AtSeaCargo: return Properties.Resources.txtAtSeaCargo;
                case DBServices.MRV.MRV_PeriodType.Ballast: return Properties.Resources.txtBallast;
                case DBServices.MRV.MRV_PeriodType.AtPort: return Properties.Resources.txtAtPort;
            }
            // Any period type other than these three also displays as an empty string, the same as
            // null input.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
