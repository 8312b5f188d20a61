/*
 * Loads an XML package the user picks and then runs an exchange with it, doing both steps on
 * separate BackgroundWorkers so the window stays responsive. Choosing a file, or toggling
 * IsIgnoreFiles once a file is set, clears the shown data and starts the open worker. That worker
 * builds an Exchange1CServices from FilePath and IsIgnoreFiles, and its completion either starts a
 * newer pending load or shows the parsed data and enables the exchange. The exchange command runs
 * the exchange on that same services instance, and its completion reports the outcome and sets
 * CloseView unless one of the listed errors was shown. Window_Closing refuses to close while
 * either worker is running.
 */
using BaseLib;
using BaseLib.CustomLog;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.ViewModels.Services.Exchange1C;
using System.ComponentModel;
using UIMessager.Services.Message;
using Res=PMSModule.Properties.Resources;

namespace PMSModule.ViewModels.Exchange1C
{
    public class Exchange1CViewModel : NotificationObject
    {
        /// <summary>
        /// Replaced by every package load. CanExchange1C becomes true only after a load ends with
        /// ErrorTypeOnAnalyzeXmlFile.None, and the exchange then runs on the instance from that
        /// load.
        /// </summary>
        Exchange1CServices _Exchange1CServices;

        BackgroundWorker _BackgroundWorker_ExecuteExchange1C;
        BackgroundWorker _BackgroundWorker_OpenPackage;

        string _Data1C;
        bool _IsIgnoreFiles;
        string _FilePath;
        bool _CanExchange1C;
        bool _CanSelectFile;
        bool _IsFileOpening;
        bool _IsExchange1C;
        bool _closeView;
        /// <summary>
        /// Set when a load is asked for while the open worker is still busy. The completion handler
        /// clears it and starts one more load, so the latest FilePath and IsIgnoreFiles are the
        /// ones used.
        /// </summary>
        bool _reloadPackage;

        public DelegateCommand ChooseFilePathCommand { get; private set; }
        public DelegateCommand Exchange1CCommand { get; private set; }
        public DelegateCommand OpenLogFileCommand { get; private set; }

        public string Data1C { get { return _Data1C; } set { _Data1C = value; RaisePropertyChanged(() => Data1C); } }
        /// <summary>
        /// The package is reloaded before listeners are notified, because the services object is
        /// built with this flag.
        /// </summary>
        public bool IsIgnoreFiles { get { return _IsIgnoreFiles; } set { _IsIgnoreFiles = value; OnIsNotUseFilesPropertyChanged(); RaisePropertyChanged(() => IsIgnoreFiles); } }
        public string FilePath { get { return _FilePath; } set { _FilePath = value; RaisePropertyChanged(() => FilePath); } }
        public bool CanExchange1C { get { return _CanExchange1C; } set { _CanExchange1C = value; RaisePropertyChanged(() => CanExchange1C); } }
        public bool CanSelectFile { get { return _CanSelectFile; } set { _CanSelectFile = value; RaisePropertyChanged(() => CanSelectFile); } }
        public bool IsFileOpening { get { return _IsFileOpening; } set { _IsFileOpening = value; RaisePropertyChanged(() => IsFileOpening); } }
        public bool IsExchange1C { get { return _IsExchange1C; } set { _IsExchange1C = value; RaisePropertyChanged(() => IsExchange1C); } }
        public bool CloseView { get { return _closeView; } set { _closeView = value; RaisePropertyChanged(() => CloseView); } }

        public Exchange1CViewModel()
        {
            // DoWork runs on a pool thread, while RunWorkerCompleted is raised on the thread that
            // called RunWorkerAsync, normally the UI thread, which is where results and messages
            // are shown.
            _BackgroundWorker_ExecuteExchange1C = new BackgroundWorker();
            _BackgroundWorker_ExecuteExchange1C.WorkerSupportsCancellation = true;
            _BackgroundWorker_ExecuteExchange1C.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            _BackgroundWorker_ExecuteExchange1C.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            _BackgroundWorker_OpenPackage = new BackgroundWorker();
            _BackgroundWorker_OpenPackage.WorkerSupportsCancellation = true;
            _BackgroundWorker_OpenPackage.DoWork += new DoWorkEventHandler(backgroundWorker_OpenPackage_DoWork);
            _BackgroundWorker_OpenPackage.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_OpenPackage_RunWorkerCompleted);

            // File selection starts enabled, but the exchange stays disabled until a package has
            // loaded without error.
            CanSelectFile = true;

            ChooseFilePathCommand = new DelegateCommand(OnChooseFilePathCommand);
            Exchange1CCommand = new DelegateCommand(OnExchange1CCommand);
            OpenLogFileCommand = new DelegateCommand(OnOpenLogFileCommand);
        }

        private void OnChooseFilePathCommand()
        {
            string path = FileDialogManager.ChooseFileForOpening(".xml", null, "XML file");
            // A null path ends the command and leaves the current file and data untouched.
            if (path == null) return;
            FilePath = path;
            // The exchange is disabled and the shown data cleared, so nothing from the previous
            // package is used while the new one loads.
            CanExchange1C = false;
            IsFileOpening = true;
            Data1C = null;
            // If the loader is still busy, the new file is loaded once the current load completes.
            if (_BackgroundWorker_OpenPackage.IsBusy) { _reloadPackage = true; return; }
            _BackgroundWorker_OpenPackage.RunWorkerAsync();
        }

