using DBServices;
using Shared.SpecialUnit;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSModule
{
    /// <summary>
    /// A counter value as text from (value, special unit, unit name): in hours and minutes for a
    /// special unit, else the number followed by the unit name.
    /// </summary>
    public class UnitListToStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0 || !(values[0] is decimal)) return string.Empty;
            decimal value = (decimal)values[0];
            SpecialUnitValue? specialUnit = values.Length > 1 ? values[1] as SpecialUnitValue? : null;
            if (specialUnit.HasValue) return ComplexNumber.ToText(value, specialUnit);
            string unit = values.Length > 2 ? values[2] as string : null;
            string number = value.ToString("0.##########", culture ?? CultureInfo.CurrentCulture);
            return string.IsNullOrEmpty(unit) ? number : string.Format("{0} {1}", number, unit);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
