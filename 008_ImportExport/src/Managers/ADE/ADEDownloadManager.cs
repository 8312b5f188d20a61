/*
 * Checks a server service for packages waiting to be downloaded, downloads them into the import
 * folder, and then hands control to the import manager according to the configured import mode.
 * Two BackgroundWorkers share the view model. The check worker fills DataForDownload. Its
 * completion either starts the download worker (Auto mode with import from server available) or
 * runs auto import directly when nothing is waiting. The download worker's completion clears the
 * download state, puts back packages held back by size limits in Auto mode, and triggers the next
 * import step. CancelAllAsync requests cancellation of both workers and reports through
 * OnCancelAllFineshed from whichever completion handler runs.
 */
using System;
using System.Collections.Generic;
using ImportExport.Services;
using ImportExport.UI;
using BaseLib;
using UIMessager.Services;
using ImportExport.Properties;
using System.ComponentModel;
using System.Linq;
using Shared;
using static ImportExport.Services.ADESettings;
using ImportExport.ViewModels.ADE;
using Message = UIMessager.Services.Message;
using ModuleSettings = ImportExport.Services.ModuleSettings;

namespace ImportExport.Managers.ADE
{
    using Resources = ImportExport.Properties.Resources;
    public class ADEDownloadManager:ADEConnectionManager
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Built in the constructor with CheckPacketsForDownload as its check action;
        /// ADESettingsChanged, OnUserChanged and StopAndDestroyTimer forward to it.
        /// </summary>
        private CheckDownloadingPackageTimer _CheckDownloadingPacketTimer;
        /// <summary>
        /// Set by each check that actually starts, and invoked when that check completes, whether
        /// cancelled or not.
        /// </summary>
        private Action _OnEndAction;
        private BackgroundWorker _BackgroundWorker_CheckPacketsForDownload;
        private BackgroundWorker _BackgroundWorker_Downloading;
        #endregion

        #region MAIN FIELDS
        /// <summary>
        /// Shared by both workers and the UI; its constructor receives OnDownloadPackages and
        /// CancelWorking, so its commands start and cancel the download.
        /// </summary>
        internal Downloading_ADEInfoViewModel Downloading_ADEInfoVM;
        #endregion

        /// <summary>
        /// Packages that failed the size limits in Auto mode; after the download completes they are
        /// moved back into DataForDownload and this field is cleared.
        /// </summary>
        private List<UI_DownloadingPackage> _DataForDownload_NotPassed;

        public ADEDownloadManager()
        {
            Downloading_ADEInfoVM = new Downloading_ADEInfoViewModel(OnDownloadPackages, CancelWorking);

            _BackgroundWorker_CheckPacketsForDownload = new BackgroundWorker();
            _BackgroundWorker_CheckPacketsForDownload.WorkerSupportsCancellation = true;
            _BackgroundWorker_CheckPacketsForDownload.DoWork += BackgroundWorker_CheckPacketsForDownload_DoWork;
            _BackgroundWorker_CheckPacketsForDownload.RunWorkerCompleted += BackgroundWorker_CheckPacketsForDownload_RunWorkerCompleted;

            _BackgroundWorker_Downloading = new BackgroundWorker();
            _BackgroundWorker_Downloading.WorkerSupportsCancellation = true;
            _BackgroundWorker_Downloading.DoWork += _BackgroundWorker_Downloading_DoWork;
            _BackgroundWorker_Downloading.RunWorkerCompleted += _BackgroundWorker_Downloading_RunWorkerCompleted;

            _CheckDownloadingPacketTimer = new CheckDownloadingPackageTimer(CheckPacketsForDownload);
        }

        #region download package from server
        /// <summary>
        /// Получить информацию о пакетах, которые необходимо скачать
        /// </summary>
        private void BackgroundWorker_CheckPacketsForDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset before the ping so that a failure flag or list from the previous run does not
            // carry into this check.
            Downloading_ADEInfoVM.IsFailedToDownload = false;
            Downloading_ADEInfoVM.DataForDownload = null;
            // If the ping fails, the result is null, which the completion handler also treats as a
            // connection failure.
            if (ADEService.Ping())
            {
                // ConnectionStateChanged gets false after a successful ping and true after a
                // failed one.
                ConnectionStateChanged(false);

                // Cancellation is checked once, after the ping; once GetListForDownload starts, it
                // runs to the end.
                if (_BackgroundWorker_CheckPacketsForDownload.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                e.Result = ADEService.GetListForDownload();
            }
            else
            {
                ConnectionStateChanged(true);

                e.Result = null;
            }
        }

