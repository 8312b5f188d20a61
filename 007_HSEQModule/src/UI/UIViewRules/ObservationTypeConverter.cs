/*
 * Turns an ObservationType into its localized text from the module's resources, for one-way
 * bindings. Null, and any value other than Nonconformity or Observation, shows as empty text.
 * ConvertBack always throws NotSupportedException, so a binding using this converter must not
 * write back.
 */
using System;
using System.Windows.Data;
using DBServices.HSEQ;

namespace HSEQModule.UI.UIViewRules
{
    /// <summary>
    /// Shows an observation type as its text; one way only.
    /// </summary>
    [ValueConversion(typeof(ObservationType), typeof(string))]
    public class ObservationTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "";
            switch ((ObservationType)value)
            {
                case ObservationType.Nonconformity: return Properties.Resources.txtNonconformity;
                case ObservationType.Observation: return Properties.Resources.txtObservation;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
