using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Resources.Validators;

namespace Shared.DateSpan
{
    /// <summary>
    /// A calendar interval in years, months and days, bound to the IDateSpan set as DataContext.
    /// </summary>
    public partial class DateSpanPanel : UserControl
    {
        public DateSpanPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For ValidateHelper.HasErrorsInAllTargetElements: a visible panel has errors when a part
        /// is no whole number, or when a value is required and no part is given.
        /// </summary>
        public static bool HasErrorsInSpecialUnitPanel(DateSpanPanel panel, bool checkIsRequired)
        {
            if (panel.Visibility != Visibility.Visible)
                return false;
            var boxes = new[] { panel.txtYears, panel.txtMonths, panel.txtDays };
            bool hasError = boxes.Any(Validation.GetHasError);
            if (!hasError && checkIsRequired && boxes.All(box => string.IsNullOrWhiteSpace(box.Text)))
            {
                ValidateHelper.SetError(panel.txtDays, global::Resources.Properties.Resources.txtEnterData);
                hasError = true;
            }
            return hasError;
        }
    }
}
