/*
 * Wraps the license and derives the display flags for the license dialog from the request reason.
 */
namespace BaseApplicationClasses.ViewModels
{
    using BaseLib.Project_features.Lexcises;

    public class LicenseViewModel
    {
        public LexciseViewModel Lexcise { get; private set; }
        public bool IsShipModule { get; private set; }
        public bool IsOverdue { get; private set; }
        public bool HasLicenseForShowing { get; private set; }
        public bool NeedLicense { get; private set; }

        public LicenseViewModel(RequestReasons reason, Lexcise info)
        {
            Lexcise = new LexciseViewModel(info);
            IsShipModule = BaseLib.AppManager.CommonInfo.Module_IsTypeShip;
            IsOverdue = reason == RequestReasons.Overdue;
            // A license is shown for every reason except FirstTime, IncorrectHardWareValues and
            // IncorrectSignature. For example, Overdue sets both HasLicenseForShowing and
            // IsOverdue.
            HasLicenseForShowing = reason != RequestReasons.FirstTime && 
                                   reason != RequestReasons.IncorrectHardWareValues && 
                                   reason != RequestReasons.IncorrectSignature;
            // Only NoReason means no license is needed.
            NeedLicense = reason != RequestReasons.NoReason;
        }
    }

}
