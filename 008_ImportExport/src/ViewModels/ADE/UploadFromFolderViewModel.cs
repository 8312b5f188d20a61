using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ImportExport.Managers;
using ImportExport.Managers.ADE;
using ImportExport.Properties;
using ImportExport.UI;
using Microsoft.Practices.Prism.Commands;
using UIMessager.Services.Message;
using ViewModelBaseSolutions;

namespace ImportExport.ViewModels.ADE
{
    using Resources = ImportExport.Properties.Resources;
    /// <summary>
    /// Uploads to the exchange server the packages of a folder the user chooses: the folder's
    /// packages that the server still waits for are looked up in the background and then offered
    /// in the uploading window. The files stay in that folder after the upload.
    /// </summary>
    public class UploadFromFolderViewModel : WindowViewModel
    {
        private readonly BackgroundWorker _BackgroundWorker_Check;

        public UploadFromFolderViewModel()
        {
            SelectFolderCommand = new DelegateCommand(OnSelectFolder);
            UploadCommand = new DelegateCommand(OnUpload, () => !IsLoading && Directory.Exists(FolderPath ?? ""));

            _BackgroundWorker_Check = new BackgroundWorker();
            _BackgroundWorker_Check.WorkerSupportsCancellation = true;
            _BackgroundWorker_Check.DoWork += BackgroundWorker_Check_DoWork;
            _BackgroundWorker_Check.RunWorkerCompleted += BackgroundWorker_Check_RunWorkerCompleted;
        }

        public DelegateCommand SelectFolderCommand { get; private set; }
        public DelegateCommand UploadCommand { get; private set; }

        private string _FolderPath;
        public string FolderPath
        {
            get { return _FolderPath; }
            set
            {
                _FolderPath = value;
                RaisePropertyChanged(() => FolderPath);
                UploadCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _IsLoading;
        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                _IsLoading = value;
                RaisePropertyChanged(() => IsLoading);
                UploadCommand.RaiseCanExecuteChanged();
            }
        }

        private void OnSelectFolder()
        {
            var folder = BaseLib.FileDialogManager.ChooseDirectory(FolderPath, false, Resources.txtSelectFolderForUpload);
            if (folder != null)
                FolderPath = folder;
        }

        private void OnUpload()
        {
            if (_BackgroundWorker_Check.IsBusy)
                return;
            IsLoading = true;
            _BackgroundWorker_Check.RunWorkerAsync(FolderPath);
        }

        /// <summary>
        /// The result is null when the server does not answer, an empty list when the lookup
        /// failed, or the packages to offer.
        /// </summary>
        private void BackgroundWorker_Check_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!ADEService.Ping())
            {
                GlobalIEManager.ConnectionStateChanged(true);
                e.Result = null;
                return;
            }
            GlobalIEManager.ConnectionStateChanged(false);

            bool hasError;
            var packages = ADEUploadManager.GetNotUploaded((string)e.Argument, _BackgroundWorker_Check, e, out hasError);
            if (e.Cancel)
                return;
            e.Result = hasError ? new List<UI_UploadingPackage>() : (packages ?? new List<UI_UploadingPackage>());
            _HasError = hasError;
        }

        private bool _HasError;

        private void BackgroundWorker_Check_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsLoading = false;
            if (e.Cancelled)
                return;

            var packages = (List<UI_UploadingPackage>)e.Result;
            if (packages == null)
            {
                MsgError.Show(Resources.erFailedToConectToserverForCheckData);
                return;
            }
            if (_HasError)
            {
                MsgError.Show(Resources.erCheckUploadFromFolder);
                return;
            }
            CloseView();
            ViewCreator.UploadingPackagesView_Show(packages, true);
        }

        /// <summary>
        /// Closing the window stops a lookup still running; its result is then not shown.
        /// </summary>
        protected override bool WindowViewModel_OnClosingWindow()
        {
            if (_BackgroundWorker_Check.IsBusy)
                _BackgroundWorker_Check.CancelAsync();
            return true;
        }
    }
}