        private void BackgroundWorker_CheckPacketsForDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool importExportManagerIsFinised = false;
            if (!e.Cancelled)
            {
                if (e.Error == null && e.Result != null)
                {
                    // The cast matches the list type that GetListForDownload put in e.Result.
                    Downloading_ADEInfoVM.DataForDownload = (List<UI_DownloadingPackage>)e.Result;
                    if (Downloading_ADEInfoVM.DataForDownload != null && Downloading_ADEInfoVM.DataForDownload.Count > 0)
                    {
                        // Downloads start by themselves only in Auto mode with server import
                        // access; otherwise the list stays in the view model for the user.
                        if(ADESettings.AdminSettings.ImportMode == DataChangeMode.Auto
                            && AccessManager.IsImportFromServer_available)
                        {
                            DownloadPackagesForAutoMode();
                        }
                    }
                    else
                    {
                        // With nothing to download, Auto mode goes straight to auto import; the
                        // flag is then passed to CallOnCancelAllFineshed.
                        if (ADESettings.AdminSettings.ImportMode == DataChangeMode.Auto)
                        {
                            importExportManagerIsFinised = true;
                            GlobalIEManager.ImportManager.ImportAtAutoMode();
                        }
                    }
                }
                else ConnectionStateChanged(true);
            }
            // The end action and the cancel callback run even when the check was cancelled; the
            // callback waits for a download still running.
            if (_OnEndAction != null) _OnEndAction();
            if (OnCancelAllFineshed != null && !_BackgroundWorker_Downloading.IsBusy)
                CallOnCancelAllFineshed(importExportManagerIsFinised);
        }

        private void _BackgroundWorker_Downloading_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the list that OnDownloadPackages passed to RunWorkerAsync.
            List<UI_DownloadingPackage> packagesforProccessing = (List<UI_DownloadingPackage>)e.Argument;
            // Number is the total and ProcessedNumber counts only successful downloads; for
            // example, 5 packages with one failure end at 4 of 5.
            Downloading_ADEInfoVM.ProcessedNumber = 0;
            Downloading_ADEInfoVM.Number = packagesforProccessing.Count();

            if (ADEService.Ping())
            {
                ConnectionStateChanged(false);

                var destinationDirectory = ModuleSettings.UserSettings.CommonAppSettings.ImportFolderName;
                var res = true;
                // A failed package does not stop the loop; the remaining packages are still tried,
                // and the overall result becomes false.
                foreach (var pack in packagesforProccessing)
                {
                    // Checked before each package, so a package already being downloaded finishes
                    // before the cancellation takes effect.
                    if (_BackgroundWorker_Downloading.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    var is_add = ADEService.DownloadPackage(pack.IMO, pack.PackageNumber, destinationDirectory);
                    if (is_add)
                    {
                        Downloading_ADEInfoVM.ProcessedNumber++;
                    }
                    else
                    {
                        Downloading_ADEInfoVM.IsFailedToDownload = true;
                        res = false;
                    }
                }
                // True only if every package was downloaded.
                e.Result = res;
            }
            else
            {
                ConnectionStateChanged(true);

                e.Result = false;
            }
        }

        private void _BackgroundWorker_Downloading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool importExportManagerIsFinised = false;
            if (!e.Cancelled)
            {
                if (e.Error == null && (bool)e.Result)
                {
                }
                // This runs whenever the download was not cancelled, whether it succeeded or
                // failed.
                Downloading_ADEInfoVM.IsDownloading = false;
                Downloading_ADEInfoVM.DataForDownload = null;

                if (ADESettings.AdminSettings.ImportMode == DataChangeMode.Auto)
                {
                    // Packages held back by the size limits become the new DataForDownload, so
                    // they remain listed after the auto download.
                    if (_DataForDownload_NotPassed != null && _DataForDownload_NotPassed.Count > 0)
                    {
                        Downloading_ADEInfoVM.DataForDownload = _DataForDownload_NotPassed;
                        _DataForDownload_NotPassed = null;
                    }

                    importExportManagerIsFinised = true;
                    GlobalIEManager.ImportManager.ImportAtAutoMode();
                }
            }
            // This also runs after a cancelled download. A pending cancel-all callback takes
            // precedence; otherwise Notification and Manual modes start their own import checks.
            if (OnCancelAllFineshed != null)
                CallOnCancelAllFineshed(importExportManagerIsFinised);
            else
            {
                if (ADESettings.AdminSettings.ImportMode == DataChangeMode.Notification)
                    GlobalIEManager.ImportManager.OnCheckPackageForImportWithTimer();
                else if (ADESettings.AdminSettings.ImportMode == DataChangeMode.Manual)
                    GlobalIEManager.ImportManager.CheckDataForImportAtManualMode();
            }
        }

        /// <summary>
        /// Only the download worker is cancelled; a running check is left to finish.
        /// </summary>
        public void CancelWorking()
        {
            if (_BackgroundWorker_Downloading.IsBusy)
                _BackgroundWorker_Downloading.CancelAsync();
        }

        /// <summary>
        /// Must not be called while a download is running, because BackgroundWorker.RunWorkerAsync
        /// throws InvalidOperationException on a busy worker.
        /// </summary>
        private void OnDownloadPackages(List<UI_DownloadingPackage> packagesforProccessing)
        {
            Downloading_ADEInfoVM.IsDownloading = true;
            _BackgroundWorker_Downloading.RunWorkerAsync(packagesforProccessing);
        }

        /// <summary>
        /// Splits DataForDownload by the admin size limits and downloads only the passing packages.
        /// If none pass, no download starts and DataForDownload keeps the full list.
        /// </summary>
        private void DownloadPackagesForAutoMode()
        {
            List<UI_DownloadingPackage> notPassed;
            List<UI_DownloadingPackage> packages = PackageSizeManager.GetPassedPackages(Downloading_ADEInfoVM.DataForDownload, out notPassed);

            if (packages.Count > 0)
                OnDownloadPackages(packages);

            // The download's completion handler reads this field.
            _DataForDownload_NotPassed = notPassed;
        }

        #endregion


        /// <summary>
        /// Запрос списка данных для импорта
        /// </summary>
        private void CheckPacketsForDownload(Action onEndAction)
        {
            // The request is dropped while a check or a download is running, and the end action of
            // a dropped request is never invoked.
            if (!_BackgroundWorker_CheckPacketsForDownload.IsBusy)
            {
                if (!_BackgroundWorker_Downloading.IsBusy)
                {
                    _OnEndAction = onEndAction;
                    _BackgroundWorker_CheckPacketsForDownload.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Forwards to the timer and the view model, and clears the pending list when server import
        /// is not available to the user.
        /// </summary>
        public void ADESettingsChanged(bool importFolderNameIsChanged)
        {
            _CheckDownloadingPacketTimer.ADESettingsChanged(importFolderNameIsChanged);
            if (!AccessManager.IsImportFromServer_available)
            {
                Downloading_ADEInfoVM.DataForDownload = null;
            }
            Downloading_ADEInfoVM.ADESettingsChanged();
        }

        #region Async Methods
        /// <summary>
        /// Returns true when nothing is running. Otherwise it stores the callback, requests
        /// cancellation of both workers and returns false; the callback is then invoked from a
        /// completion handler.
        /// </summary>
        internal bool CancelAllAsync(Action<bool> onCancelAllFineshed)
        {
            if (_BackgroundWorker_CheckPacketsForDownload.IsBusy
                || _BackgroundWorker_Downloading.IsBusy)
            {
                this.OnCancelAllFineshed = onCancelAllFineshed;

                _BackgroundWorker_CheckPacketsForDownload.CancelAsync();
                _BackgroundWorker_Downloading.CancelAsync();

                return false;
            }
            else return true;
        }

        /// <summary>
        /// Only the download worker counts here; a running check is not reported.
        /// </summary>
        internal bool AsyncActionIsRunning()
        {
            return _BackgroundWorker_Downloading.IsBusy;
        }

        #endregion

        #region Timer and Actions

        public void OnCheckDownloadingPacketWithTimer()
        {
            _CheckDownloadingPacketTimer.Check();
        }

        /// <summary>
        /// In Auto mode this does nothing. In Manual and Notification modes the check ends with
        /// OnPacksageChecked reporting the result to the user.
        /// </summary>
        public void OnCheckDownloadingPacket()
        {
            if (ADESettings.AdminSettings.ImportMode == DataChangeMode.Manual
                || ADESettings.AdminSettings.ImportMode == DataChangeMode.Notification)
                CheckPacketsForDownload(OnPacksageChecked);
        }

        /// <summary>
        /// Runs after every check that started, including a cancelled one. A connection failure is
        /// reported first; otherwise the download view opens if packages are waiting, or an
        /// informational message is shown.
        /// </summary>
        private void OnPacksageChecked()
        {
            if (GlobalIEManager.ConnectToServerFailed)
            {
                Message.MsgError.Show(Resources.erFailedToConectToserverForCheckData);
            }
            else if (Downloading_ADEInfoVM.HasPackagesForDownload)
                Downloading_ADEInfoVM.ViewDownloadedPackagesCommand.Execute();
            else Message.MsgInformation.Show(Resources.txtCheckForDownloadNoData);
        }



        internal void OnUserChanged()
        {
            // Both the timer and the view model get the user change.
            _CheckDownloadingPacketTimer.OnUserChanged();
            Downloading_ADEInfoVM.OnUserChanged();
        }

        internal void StopAndDestroyTimer()
        {
            _CheckDownloadingPacketTimer.StopAndDestroy();
        }
        #endregion

    }
}