        private void OnExchange1CCommand()
        {
            // IsExchange1C marks the running state, and the completion handler clears it when the
            // run was not cancelled.
            IsExchange1C = true;
            CanExchange1C = false;
            CanSelectFile = false;
            _BackgroundWorker_ExecuteExchange1C.RunWorkerAsync();
        }


        private void OnIsNotUseFilesPropertyChanged()
        {
            // With no file chosen yet, toggling the flag only stores it. Otherwise the package is
            // reloaded with the same steps used when choosing a file.
            if (FilePath == null) return;
            CanExchange1C = false;
            IsFileOpening = true;
            Data1C = null;
            if (_BackgroundWorker_OpenPackage.IsBusy) { _reloadPackage = true; return; }
            _BackgroundWorker_OpenPackage.RunWorkerAsync();
        }


        private void OnOpenLogFileCommand()
        {
            // Opens the directory used by the Log1C logger so the user can inspect the exchange
            // log.
            Logger<Log1C>.OpenLogDir();
        }


        //--------Background----------


        void backgroundWorker_OpenPackage_DoWork(object sender, DoWorkEventArgs e)
        {
            // File selection is blocked only while the services object is constructed, which is
            // where the package is analysed, since the completion handler reads its Error straight
            // afterwards.
            CanSelectFile = false;

            _Exchange1CServices = new Exchange1CServices(FilePath, IsIgnoreFiles);

            CanSelectFile = true;

            if (_BackgroundWorker_ExecuteExchange1C.CancellationPending)
            {
                e.Cancel = true;
            }
        }
        void backgroundWorker_OpenPackage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A pending reload takes priority. This load's result is dropped, and IsFileOpening
            // stays true until the newest load finishes.
            if (_reloadPackage)
            {
                _reloadPackage = false;
                _BackgroundWorker_OpenPackage.RunWorkerAsync();
                return;
            }
            IsFileOpening = false;
            if (!e.Cancelled)
            {
                // Only None and Parsing are handled, so any other error value leaves the exchange
                // disabled and shows no message.
                switch (_Exchange1CServices.Error)
                {
                    case ErrorTypeOnAnalyzeXmlFile.None:
                        Data1C = _Exchange1CServices.ShowData1C();
                        // ShowData1C can return null even when analysis reported no error. The
                        // user is told, but the exchange is still enabled.
                        if (Data1C == null)
                            MsgError.Show1C(Res.txt1CErrorShowData);
                        CanExchange1C = true;
                        break;
                    case ErrorTypeOnAnalyzeXmlFile.Parsing:
                        MsgError.Show1C(Res.txt1CErrorParsingFile);
                        break;
                }
            }
        }


        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Result carries the bool returned by Exchange1C, which the completion handler casts
            // back.
            e.Result = _Exchange1CServices.Exchange1C(IsIgnoreFiles);

            if (_BackgroundWorker_ExecuteExchange1C.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                IsExchange1C = false;
                if ((bool)e.Result)
                {
                    MsgInformation.Show1C(Res.txt1CFinished);
                }
                else
                {
                    // Each listed error shows its own message and returns, so the view stays open.
                    switch (_Exchange1CServices.Exchange1CError)
                    {
                        case ErrorTypeOnExchange1CExecute.FailedExecution:
                            MsgError.Show1C(Res.txt1CErrorParsingFile);
                            return;
                        case ErrorTypeOnExchange1CExecute.FailedCreateMaterialCatalogue:
                            MsgError.Show1C(Res.txt1CFailedCreateMaterialCatalogue);
                            return;
                        case ErrorTypeOnExchange1CExecute.FailedCreateSection:
                            MsgError.Show1C(Res.txt1CFailedCreateSection);
                            return;
                        case ErrorTypeOnExchange1CExecute.FailedAddSpare:
                            MsgError.Show1C(Res.txt1CFailedAddSpare);
                            return;
                        case ErrorTypeOnExchange1CExecute.FailedChangeSpare:
                            MsgError.Show1C(Res.txt1CFailedChangeSpare);
                            return;
                        case ErrorTypeOnExchange1CExecute.FailedDeleteSpare:
                            MsgError.Show1C(Res.txt1CFailedDeleteSpare);
                            return;
                        case ErrorTypeOnExchange1CExecute.FailedFile:
                            MsgError.Show1C(Res.txt1CFailedFile);
                            return;
                    }
                }
                // Reached after a successful exchange, or when the error value matches none of the
                // cases above.
                CloseView = true;
            }
        }

        /// <summary>
        /// Both checks run, so if both workers are busy, both messages appear before the close is
        /// cancelled.
        /// </summary>
        public void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_BackgroundWorker_ExecuteExchange1C.IsBusy)
            {
                MsgInformation.Show1C(Res.txt1CExecuting);
                e.Cancel = true;
            }

            if (_BackgroundWorker_OpenPackage.IsBusy)
            {
                MsgInformation.Show1C(Res.txt1COpening);
                e.Cancel = true;
            }
        }
    }
}
