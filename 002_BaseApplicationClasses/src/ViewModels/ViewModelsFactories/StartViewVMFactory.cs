using BaseLib.Project_features.Lexcises;

namespace BaseApplicationClasses.ViewModels.ViewModelsFactories
{
    /// <summary>
    /// Holds no state, so one instance can serve every caller. Each Get call builds a new
    /// StartViewModel rather than reusing one.
    /// </summary>
    class StartViewVMFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StartViewVMFactory()
        {

        }
        /// <summary>
        /// Get the vm of the Lexcise required for advanced downloads and upgrades
        /// </summary>
        /// <param name="reason">Requested operation</param>
        /// <param name="info">Lexcise to upgrade/downlload</param>
        /// <param name="onShowMainWindow">Method to call for showing main window of the app if something passes</param>
        public StartViewModel Get(RequestReasons reason, Lexcise info,
            StartViewModel.ShowMainWindow onShowMainWindow)
        {
            return new StartViewModel(reason, info, onShowMainWindow);
        }
        /// <summary>
        /// Get the job for a basic download or upgrade
        /// </summary>
        /// <param name="onShowMainWindow">Method to call for showing main window of the app if something passes</param>
        public StartViewModel Get(StartViewModel.ShowMainWindow onShowMainWindow)
        {
            // With no reason or Lexcise given, this overload uses the constructor meant for the
            // basic download or upgrade.
            return new StartViewModel(onShowMainWindow);
        }
    }
}
