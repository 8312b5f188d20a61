/*
 * Runs folder-based import through two BackgroundWorkers. A timer calls CheckDataForImport with an
 * end action. In Auto import mode that starts the import worker; otherwise it starts the check
 * worker, which sets HasPackages on the view model. Both completion handlers run the stored end
 * action, and once neither worker is busy they release a pending CancelAllAsync caller. A
 * successful import, or one started from the view model, notifies the caller's callback, and the
 * view-model path also re-runs the check.
 */
using ImportExport.Managers.MultipleImportExport;
using static ImportExport.Services.ADESettings;
using ImportExport.ViewModels.ADE;
using System;
using System.ComponentModel;
using BaseLib;
using Resources;

namespace ImportExport.Managers.ADE
{
    public class ADEImportManager : ADEConnectionManager
    {
        private CheckPackageForImportTimer _CheckPackageForImportTimer;
        /// <summary>
        /// Shared by both completion handlers, so whichever worker finishes next runs it.
        /// </summary>
        private Action _OnEndAction;
        private Action _OnImportExecuted;

        internal Importing_ADEInfoViewModel Importing_ADEInfoVM;

        private BackgroundWorker _BackgroundWorker_CheckPackets;
        private BackgroundWorker _BW_Import;

        public ADEImportManager(Action onImportExecuted)
        {
            _OnImportExecuted = onImportExecuted;

            // Hands the view model OnImportExecuted, so an import it triggers refreshes
            // HasPackages before notifying the owner.
            Importing_ADEInfoVM = new Importing_ADEInfoViewModel(OnImportExecuted);

            _BackgroundWorker_CheckPackets = new BackgroundWorker();
            _BackgroundWorker_CheckPackets.WorkerSupportsCancellation = true;
            _BackgroundWorker_CheckPackets.DoWork += _BackgroundWorker_CheckPackets_DoWork;
            _BackgroundWorker_CheckPackets.RunWorkerCompleted += _BackgroundWorker_CheckPackets_RunWorkerCompleted;

            //Import
            _BW_Import = new BackgroundWorker();
            _BW_Import.WorkerSupportsCancellation = true;
            _BW_Import.DoWork += _BW_Import_DoWork;
            _BW_Import.RunWorkerCompleted += _BW_Import_RunWorkerCompleted;

            _CheckPackageForImportTimer = new CheckPackageForImportTimer(CheckDataForImport);
        }

