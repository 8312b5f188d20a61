/*
 * Runs the export window. It loads the current ship's package on a background worker and shows its
 * statistics. On command it saves the package, either to a file the user picks or, when server
 * export is available, by FinishExport followed by an upload. Three BackgroundWorkers run in
 * sequence (load, export, upload) and share _PackageLoader and _FilePath, which the load
 * completion and OnExportCommand must set before the later steps read them. Export and upload
 * completions end by setting CloseView and calling the supplied callback, unless they start
 * another upload. Closing the window cancels a running load and is refused while export or upload
 * runs.
 */
using System;
using System.Text;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism;

using DBServices;
using UIMessager;
using UIMessager.Services;
using BaseLib;
using DBServices.EI.Export;
using Shared;
using ImportExport.Managers;
using ImportExport.Properties;
using System.ComponentModel;
using ImportExport.Managers.Export;
using System.Windows;
using ImportExport.Managers.ADE;
using static ImportExport.Services.ADESettings;
using ImportExport.Managers.Export.PackageSaver;
using Microsoft.Win32;
using System.IO;
using Converters.ToStringFormat;
using System.Windows.Controls;
using Message = UIMessager.Services.Message;
using FileManager = BaseLib.FileManager;

namespace ImportExport.ViewModels
{
    using Resources = ImportExport.Properties.Resources;
    #region ExportViewModel

    public class ExportViewModel : NotificationObject
    {
        /// <summary>
        /// DoWork can hand back only one object through e.Result, so the save outcome and the
        /// package size in bytes travel together.
        /// </summary>
        struct ExportResult
        {
            public ExportPackageSaver.ExpoertResult Result;
            public int Size;
        }

        /// <summary>
        /// The bool this callback returns is not read by this class.
        /// </summary>
        public delegate bool ExportExecuted();

        #region Private members

        /// <summary>
        /// Stays null until a load completes with a result; SetStatistic, OnExportCommand and the
        /// upload worker all read its Package.
        /// </summary>
        private PackageLoader _PackageLoader;
        private BackgroundWorker _BackgroundWorker_LoadPackage;
        private BackgroundWorker _BackgroundWorker_Export;
        private BackgroundWorker _BackgroundWorker_Upload;

        private ExportExecuted OnExportExecuted;

        private StatisticPanelViewModel _Statistic;

        /// <summary>
        /// Null when exporting to the server, otherwise the chosen save path. FinishExport receives
        /// it by ref, and ChooseDirectory rewrites it after a move.
        /// </summary>
        private string _FilePath;

        #endregion

        #region Public properties

        private DelegateCommand _ExportCommand;
        public DelegateCommand ExportCommand
        {
            get { return _ExportCommand; }
            private set { _ExportCommand = value; }
        }

        public StatisticPanelViewModel Statistic
        {
            get { return _Statistic; }
            private set
            {
                _Statistic = value;
                RaisePropertyChanged(() => Statistic);
            }
        }

        private bool _ExportFiles;
        /// <summary>
        /// SetStatistic dereferences _PackageLoader, so this setter must only run after loading;
        /// the checkbox can only become visible in the load completion.
        /// </summary>
        public bool ExportFiles
        {
            get { return _ExportFiles; }
            set
            {
                _ExportFiles = value;
                RaisePropertyChanged(() => ExportFiles);
                SetStatistic();
            }
        }

        private Visibility _ExportFiles_Visibility;
        public Visibility ExportFiles_Visibility
        {
            get { return _ExportFiles_Visibility; }
            set
            {
                _ExportFiles_Visibility = value;
                RaisePropertyChanged(() => ExportFiles_Visibility);
            }
        }

        private bool _CanExecuteExport;
        public bool CanExecuteExport
        {
            get { return _CanExecuteExport; }
            set
            {
                _CanExecuteExport = value;
                RaisePropertyChanged(() => CanExecuteExport);
            }
        }

        private bool _IsPackageLoading;
        public bool IsPackageLoading
        {
            get { return _IsPackageLoading; }
            set
            {
                _IsPackageLoading = value;
                RaisePropertyChanged(() => IsPackageLoading);
            }
        }

        private bool _IsPackageExporting;
        public bool IsPackageExporting
        {
            get { return _IsPackageExporting; }
            set
            {
                _IsPackageExporting = value;
                RaisePropertyChanged(() => IsPackageExporting);
            }
        }

        private bool _HasDataForExport;
        public bool HasDataForExport
        {
            get { return _HasDataForExport; }
            set
            {
                _HasDataForExport = value;
                RaisePropertyChanged(() => HasDataForExport);
            }
        }

        private bool _closeView;
        public bool CloseView
        {
            get { return _closeView; }
            set
            {
                _closeView = value;
                RaisePropertyChanged(() => CloseView);
            }
        }

        #endregion

        #region Constructors

