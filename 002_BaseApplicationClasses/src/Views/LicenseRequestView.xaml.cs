/*
 * Code-behind for the license request window; it exposes HasErrors so its view model can validate
 * input.
 */
using BaseApplicationClasses.ViewModels;
using Resources.Validators;
using System.Windows;

namespace BaseApplicationClasses.Views
{
    /// <summary>
    /// Логика взаимодействия для LicenseRequestView.xaml
    /// </summary>
    public partial class LicenseRequestView : Window
    {
        public LicenseRequestView()
        {
            InitializeComponent();
        }

        public bool HasErrors(bool isVessel)
        {
            // The common panel is always checked, the vessel panel only when isVessel is true; |=
            // keeps any earlier error.
            bool hasErrors = ValidateHelper.HasErrors(EditPanelCommon, true);
            if (isVessel)
                hasErrors |= ValidateHelper.HasErrors(EditPanelForVessel, true);

            return hasErrors;
        }
    }
}
