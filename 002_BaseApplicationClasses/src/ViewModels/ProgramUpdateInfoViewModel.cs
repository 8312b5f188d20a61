namespace BaseApplicationClasses.ViewModels
{
    using System;
    using System.Windows;

    using BaseApplicationClasses.Helpers;

    using BaseLib;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;

    using UIMessager.Services.Message;

    /// <summary>
    /// Offers the update found in the update folder: updating installs it through the update
    /// service, loads the licence that came with it, starts the new version and ends this one;
    /// cancelling goes on to the next window, if any.
    /// </summary>
    public class ProgramUpdateInfoViewModel : NotificationObject
    {
        private readonly string _UpdatesPath;
        private readonly Func<bool> _CheckBackgroundProcesses;
        private readonly Action _ShowNextWindow;
        private bool _IsCloseView;

        public string CurrentVersion { get; private set; }
        public string NewVersion { get; private set; }
        public DelegateCommand UpdateCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }

        /// <param name="checkBackgroundProcesses">True when nothing running in the background keeps
        /// the program from closing; null when nothing has to be asked.</param>
        /// <param name="showNextWindow">Opens the window that comes after this one when the update
        /// is put off.</param>
        public ProgramUpdateInfoViewModel(string updatesPath, Func<bool> checkBackgroundProcesses, Action showNextWindow)
        {
            _UpdatesPath = updatesPath;
            _CheckBackgroundProcesses = checkBackgroundProcesses;
            _ShowNextWindow = showNextWindow;

            CurrentVersion = AppManager.CommonInfo.Version.ToString();
            var updateInfo = UpdateProgramHelper.GetUpdateInfo(updatesPath);
            NewVersion = updateInfo != null ? updateInfo.Version : null;

            UpdateCommand = new DelegateCommand(OnUpdate);
            CancelCommand = new DelegateCommand(OnCancel);
        }

        private void OnUpdate()
        {
            if (_CheckBackgroundProcesses != null && !_CheckBackgroundProcesses())
            {
                MsgInformation.Show(Properties.Resources.txtHasUpdatesText);
                return;
            }

            if (!UpdateProgramHelper.UpdateProgramm(_UpdatesPath))
            {
                MsgError.Show(Properties.Resources.erFailedProgramUpdate);
                return;
            }

            UpdateProgramHelper.SetNewLexcise(AppManager.InitializeInfo.InstallationId, _UpdatesPath);
            UpdateProgramHelper.RunUpdatedProgram(NewVersion);
            Application.Current.Shutdown();
        }

        private void OnCancel()
        {
            if (_ShowNextWindow != null)
                _ShowNextWindow();
            IsCloseView = true;
        }
    }
}