        public ExportViewModel(ExportExecuted onExportExecuted)
        {
            // Only the load can be cancelled, from Window_Closing; export and upload always run to
            // the end.
            _BackgroundWorker_LoadPackage = new BackgroundWorker();
            _BackgroundWorker_LoadPackage.WorkerSupportsCancellation = true;
            _BackgroundWorker_LoadPackage.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            _BackgroundWorker_LoadPackage.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            _BackgroundWorker_Export = new BackgroundWorker();
            _BackgroundWorker_Export.WorkerSupportsCancellation = false;
            _BackgroundWorker_Export.DoWork += new DoWorkEventHandler(backgroundWorker_Export_DoWork);
            _BackgroundWorker_Export.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_Export_RunWorkerCompleted);

            _BackgroundWorker_Upload = new BackgroundWorker();
            _BackgroundWorker_Upload.WorkerSupportsCancellation = false;
            _BackgroundWorker_Upload.DoWork += new DoWorkEventHandler(backgroundWorker_Upload_DoWork);
            _BackgroundWorker_Upload.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_Upload_RunWorkerCompleted);

            OnExportExecuted = onExportExecuted;

            _IsPackageExporting = false;
            _ExportFiles_Visibility = Visibility.Hidden;
            // Set through the backing field so SetStatistic does not run before any package
            // exists.
            _ExportFiles = !AdminSettings.NoFileExport;
            // Export stays off until the package has loaded.
            _CanExecuteExport = false;
            ExportCommand = new DelegateCommand(OnExportCommand);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Export stays disabled until this load finishes. BackgroundWorker throws if
        /// RunWorkerAsync is called while it is still busy, so this must not be called twice
        /// concurrently.
        /// </summary>
        public void LoadData()
        {
            IsPackageLoading = true;
            _BackgroundWorker_LoadPackage.RunWorkerAsync();
        }

        #endregion

        #region Private methods

        private void SetStatistic()
        {
            bool hasDataForExport;
            // Passing ExportFiles lets the text and the out flag reflect whether files are
            // included; HasDataForExport takes that flag.
            Statistic = new StatisticPanelViewModel(PackageStatistic.GetTextForExport(_PackageLoader.Package, out hasDataForExport, ExportFiles));
            this.HasDataForExport = hasDataForExport;
        }

        private void OnExportCommand()
        {
            // Server mode pings first; if the ping fails, any answer but Yes to the warning
            // aborts, and Yes proceeds anyway.
            if (AccessManager.IsExportToServer_available)
            {
                if (!ADEService.Ping(null, null, null) && UIMessager.Services.Message.MsgWarning.Show(Resources.mExportAndFailedToConectToserver) != System.Windows.MessageBoxResult.Yes)
                    return;

                _FilePath = null;
            }
            else
            {
                // Local mode proposes a name built from the package number; a null path means the
                // dialog was cancelled, and nothing is exported.
                string defaultFilename = ExportPackageSaver.GetDefaultFileNameForCurrentShip(_PackageLoader.Package.PackageNumber);
                string filePath = FileDialogManager.ChooseFileForSaving(ImportExport.Module.EXPORT_EXTENTION, defaultFilename, "Export Packet");
                if (filePath == null) return;

                _FilePath = filePath;
            }


            // Disabling the command before starting the worker blocks a second start, which would
            // throw on a busy worker.
            IsPackageExporting = true;
            CanExecuteExport = false;

            _BackgroundWorker_Export.RunWorkerAsync();
        }

