/*
 * Maps a UnitValue to its localized unit name from the module resources. ConvertBack is not
 * supported.
 */
using PMSModule.Properties;
using DBServices;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSModule
{
    /// <summary>
    /// Конвертация значения Единица измерения 
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class UnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value, for example an unset binding, shows as empty text instead of failing
            // the unboxing below.
            if (value == null) return "";
            // The boxed value is unboxed to UnitValue. The nine named units each have their own
            // resource string.
            switch ((UnitValue)value)
            {
                case UnitValue.pcs: return PMSModule.Properties.Resources.unit_pcs;
                case UnitValue.units: return PMSModule.Properties.Resources.unit_units;
                case UnitValue.lts: return PMSModule.Properties.Resources.unit_lts;
                case UnitValue.kg: return PMSModule.Properties.Resources.unit_kg;
                case UnitValue.gr: return PMSModule.Properties.Resources.unit_gr;
                case UnitValue.m: return PMSModule.Properties.Resources.unit_m;
                case UnitValue.t: return PMSModule.Properties.Resources.unit_t;
                case UnitValue.m2: return PMSModule.Properties.Resources.unit_m2;
                case UnitValue.m3: return PMSModule.Properties.Resources.unit_m3;
            }
            // Any value that matches none of the cases falls through to here and is shown as an
            // empty string. This includes a number with no named UnitValue member.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
