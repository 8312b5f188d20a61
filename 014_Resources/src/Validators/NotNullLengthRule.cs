using System.Globalization;
using System.Windows.Controls;

namespace Resources.Validators
{
    /// <summary>
    /// A text must be given: null, empty or only spaces is an error asking to enter data.
    /// </summary>
    public class NotNullLengthRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return string.IsNullOrWhiteSpace(value as string)
                ? new ValidationResult(false, Properties.Resources.txtEnterData)
                : ValidationResult.ValidResult;
        }
    }
}
