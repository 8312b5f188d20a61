/*
 * WPF one-way converter that turns an ADE period value into its localized display text from the
 * module resources.
 */
using System;
using System.Windows.Data;

namespace ImportExport.UI.UIViewRules
{
    [ValueConversion(typeof(int), typeof(string))]
    public class ADEPeriodVariantConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives an empty text instead of an exception.
            if (value == null)
                return "";

            // The value is unboxed straight to the enum, so the bound source must be of that enum
            // type or its underlying type. A value that matches none of the cases falls through to
            // the empty text.
            switch ((ADEPeriodVariantValue)value)
            {
                case ADEPeriodVariantValue.var_10: return Properties.Resources.txtVariants_1per10Min;
                case ADEPeriodVariantValue.var_30: return Properties.Resources.txtVariants_2perH;
                case ADEPeriodVariantValue.var_60: return Properties.Resources.txtVariants_1perH;
                case ADEPeriodVariantValue.var_720: return Properties.Resources.txtVariants_2perD;
                case ADEPeriodVariantValue.var_1440: return Properties.Resources.txtVariants_1perD;
                case ADEPeriodVariantValue.var_10080: return Properties.Resources.txtVariants_1perW;
                case ADEPeriodVariantValue.var_21600: return Properties.Resources.txtVariants_2perM;
                case ADEPeriodVariantValue.var_43200: return Properties.Resources.txtVariants_1perM;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the display direction is supported, so bindings using this converter must not
            // write back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
