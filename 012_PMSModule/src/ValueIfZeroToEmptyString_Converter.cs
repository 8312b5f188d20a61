/*
 * A DecimalToStringConverter that shows a decimal zero as ShowValueIfIsNull, or as an empty string
 * when that is unset or empty. Every other value goes to the base conversion.
 */
using Converters.ToStringFormat;
using System;
using System.Globalization;
using System.Windows.Data;

namespace PMSModule
{
    [ValueConversion(typeof(decimal), typeof(string))]
    public class ValueIfZeroToEmptyString_Converter : DecimalToStringConverter
    {
        public override Object Convert(Object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed decimal is tested here, so a zero of another numeric type goes to the
            // base converter unchanged.
            if (value is Decimal)
            {
                Decimal d = (Decimal)value;
                if (d == Decimal.Zero)
                    return string.IsNullOrEmpty(ShowValueIfIsNull) ? "" : ShowValueIfIsNull;
            }
            return base.Convert(value, targetType, parameter, culture);
        }
    }
}
