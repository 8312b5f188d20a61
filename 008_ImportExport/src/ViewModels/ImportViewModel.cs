/*
 * Drives a dialog that opens an import package file, shows its statistics and then imports or
 * reimports it, using two background workers to keep the UI responsive. Choosing a file starts the
 * open worker, which builds the ImportManager that every later step shares. On completion, the
 * manager's Error decides whether statistics are shown and import is enabled, or whether a message
 * explains the failure. The import command then runs StartImport or StartReimport on that same
 * manager, reports the outcome through ImportError, invokes the supplied callback and sets
 * CloseView. The bound flags CanImport, CanSelectFile and the busy flags gate this order of steps.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using BaseLib;
using Shared;
using UIMessager.Services;
using UIMessager;
using ImportExport.Managers.Import;
using Message = UIMessager.Services.Message;

namespace ImportExport.ViewModels
{
    public class ImportViewModel : NotificationObject
    {
        /// <summary>
        /// The reimport flag fixes StartReimport or StartImport for the whole life of this view
        /// model. onImportExecuted is invoked after every uncancelled import, whether it succeeded
        /// or failed, and its bool result is ignored.
        /// </summary>
        public ImportViewModel(Func<bool> onImportExecuted, bool reimport)
        {
            //___BackgroundWorker
            _BackgroundWorker_ExecuteImport = new BackgroundWorker();
            _BackgroundWorker_ExecuteImport.WorkerSupportsCancellation = true;
            _BackgroundWorker_ExecuteImport.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker_DoWork);
            _BackgroundWorker_ExecuteImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            _BackgroundWorker_OpenPackage = new BackgroundWorker();
            _BackgroundWorker_OpenPackage.WorkerSupportsCancellation = true;
            _BackgroundWorker_OpenPackage.DoWork += new DoWorkEventHandler(backgroundWorker_OpenPackage_DoWork);
            _BackgroundWorker_OpenPackage.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_OpenPackage_RunWorkerCompleted);
            //___
            OnImportExecuted = onImportExecuted;

            // Choosing a file is allowed from the start; CanImport stays at its default false
            // until a package opens with no error.
            CanSelectFile = true;
            ChooseFilePathCommand = new DelegateCommand(OnChooseFilePathCommand);
            ImportCommand = new DelegateCommand(OnImportCommand);
            _IsReimport = reimport;
        }

        /// <summary>
        /// The open worker creates this manager. It stays null until the first file is opened, and
        /// then the import worker and both completion handlers reuse it.
        /// </summary>
        private ImportManager _ImportManager;
        private BackgroundWorker _BackgroundWorker_ExecuteImport;
        private BackgroundWorker _BackgroundWorker_OpenPackage;
        private bool _IsReimport;
        private Func<bool> OnImportExecuted;

        #region Commands
        public DelegateCommand ChooseFilePathCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        #endregion

        #region Properties
        private StatisticPanelViewModel _Statistic;
        public StatisticPanelViewModel Statistic
        {
            get { return _Statistic; }
            private set
            {
                _Statistic = value;
                // OnChooseFilePathCommand sets this to null, which clears the previous package's
                // figures before the new one is checked.
                RaisePropertyChanged(() => Statistic);
            }
        }

        private string _FilePath;
        public string FilePath
        {
            get
            {
                return _FilePath;
            }
            set
            {
                _FilePath = value;
                this.RaisePropertyChanged(() => FilePath);
            }
        }

        private bool _CanImport;
        public bool CanImport
        {
            get
            {
                return _CanImport;
            }
            set
            {
                _CanImport = value;
                this.RaisePropertyChanged(() => CanImport);
            }
        }

        private bool _CanSelectFile;
        public bool CanSelectFile
        {
            get
            {
                return _CanSelectFile;
            }
            set
            {
                _CanSelectFile = value;
                this.RaisePropertyChanged(() => CanSelectFile);
            }
        }

        private bool _IsPackageOpening;
        public bool IsPackageOpening
        {
            get
            {
                return _IsPackageOpening;
            }
            set
            {
                _IsPackageOpening = value;
                this.RaisePropertyChanged(() => IsPackageOpening);
            }
        }

        private bool _IsPackageImporting;
        public bool IsPackageImporting
        {
            get
            {
                return _IsPackageImporting;
            }
            set
            {
                _IsPackageImporting = value;
                this.RaisePropertyChanged(() => IsPackageImporting);
            }
        }

        private bool _closeView;
        /// <summary>
        /// Only ever set to true, after an uncancelled import, as the signal for the bound view to
        /// close.
        /// </summary>
        public bool CloseView
        {
            get
            {
                return _closeView;
            }
            set
            {
                _closeView = value;
                this.RaisePropertyChanged(() => CloseView);
            }
        }
        #endregion

        #region Command methods
        private void OnChooseFilePathCommand()
        {
            // RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException, so the
            // command is ignored while a package is still opening.
            if (_BackgroundWorker_OpenPackage.IsBusy)
                return;
            string filePath = FileDialogManager.ChooseFileForOpening(Module.IMPORT_EXTENTION, null, "Export Packet");
            // A null path means the dialog was dismissed; the current file and state then stay as
            // they were.
            if (filePath == null)
                return;
            FilePath = filePath;
            // Import stays disabled and old statistics are cleared until the open worker reports
            // on the new file.
            CanImport = false;
            IsPackageOpening = true;
            Statistic = null;
            _BackgroundWorker_OpenPackage.RunWorkerAsync();
        }

        private void OnImportCommand()
        {
            // Both commands are disabled here and never re-enabled, because an uncancelled
            // completion closes the view.
            IsPackageImporting = true;
            CanImport = false;
            CanSelectFile = false;
            _BackgroundWorker_ExecuteImport.RunWorkerAsync();
        }
        #endregion

        #region BackgroundWorker
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread against the manager built from the same FilePath; the
            // bool result is handed to the completion handler through e.Result.
            e.Result = _IsReimport ? _ImportManager.StartReimport(FilePath) : _ImportManager.StartImport(FilePath);
            if (_BackgroundWorker_ExecuteImport.CancellationPending == true)
            {
                e.Cancel = true;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                IsPackageImporting = false;
                // On a false result, ImportError picks the message. None shows nothing, and the
                // two failure kinds share one message.
                if ((bool)e.Result)
                {
                    Message.MsgInformation.Show(ImportExport.Properties.Resources.mImportOk);
                }
                else
                {
                    switch (_ImportManager.ImportError)
                    {
                        case ErrorTypeOnImportExecute.None:
                            break;
                        case ErrorTypeOnImportExecute.SomebodyLoadedPackage:
                            Message.MsgError.Show(string.Format(ImportExport.Properties.ResourcesPMS.erPacketLoaded,
                    _ImportManager.PackageNumber));
                            break;
                        case ErrorTypeOnImportExecute.FailedExecution:
                        case ErrorTypeOnImportExecute.FailedPreparation:
                            Message.MsgError.Show(ImportExport.Properties.Resources.erImportFailed);
                            break;
                        case ErrorTypeOnImportExecute.SomebodyStartsOtherOperation:
                            Message.MsgInformation.Show(ImportExport.Properties.Resources.mDataIsExchanging1);
                            break;
                    }
                }

                // This runs after success and failure alike, before the view is asked to close.
                if (OnImportExecuted != null) OnImportExecuted();
                CloseView = true;
            }
        }

        private void backgroundWorker_OpenPackage_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the manager is built here, from FilePath and the current ship's number and id;
            // its Error and statistics are read later, on the UI thread.
            _ImportManager = new ImportManager(Shared.Module.CurrentShip.Number, Shared.Module.CurrentShipId, FilePath);
            if (_BackgroundWorker_ExecuteImport.CancellationPending == true)
            {
                e.Cancel = true;
            }
        }

        private void backgroundWorker_OpenPackage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared before the cancel check, so the opening indicator is turned off in every
            // case.
            IsPackageOpening = false;
            if (!e.Cancelled)
            {
                switch (_ImportManager.Error)
                {
                    // Only a clean preparation shows statistics and enables import. Every other
                    // case leaves CanImport false, as set when the file was chosen.
                    case ErrorTypeOnPrepareImport.None:
                        Statistic = new StatisticPanelViewModel(_ImportManager.GetStatistic());
                        CanImport = true;
                        break;
                    case ErrorTypeOnPrepareImport.InvalidCompany:
                        Message.MsgError.Show(ImportExport.Properties.Resources.erInvalidCompany);
                        break;
                    case ErrorTypeOnPrepareImport.InvalidShip:
                        Message.MsgError.Show(ImportExport.Properties.Resources.erInvalidShip);
                        break;
                    case ErrorTypeOnPrepareImport.CorruptedPacket:
                        Message.MsgError.Show(ImportExport.Properties.Resources.erInvalidImportFile);
                        break;
                    case ErrorTypeOnPrepareImport.PackageNumberIsSmall:
                        // Both package-number messages format the selected package number and the
                        // manager's PackageNumber, so the user sees both values.
                        Message.MsgError.Show(string.Format(ImportExport.Properties.ResourcesPMS.erSmallPacketNumber, _ImportManager.GetSelectedPackageNumber(), _ImportManager.PackageNumber));
                        break;
                    case ErrorTypeOnPrepareImport.PackageNumberIsBig:
                        Message.MsgError.Show(string.Format(ImportExport.Properties.ResourcesPMS.erBigPacketNumber, _ImportManager.GetSelectedPackageNumber(), _ImportManager.PackageNumber));
                        break;
                    case ErrorTypeOnPrepareImport.NeedReimportPackage:
                        Message.MsgError.Show(string.Format(ImportExport.Properties.ResourcesPMS.erNeedReiportPacket, _ImportManager.PackageNumber));
                        break;
                    case ErrorTypeOnPrepareImport.NeedUpdateProgramm:
                        Message.MsgError.Show(string.Format(ImportExport.Properties.ResourcesPMS.erNeedUpdateProgramVersion, _ImportManager.GetMinVersionForImport()));
                        break;
                    case ErrorTypeOnPrepareImport.LoadingFailed:
                        Message.MsgError.Show(UIMessager.Properties.Resources.mErLoad);
                        break;
                    case ErrorTypeOnPrepareImport.InvalidModule:
                        Message.MsgError.Show(ImportExport.Properties.Resources.erInvalidModule);
                        break;
                }
            }
        }
        #endregion

        #region Window events
        /// <summary>
        /// Only a running import blocks closing; a package that is still opening does not.
        /// </summary>
        public void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_BackgroundWorker_ExecuteImport.IsBusy)
            {
                Message.MsgInformation.Show(ImportExport.Properties.Resources.mImportingData);
                e.Cancel = true;
            }
        }
        #endregion
    }
}
