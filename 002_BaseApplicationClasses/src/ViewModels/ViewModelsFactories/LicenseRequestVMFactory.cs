using BaseLib.Project_features.Lexcises;
using System.Security;

namespace BaseApplicationClasses.ViewModels.ViewModelsFactories
{
    /// <summary>
    /// Holds no state. Every Get call builds a new LicenseRequestViewModel, so callers never share
    /// one instance.
    /// </summary>
    class LicenseRequestVMFactory
    {
        public LicenseRequestVMFactory()
        {

        }
        /// <summary>
        /// Get the ViewModel for requesting program
        /// </summary>
        /// <param name="reason">Requested operation</param>
        /// <param name="progInfoVM">ViewModel of the program, which license is requested</param>
        public LicenseRequestViewModel Get(RequestReasons reason, ProgramInfoViewModel progInfoVM)
        {
            return new LicenseRequestViewModel(reason, progInfoVM);
        }
    }
}