        #region BackgroundWorker_CheckPackets
        private void _BackgroundWorker_CheckPackets_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker and event args are passed along so the check can observe a cancellation
            // request. The bool result is read in the completion handler.
            e.Result = MultipleImportManager.HasPackagesForImport(_BackgroundWorker_CheckPackets, e);
        }
        private void _BackgroundWorker_CheckPackets_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                // Updated only on normal completion, so a cancelled or failed check leaves the
                // previous value in place.
                Importing_ADEInfoVM.HasPackages = (bool)e.Result;
            }

            // Both callbacks run whether or not the work was cancelled, so the timer's end action
            // and, once no worker runs, a pending CancelAllAsync caller are always released.
            if (_OnEndAction != null) _OnEndAction();
            if (OnCancelAllFineshed != null && !_BackgroundWorker_CheckPackets.IsBusy && !_BW_Import.IsBusy)
                CallOnCancelAllFineshed(false);
        }
        #endregion

        #region BW_Import
        private void _BW_Import_DoWork(object sender, DoWorkEventArgs e)
        {
            var forImport = MultipleImportManager.GetPackagesForImport(true, _BW_Import, e);
            // A null package set means nothing is waiting, so the result is false and the owner is
            // not notified.
            if (forImport != null)
            {
                string folder = AdminSettings.ImportFolderName;
                // An empty or missing import folder ends the work with false before any import
                // service is created.
                if (string.IsNullOrEmpty(folder) || !System.IO.Directory.Exists(folder))
                {
                    e.Result = false;
                    return;
                }

                var mis = new MuliImportService();
                mis.Initialize(true, forImport);
                mis.FastExecute(_BW_Import, e);

                e.Result = true;
            }
            else
                e.Result = false;
        }
        private void _BW_Import_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                // The cast holds because every DoWork path sets a bool. Exceptions and
                // cancellations are filtered out by the check above.
                if ((bool)e.Result)
                {
                    if (_OnImportExecuted != null) _OnImportExecuted();
                }
            }

            if (_OnEndAction != null) _OnEndAction();
            if (OnCancelAllFineshed != null && !_BackgroundWorker_CheckPackets.IsBusy && !_BW_Import.IsBusy)
                CallOnCancelAllFineshed(false);
        }
        #endregion

        #region Methods

        //Import
        private void CheckDataForImport(Action onEndAction)
        {
            // Stored for whichever worker completes next; a manual check passes null, so no end
            // action runs for it, and it does not drop the action of a worker still running.
            if (onEndAction != null || (!_BackgroundWorker_CheckPackets.IsBusy && !_BW_Import.IsBusy))
                _OnEndAction = onEndAction;
            // In Auto mode the import runs directly. If no worker became busy, for example because
            // CanStartImport returned false, the end action runs at once, since no completion
            // handler will run it.
            if (AdminSettings.ImportMode == UI.DataChangeMode.Auto)
            {
                ImportAtAutoMode();
                if (!_BW_Import.IsBusy && !_BackgroundWorker_CheckPackets.IsBusy && onEndAction != null) onEndAction();
            }
            else
                CheckDataForImportExecute();
        }

        /// <summary>
        /// Passes null, so no end action is attached to this check.
        /// </summary>
        public void CheckDataForImportAtManualMode()
        {
            CheckDataForImport(null);
        }

        public void ImportAtAutoMode()
        {
            // The IsBusy guard avoids the InvalidOperationException that RunWorkerAsync throws on
            // a worker that is already running.
            if (GlobalIEManager.CanStartImport() && !_BW_Import.IsBusy)
            {
                _BW_Import.RunWorkerAsync();
            }
        }

        private void CheckDataForImportExecute()
        {
            // Same guard for the check worker. A request made while a check is running is dropped
            // rather than queued.
            if (!_BackgroundWorker_CheckPackets.IsBusy)
                _BackgroundWorker_CheckPackets.RunWorkerAsync();
        }

        private void OnImportExecuted()
        {
            CheckDataForImportExecute();
            if (_OnImportExecuted != null) _OnImportExecuted();
        }

        /// <summary>
        /// Returns true when nothing is running, so the caller may proceed at once; otherwise it
        /// returns false and onCancelAllFineshed is called once with false when no worker runs.
        /// </summary>
        internal bool CancelAllAsync(Action<bool> onCancelAllFineshed)
        {
            // Returns true at once when idle. Otherwise the callback is stored for the completion
            // handlers, and each busy worker is asked to stop.
            if (_BackgroundWorker_CheckPackets.IsBusy || _BW_Import.IsBusy)
            {
                OnCancelAllFineshed = onCancelAllFineshed;

                if (_BackgroundWorker_CheckPackets.IsBusy) _BackgroundWorker_CheckPackets.CancelAsync();
                if (_BW_Import.IsBusy) _BW_Import.CancelAsync();
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Reports only the import worker, so a running package check does not count as busy here.
        /// </summary>
        internal bool AsyncActionIsRunning()
        {
            return _BW_Import.IsBusy;
        }

        /// <summary>
        /// Forwards the change to the timer, then clears the view model when folder import is no
        /// longer available to this user.
        /// </summary>
        internal void ADESettingsChanged(bool importFolderNameIsChanged)
        {
            _CheckPackageForImportTimer.ADESettingsChanged(importFolderNameIsChanged);

            if (!AccessManager.IsImportFromFolder_available)
            {
                Importing_ADEInfoVM.Clear();
            }
        }

        #endregion Methods

        #region CheckPackageForImportTimer
        /// <summary>
        /// These three methods pass straight through to the timer. CheckDataForImport is reached
        /// through the callback given to the timer at construction.
        /// </summary>
        public void OnCheckPackageForImportWithTimer()
        {
            _CheckPackageForImportTimer.Check();
        }

        internal void OnUserChanged()
        {
            _CheckPackageForImportTimer.OnUserChanged();
        }

        internal void StopAndDestroyTimer()
        {
            _CheckPackageForImportTimer.StopAndDestroy();
        }
        #endregion
    }
}