        /// <summary>
        /// Handler for the window's Closing event, wired by the view.
        /// </summary>
        public void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_BackgroundWorker_LoadPackage.IsBusy)
            {
                _BackgroundWorker_LoadPackage.CancelAsync();
            }

            if (_BackgroundWorker_Export.IsBusy)
            {
                // Export and upload cannot be cancelled, so the window stays open until they
                // complete.
                e.Cancel = true;
            }

            if (_BackgroundWorker_Upload.IsBusy)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region Backgroundworkers

        /// <summary>
        /// PackageLoader gets the worker and event args so it can observe cancellation while
        /// building. Exceptions are logged and swallowed, which leaves e.Result null; the
        /// completion treats null as a load failure.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                PackageLoader package =
                    new PackageLoader(Shared.Module.CurrentShipId, worker, e, false);

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                e.Result = package;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in prepare data for export!");
            }

            // Checked again after the try so a cancel requested during a failed load still marks
            // the run as cancelled.
            if (_BackgroundWorker_LoadPackage.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result throws on a cancelled run, so it is read only here. A cancelled load comes
            // from Window_Closing and leaves the flags as they are.
            if (!e.Cancelled)
            {
                _PackageLoader = (PackageLoader)e.Result;

                if (_PackageLoader != null)
                {
                    SetStatistic();
                    CanExecuteExport = true;
                    // The include-files option is offered only when the loaded package contains
                    // files.
                    ExportFiles_Visibility = PackageStatistic.HasFilesInSerializedPackage(_PackageLoader.Package) ? Visibility.Visible : Visibility.Hidden;                    
                }
                else
                {
                    // A null loader means loading threw; the view closes and shows the load error.
                    CloseView = true;
                    UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErLoad);
                }

                IsPackageLoading = false;

            }
        }

        private void backgroundWorker_Export_DoWork(object sender, DoWorkEventArgs e)
        {
            int fileSizeInBytes;

            ExportPackageSaver packageSaver = new ExportPackageSaver(Shared.Module.CurrentShipId);
            // FinishExport may change _FilePath; in server mode it starts as null.
            ExportPackageSaver.ExpoertResult result = packageSaver.FinishExport(ref _FilePath, ExportFiles, out fileSizeInBytes);

            e.Result = new ExportResult() { Result = result, Size = fileSizeInBytes };
        }

        private void backgroundWorker_Export_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ExportResult result = (ExportResult)e.Result;
            // A successful export either starts an upload and returns, or falls through to report
            // the saved file's location. Blocked and failed exports show a message, and every path
            // that does not upload closes the view.
            switch (result.Result)
            {
                case ExportPackageSaver.ExpoertResult.Successfull:
                    if (AccessManager.IsExportToServer_available)
                    {
                        // A limit of 0 or less means no limit. Example: a limit of 10485760 bytes
                        // and a 12000000-byte package ask for confirmation; Yes uploads anyway,
                        // any other answer keeps the file locally in a chosen folder.
                        if (AdminSettings.MaxSizeForExportPackage_InBytes > 0 && result.Size > AdminSettings.MaxSizeForExportPackage_InBytes)
                        {
                            string actualSize =  (string) new FileSizeConverter().Convert(result.Size, null, null, null);
                            if (Message.MsgConfirm.Show(String.Format(Resources.txtBigSizeOfExportedPackage, actualSize))==MessageBoxResult.Yes)
                            {
                                // Returning skips CloseView and the callback; the upload
                                // completion runs them instead.
                                _BackgroundWorker_Upload.RunWorkerAsync();
                                return;
                            }

                            ChooseDirectory();
                        }
                        else
                        {
                            _BackgroundWorker_Upload.RunWorkerAsync();
                            return;
                        }
                    }

                    Message.MsgInformation.Show(string.Format(Resources.mExportOk, _FilePath));
                    FileManager.OpenFolder(_FilePath);
                    break;
                case ExportPackageSaver.ExpoertResult.IsBlocked:
                    Message.MsgInformation.Show(Resources.mDataIsExchanging1);
                    break;
                case ExportPackageSaver.ExpoertResult.OtherError:
                    Message.MsgError.Show(Resources.erExportFailed);
                    break;
                default:
                    break;
            }

            CloseView = true;
            if (OnExportExecuted != null)
                OnExportExecuted();
        }

        /// <summary>
        /// Moves the exported file into a folder the user picks, keeping its file name. The loop
        /// repeats until a folder is returned, so the user cannot skip the choice. Only if
        /// ReplaceFile succeeds is _FilePath pointed at the new location, e.g. a folder of D:\Out
        /// and a file package.x become D:\Out\package.x.
        /// </summary>
        private void ChooseDirectory()
        {
            string outputFolder = null;

            while (outputFolder == null)
            {
                outputFolder = FileDialogManager.ChooseDirectory(null, true, Resources.txtSelectFolderForNotUploadedPackets);
            }
            if (FileManager.ReplaceFile(_FilePath, outputFolder))
            {
                Logger.WriteLog(String.Format("The user does not want to upload file ({0}) to the server. The file is moved to a folder {1}", _FilePath, outputFolder), false);
                _FilePath = Path.Combine(outputFolder, Path.GetFileName(_FilePath));
            }
        }


        private void backgroundWorker_Upload_DoWork(object sender, DoWorkEventArgs e)
        {
            // The server name uses the same default naming as the local save dialog, built from
            // the package number.
            string serverFileName = ExportPackageSaver.GetDefaultFileNameForCurrentShip(_PackageLoader.Package.PackageNumber);

            // The bool returned by UploadPackage becomes e.Result and decides success in the
            // completion.
            e.Result = ADEService.UploadPackage(
                _PackageLoader.Package.ShipNumber,
                _PackageLoader.Package.ShipName,
                _PackageLoader.Package.PackageNumber,
                serverFileName,
                _PackageLoader.Package.CreateDate,
                _FilePath);
        }

        private void backgroundWorker_Upload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success the local copy is deleted. On failure the user can retry, or else the
            // file is moved to a chosen folder and its location is shown.
            if ((bool)e.Result)
            {
                FileManager.DeleteFile(_FilePath);
                Logger.WriteLog(String.Format("Uploading is successfull ({0})!", _FilePath), false);
                Message.MsgInformation.Show(Resources.mExportAndUploadOk);
            }
            else
            {
                Message.MsgError.Show(Resources.erUploadingFailed);

                if (Message.MsgConfirm.Show(Resources.mTryUploadAgain) == MessageBoxResult.Yes)
                {
                    // IsBusy is already false when RunWorkerCompleted runs, so the same worker can
                    // be restarted here; returning keeps the view open for the retry.
                    _BackgroundWorker_Upload.RunWorkerAsync();
                    return;
                }

                ChooseDirectory();

                Message.MsgInformation.Show(string.Format(Resources.mExportOk, _FilePath));
                FileManager.OpenFolder(_FilePath);
            }

            CloseView = true;
            if (OnExportExecuted != null)
                OnExportExecuted();
        }

        #endregion
    }

    #endregion
}
