/*
 * Runs two background jobs for ADE export. One job checks whether there is data to export and sets
 * HasDataForExport on the view model. The other prepares and builds export packages and hands them
 * to the global upload manager. A CheckDataForExportTimer calls CheckDataForExport with an end
 * action. In Auto export mode that call starts the export job; in any other mode it only runs the
 * check. Both completion handlers run the stored end action, and when CancelAllAsync has stored a
 * callback they report completion once neither worker is busy.
 */
using BaseLib;
using ImportExport.Managers.MultipleImportExport;
using static ImportExport.Services.ADESettings;
using ImportExport.UI;
using ImportExport.ViewModels.ADE;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace ImportExport.Managers.ADE
{
    public class ADEExportManager : ADEConnectionManager
    {
        private CheckDataForExportTimer _CheckDataForExportTimer;
        /// <summary>
        /// Holds the end action from the most recent CheckDataForExport call. The completion
        /// handler of either worker invokes whichever action was stored last, so it runs once for
        /// each finished worker run.
        /// </summary>
        private Action _OnEndAction;
        /// <summary>
        /// Called after an export run that was not cancelled (the caller refreshes what shows the
        /// last package).
        /// </summary>
        private Action _OnExportExecuted;

        #region Work with BackgroundWorkers

        private BackgroundWorker _BW_CheckDataForExport;
        private BackgroundWorker _BW_Export;
        
        public Exporting_ADEInfoViewModel Exporting_ADEInfoVM;

        public ADEExportManager()
            : base()
        {
            // The view model's callback is Refresh, so the view model can start a data check
            // itself.
            Exporting_ADEInfoVM = new Exporting_ADEInfoViewModel(() => Refresh());

            #region _BW_CheckDataForExport
            _BW_CheckDataForExport = new BackgroundWorker();
            _BW_CheckDataForExport.WorkerSupportsCancellation = true;
            _BW_CheckDataForExport.DoWork += new DoWorkEventHandler(BW_CheckDataForExport_DoWork);
            _BW_CheckDataForExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_CheckDataForExport_RunWorkerCompleted);
            #endregion

            #region _BW_Export
            _BW_Export = new BackgroundWorker();
            _BW_Export.WorkerSupportsCancellation = true;
            _BW_Export.DoWork += new DoWorkEventHandler(BW_Export_DoWork);
            _BW_Export.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_Export_RunWorkerCompleted);
            #endregion

            // The timer's callback is CheckDataForExport, which uses both workers, so it is
            // created after they are wired.
            _CheckDataForExportTimer = new CheckDataForExportTimer(CheckDataForExport);
        }

        public ADEExportManager(Action onExportExecuted)
            : this()
        {
            // Stores the action that BW_Export_RunWorkerCompleted calls after an export run that
            // was neither cancelled nor failed.
            _OnExportExecuted = onExportExecuted;
        }
        private void BW_CheckDataForExport_DoWork(object sender, DoWorkEventArgs e)
        {
            // HasDataForExport gets the worker and args along with the work. The completion
            // handler casts the value it returns to bool.
            e.Result = MultipleExportManager.HasDataForExport(_BW_CheckDataForExport, e);
        }
        private void BW_CheckDataForExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run leaves HasDataForExport unchanged. Reading Result after cancellation
            // would throw InvalidOperationException.
            if (!e.Cancelled)
            {
                Exporting_ADEInfoVM.HasDataForExport = (bool)e.Result;
            }

            if (_OnEndAction != null) _OnEndAction();
            // Completion is reported only when both workers are idle. The argument is false
            // because a check never produces packages.
            if (OnCancelAllFineshed != null && !_BW_CheckDataForExport.IsBusy && !_BW_Export.IsBusy)
                CallOnCancelAllFineshed(false);
        }

        private void BW_Export_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preparation runs first. If cancellation was requested during it, the run ends as
            // cancelled before any ships are gathered.
            MultipleExportManager.PrepareSpareShipForExport(_BW_Export, e);
            if (_BW_Export.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            var exportDate = DateTime.Now;
            var shipsForExport = MultipleExportManager.GetShipsForExport(exportDate, _BW_Export, e);
            // With no ships, e.Result stays null, and the completion handler sees no packages.
            if (shipsForExport != null)
            {
                string manualExportPath = null;
                // Without server export, packages are written to the admin export folder. If that
                // folder is unset or missing, the run ends with a null result.
                if (AccessManager.IsExportToServer_available == false)
                {
                    manualExportPath = AdminSettings.ExportFolderName;
                    if (string.IsNullOrEmpty(manualExportPath) || !Directory.Exists(manualExportPath))
                        return;
                }

                var mes = new ImportExport.Managers.MultipleImportExport.MultiExportService();
                mes.Initialize(true, shipsForExport.ToList(), manualExportPath, null);
                mes.FastExecute(_BW_Export, e);
                // The completion handler casts this to List<UI_UploadingPackage>.
                e.Result = mes.PackagesForUpload;
            }
        }
        private void BW_Export_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var hasReulst = false;
            // Packages are sent on only when server export is available and the run finished
            // without cancellation or error.
            if (AccessManager.IsExportToServer_available && !e.Cancelled && e.Error == null)
            {
                var packages = (System.Collections.Generic.List<UI_UploadingPackage>)e.Result;
                if (packages != null && packages.Count > 0)
                {
                    hasReulst = true;

                    System.Collections.Generic.List<UI_UploadingPackage> toNotUload;
                    // PackageSizeManager splits the packages into ones that pass and ones that do
                    // not. The rejected ones go to OnCancelUploadPackages and the passing ones go
                    // to Upload.
                    var passedPackages = PackageSizeManager.GetPassedPackages<UI_UploadingPackage>(packages, out toNotUload);
                    if (toNotUload.Count > 0)
                        GlobalIEManager.UploadManager.OnCancelUploadPackages(toNotUload);
                    if (passedPackages.Count > 0)
                        GlobalIEManager.UploadManager.Upload(passedPackages);
                }
            }
            // Fires after any normal finish, even when no packages were produced or server export
            // is unavailable.
            if (!e.Cancelled && e.Error == null && _OnExportExecuted != null)
                _OnExportExecuted();

            if (_OnEndAction != null) _OnEndAction();
            // Completion is reported when the export worker is idle and either packages were
            // produced or the check worker is idle. For example, if 2 packages are produced while
            // a check is still running, true is reported at once. With no packages, the check's
            // own completion reports false instead.
            if (OnCancelAllFineshed != null && (hasReulst || !_BW_CheckDataForExport.IsBusy) && !_BW_Export.IsBusy)
                CallOnCancelAllFineshed(hasReulst);
        }
        #endregion
        
        #region CheckDataForExport

        /// <summary>
        /// Starts a check only when none is running. A request made during a run is dropped, not
        /// queued, and the method always returns true.
        /// </summary>
        private bool Refresh()
        {
            if (!_BW_CheckDataForExport.IsBusy)
                _BW_CheckDataForExport.RunWorkerAsync();
            return true;
        }
        private void CheckDataForExport(Action onEndAction)
        {
            _OnEndAction = onEndAction;
            // In Auto mode an export replaces the plain check.
            if (AdminSettings.ExportMode == DataChangeMode.Auto)
            {
                if (GlobalIEManager.CanStartExport() && !_BW_Export.IsBusy) 
                {
                    _BW_Export.RunWorkerAsync();
                }
                // If neither worker is running, the end action is called right away. Otherwise the
                // completion handlers call it later.
                if (!_BW_Export.IsBusy && !_BW_CheckDataForExport.IsBusy && onEndAction != null) onEndAction();
            }
            else
                Refresh();
        }

        #endregion

        #region CancelAll

        /// <summary>
        /// Returns true when nothing is running, and no callback is stored. Otherwise it stores the
        /// callback, requests cancellation from the busy workers, and returns false. The callback
        /// then comes from the completion handlers. Cancellation only takes effect where the work
        /// checks CancellationPending.
        /// </summary>
        internal bool CancelAllAsync(Action<bool> onCancelAllFineshed)
        {
            if (_BW_CheckDataForExport.IsBusy || _BW_Export.IsBusy)
            {
                OnCancelAllFineshed = onCancelAllFineshed;
                
                if (_BW_CheckDataForExport.IsBusy)
                    _BW_CheckDataForExport.CancelAsync();
                if (_BW_Export.IsBusy)
                    _BW_Export.CancelAsync();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the export worker counts here; a running check is ignored.
        /// </summary>
        internal bool AsyncActionIsRunning()
        {
            return _BW_Export.IsBusy;
        }

        #endregion


        /// <summary>
        /// This method and the three below only forward to the timer.
        /// </summary>
        internal void ADESettingsChanged()
        {
            _CheckDataForExportTimer.ADESettingsChanged(false);
        }

        public void OnCheckDataForExport()
        {
            _CheckDataForExportTimer.Check();
        }

        internal void OnUserChanged()
        {
            _CheckDataForExportTimer.OnUserChanged();
        }

        internal void StopAndDestroyTimer()
        {
            _CheckDataForExportTimer.StopAndDestroy();
        }
    }
}
