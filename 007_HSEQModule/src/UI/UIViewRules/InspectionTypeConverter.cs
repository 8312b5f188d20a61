/*
 * Turns an InspectionType into its localized text from the module's resources, for one-way
 * bindings. Null, and any value other than External or Internal, shows as empty text. ConvertBack
 * always throws NotSupportedException, so a binding using this converter must not write back.
 */
using System;
using System.Windows.Data;
using DBServices.HSEQ;

namespace HSEQModule.UI.UIViewRules
{
    /// <summary>
    /// Shows an inspection type as its text; one way only.
    /// </summary>
    [ValueConversion(typeof(InspectionType), typeof(string))]
    public class InspectionTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "";
            switch ((InspectionType)value)
            {
                case InspectionType.External: return Properties.Resources.txtInspectionTypeExternal;
                case InspectionType.Internal: return Properties.Resources.txtInspectionTypeInternal;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
