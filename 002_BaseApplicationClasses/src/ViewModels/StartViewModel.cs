namespace BaseApplicationClasses.ViewModels
{
    using BaseApplicationClasses.Helpers;
    using BaseApplicationClasses.Helpers.Lexcises;
    using BaseApplicationClasses.ViewModels.ViewModelsFactories;

    using BaseLib;
    using BaseLib.Project_features.Lexcises;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;

    using UIMessager.Services.Message;

    /// <summary>
    /// The licence screen: the licence in force or the reason a new one is needed, the request for
    /// a licence and the loading of one. A loaded licence that passes the check opens the main
    /// window.
    /// </summary>
    public class StartViewModel : NotificationObject
    {
        public delegate void ShowMainWindow();
        public delegate void CloseMainWindowBeforeLoad();

        /// <summary>
        /// Raised when a new licence has been loaded, before the main window is opened again.
        /// </summary>
        internal event CloseMainWindowBeforeLoad OnCloseMainWindowBeforeLoad;

        private readonly ShowMainWindow _OnShowMainWindow;
        private RequestReasons _Reason;
        private LicenseViewModel _License;

        public LicenseViewModel License
        {
            get { return _License; }
            private set
            {
                _License = value;
                RaisePropertyChanged(() => License);
            }
        }

        public ProgramInfoViewModel ProgramInfo { get; private set; }
        public ContactInfoViewModel ContactInfo { get; private set; }
        public DelegateCommand RequestLicenseCommand { get; private set; }
        public DelegateCommand LoadLicenseCommand { get; private set; }

        public StartViewModel(RequestReasons reason, Lexcise info, ShowMainWindow onShowMainWindow)
        {
            _Reason = reason;
            _OnShowMainWindow = onShowMainWindow;
            License = new LicenseViewModel(reason, info);
            ProgramInfo = new ProgramInfoViewModel();
            ContactInfo = new ContactInfoViewModel();
            RequestLicenseCommand = new DelegateCommand(OnRequestLicense);
            LoadLicenseCommand = new DelegateCommand(OnLoadLicense);
        }

        /// <summary>
        /// Opened from the main window: the licence in force, which needs no new one.
        /// </summary>
        public StartViewModel(ShowMainWindow onShowMainWindow)
            : this(RequestReasons.NoReason, LexciseManager.GetLexcise(), onShowMainWindow)
        {
        }

        private void OnRequestLicense()
        {
            ViewCreator.LicenseRequestView_Show(new LicenseRequestVMFactory().Get(_Reason, ProgramInfo));
        }

        private void OnLoadLicense()
        {
            var path = FileDialogManager.ChooseFileForOpening(LexciseLoadManager.LEXCISE_ARCHIVE_FILE_EXTENSION);
            if (string.IsNullOrEmpty(path))
                return;
            if (!LexciseLoadManager.LoadLexcise(path))
            {
                MsgError.Show(string.Format(Properties.ResourcesMsg.mErFailedLoad, path));
                return;
            }

            Lexcise lexcise;
            var reason = BaseHelper.CheckAndSetData(out lexcise);
            if (reason == null)
            {
                if (OnCloseMainWindowBeforeLoad != null)
                    OnCloseMainWindowBeforeLoad();
                _OnShowMainWindow();
                return;
            }

            _Reason = reason.Value;
            License = new LicenseViewModel(_Reason, lexcise);
            MsgError.Show(_Reason == RequestReasons.Overdue ? Properties.Resources.txtLicHasExpired : Properties.ResourcesMsg.mErBadLicense);
        }
    }
}
