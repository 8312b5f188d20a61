/*
 * Coordinates ADE data exchange for the whole application through static state: one upload,
 * download, import and export manager, a shared info view model and a background ping worker.
 * Initialize must be called first, because the other members read these fields. When settings or
 * the user change, a ping starts if server exchange and ping checks are allowed, and the event is
 * passed on to the managers. Closing the application or switching database stops timers and asks
 * each manager to cancel its async work. The operation then finishes either at once or later from
 * completion callbacks, once all four finished flags are set.
 */
using System;
using System.ServiceModel;
using ImportExport.ADE_ServerProxy;
using ImportExport.Managers.ADE;
using ImportExport.ViewModels.ADE;
using BaseLib;
using System.ComponentModel;
using UIMessager.Services;
using ImportExport.Properties;
using ImportExport.Services;
using System.Windows;
using Shared.Managers;
using DBSettings.Services;
using Message = UIMessager.Services.Message;

namespace ImportExport.Managers
{
    using Resources = ImportExport.Properties.Resources;
    public static class GlobalIEManager
    {
        /// <summary>
        /// Created on the first Initialize call and reused by later calls.
        /// </summary>
        public static ADEUploadManager UploadManager;
        public static ADEDownloadManager DownloadManager;
        public static ADEImportManager ImportManager;
        public static ADEExportManager ExportManager;

        static ADEInfoViewModel ADEInfoVM;
        static BaseBackgroundWorker _BW_Ping;
        static Action<bool> OnShowLoadingText;
        static Action OnCloseAplication;
        
        /// <summary>
        /// Set from CancelAllAsync results and from completion callbacks; stopping is complete only
        /// when all four are true.
        /// </summary>
        static bool _UploadingIsFinished;
        static bool _DownloadingIsFinished;
        static bool _ImportingIsFinished;
        static bool _ExportingIsFinished;
        /// <summary>
        /// Set when closing has to wait for async work; while it is true, further close requests
        /// are refused.
        /// </summary>
        static bool _IsWaitStopping;

        /// <summary>
        /// Reads the view model, so it throws a NullReferenceException before Initialize has run.
        /// </summary>
        public static bool ConnectToServerFailed { get { return ADEInfoVM.ConnectToServerFailed; } }

        #region Group 1. Initializing etc. methods

        /// <summary>
        /// чтобы обновить вьюху
        /// </summary>
        public static ADEInfoViewModel Initialize(Action<bool> onShowLoadingText, Action closeAplication, Action onImportExecuted, Action onExportExecuted = null)
        {
            OnShowLoadingText = onShowLoadingText;
            OnCloseAplication = closeAplication;
            // Only the first call builds the view model, ping worker and managers. Later calls
            // just replace the two stored callbacks, and the import and export callbacks passed to
            // them are ignored.
            if (ADEInfoVM == null)
            {
                ADEInfoVM = new ADEInfoViewModel();
                // The worker runs Ping; of its two callbacks, the first clears
                // ConnectToServerFailed and the second sets it.
                _BW_Ping = new BaseBackgroundWorker(Ping, () => { ADEInfoVM.ConnectToServerFailed = false; }, () => { ADEInfoVM.ConnectToServerFailed = true; });
                UploadManager = new ADEUploadManager();
                ExportManager = new ADEExportManager(onExportExecuted);
                ImportManager = new ADEImportManager(onImportExecuted);
                DownloadManager = new ADEDownloadManager();

                // The child view models are taken from the managers, so the panel shows the
                // managers' own state objects.
                ADEInfoVM.UploadingVM = UploadManager.Uploading_ADEInfoVM;
                ADEInfoVM.DownloadingVM = DownloadManager.Downloading_ADEInfoVM;
                ADEInfoVM.ExportingVM = ExportManager.Exporting_ADEInfoVM;
                ADEInfoVM.ImportingVM = ImportManager.Importing_ADEInfoVM;
            }
            return ADEInfoVM;
        }

        /// <summary>
        /// Проверяем можно ли разблокировать экспорт
        /// </summary>
        /// <returns>True, если можно</returns>
        public static bool CanStartExport()
        {
            return DatabaseBlockManager.CanStartExport();
        }

        /// <summary>
        /// Проверяем можно ли разблокировать миграцию и разблокируем ее
        /// </summary>
        /// <returns>True, если разблокировали</returns>
        public static bool Set_IsExportRunning()
        {
            return DatabaseBlockManager.BlockDatabaseForExporting();
        }

        /// <summary>
        /// Разблокируем импорт после миграции
        /// </summary>
        public static void Set_IsExportNotRunning()
        {
            DatabaseBlockManager.UnBlockDatabaseForExporting();
        }

        /// <summary>
        /// Проверяем можно ли разблокировать импорт
        /// </summary>
        /// <returns>True, если можно</returns>
        public static bool CanStartImport()
        {
            return DatabaseBlockManager.CanStartImport();
        }

        /// <summary>
        /// Проверяем можно ли разблокировать миграцию и разблокируем ее
        /// </summary>
        /// <returns>True, если разблокировали</returns>
        public static bool Set_IsImportRunning()
        {
            return DatabaseBlockManager.BlockDatabaseForImporting();
        }

        /// <summary>
        /// Разблокируем миграцию после импорта
        /// </summary>
        public static void Set_IsImportNotRunning()
        {
            DatabaseBlockManager.UnBlockDatabaseForImporting();
        }

        #endregion

        #region Group 2. Methods For Changing Initial Settings

        /// <summary>
        /// когда меняется состояние подключения к серверу
        /// </summary>
        public static void ConnectionStateChanged(bool result)
        {
            // The argument is stored as the failure flag itself, so true means the connection
            // failed.
            ADEInfoVM.ConnectToServerFailed = result;
        }

        /// <summary>
        /// когда меняются настройки ADE
        /// </summary>
        public static void ADESettingsChanged(bool importFolderNameIsChanged)
        {
            // When export to or import from the server is allowed and ping checks are enabled, a
            // ping starts unless one is already running; in the other cases the failure flag is
            // cleared.
            if (AccessManager.IsExportToServer_available || AccessManager.IsImportFromServer_available)
            {
                if (AccessManager.PingForCheck_available)
                {
                    if (!_BW_Ping.IsBusy())
                        _BW_Ping.RunLongOperation_Async();
                }
                else ADEInfoVM.ConnectToServerFailed = false;
            }
            else ADEInfoVM.ConnectToServerFailed = false;

            // All four managers are told of the change whatever happens with the ping, and the
            // folder-name flag is passed only to download and import.
            UploadManager.ADESettingsChanged();
            DownloadManager.ADESettingsChanged(importFolderNameIsChanged);
            ExportManager.ADESettingsChanged();
            ImportManager.ADESettingsChanged(importFolderNameIsChanged);
        }

        /// <summary>
        /// когда изменился пользователь системы
        /// </summary>
        public static void OnUserChanged()
        {
            // Nothing happens when the module check fails or the program is in update mode.
            if (AccessManager.CheckModule() && !Module.IsProgramInModeUpdate)
            {
                if (AppManager.CurrentUser != null)
                {
                    ADESettings.Update();
                    if (AccessManager.IsExportToServer_available || AccessManager.IsImportFromServer_available)
                    {
                        if (AccessManager.PingForCheck_available)
                        {
                            if (!_BW_Ping.IsBusy())
                                _BW_Ping.RunLongOperation_Async();
                        }
                    }
                    else if (!AccessManager.IsServerDataExchange_available)
                    {
                        // When server data exchange is unavailable altogether, the download,
                        // import and export panels are cleared; the upload panel is left as it is.
                        DownloadManager.Downloading_ADEInfoVM.Clear();
                        ImportManager.Importing_ADEInfoVM.Clear();
                        ExportManager.Exporting_ADEInfoVM.Clear();
                    }
                    // The upload check runs for any logged-in user, whether or not a ping was
                    // started.
                    UploadManager.CheckForUploading();
                }

                // These notifications reach the managers even when no user is logged in.
                DownloadManager.OnUserChanged();
                ExportManager.OnUserChanged();
                ImportManager.OnUserChanged();
            }
        }

        internal static void VisibleElementsChanged()
        {
            ADEInfoVM.RaisePanelVisibilityChanged();
        }

        #endregion

        #region Group 3. Methods For Services

        private static bool Ping(DoWorkEventArgs e)
        {
            return ADEService.Ping(null, null, null);
        }

        private static void StopAndDestroyTimers()
        {
            // No upload timer is stopped here; only the download, export and import timers are.
            DownloadManager.StopAndDestroyTimer();
            ExportManager.StopAndDestroyTimer();
            ImportManager.StopAndDestroyTimer();
        }

        public static bool CloseApplication(out bool needConfirm)
        {
            if (AccessManager.CheckModule())
            {
                // While an earlier close is still waiting for async work, the request is refused
                // with needConfirm set to true.
                if (!_IsWaitStopping)
                {
                    if (AsyncActionIsRunning())
                    {
                        // needConfirm is false because the user is asked here; answering No keeps
                        // the application open.
                        needConfirm = false;
                        if (Message.MsgConfirm.Show(Resources.mDataIsExchangingAndExit) == MessageBoxResult.No)
                        {
                            return false;
                        }
                    }
                    else needConfirm = true;
                    // If every manager stops at once, true is returned. Otherwise the loading text
                    // is shown, further closes are refused, and TryCloseApplication closes the
                    // application once the last completion callback arrives.
                    bool result = StopActions(TryCloseApplication);
                    if (!result)
                        _IsWaitStopping = true;
                    if (!result)
                        OnShowLoadingText(true);
                    return result;
                }
                else
                {
                    needConfirm = true;
                    return false;
                }
            }
            else
            {
                // Without the module there is nothing to stop, so closing may go ahead.
                needConfirm = true;
                return true;
            }
        }

        private static void TryCloseApplication()
        {
            // Runs after each manager finishes, but acts only when all four flags are set.
            if (IsAllAsyncActionsFineshed())
            {
                OnShowLoadingText(false);
                OnCloseAplication();
            }
        }

        public static bool DatabaseChanged(Action onFinished)
        {
            if (!AccessManager.CheckModule()) return true;
            // If all managers stop at once, ClearAll runs here and onFinished is not called.
            // Otherwise the callback calls onFinished and then ClearAll once the last task
            // finishes.
            bool result = StopActions(() =>
            {
                if (IsAllAsyncActionsFineshed())
                {
                    onFinished();
                    ClearAll();
                }
            });
            if (result)
                ClearAll();
            return result;
        }

        public static bool ConfirmIfUploadingOrDownloadingIsRunning()
        {
            if (!AccessManager.CheckModule()) return true;
            // Returns true when nothing is running or when the user answers Yes.
            if (AsyncActionIsRunning())
                return Message.MsgConfirm.Show(Resources.mDataIsExchanging) == MessageBoxResult.Yes;
            return true;
        }

        private static void ClearAll()
        {
            ADEInfoVM.DownloadingVM.Clear();
            ADEInfoVM.ImportingVM.Clear();
            ADEInfoVM.ExportingVM.Clear();
            ADEInfoVM.UploadingVM.Clear();
            // Besides the four panels, the stored ADE settings are cleared as well.
            ADESettings.ClearSettings();
        }

        public static bool AsyncActionIsRunning()
        {
            if (!AccessManager.CheckModule()) return false;
            return (UploadManager.AsyncActionIsRunning() ||
                DownloadManager.AsyncActionIsRunning() ||
                ImportManager.AsyncActionIsRunning() ||
                ExportManager.AsyncActionIsRunning());
        }

        private static bool IsAllAsyncActionsFineshed()
        {
            return (_UploadingIsFinished && _DownloadingIsFinished && _ImportingIsFinished && _ExportingIsFinished);
        }

        private static bool StopActions(Action checkAction)
        {
            StopAndDestroyTimers();
            StopActionAsyncTasks(checkAction);
            // True only if every CancelAllAsync call reported its manager as already finished. For
            // example, if upload, import and export have finished but download is pending, the
            // result is false, and download's later callback sets its flag.
            bool result = _UploadingIsFinished && _DownloadingIsFinished && _ImportingIsFinished && _ExportingIsFinished;
            return result;
        }

        private static void StopActionAsyncTasks(Action checkAction)
        {
            // Each CancelAllAsync result becomes that manager's flag, and the callback passes the
            // same flag by ref so completion can set it later.
            _UploadingIsFinished = UploadManager.CancelAllAsync((repeat) => OnFineshedAsyncTask(checkAction, repeat, ref _UploadingIsFinished));
            _DownloadingIsFinished = DownloadManager.CancelAllAsync((repeat) => OnFineshedAsyncTask(checkAction, repeat, ref _DownloadingIsFinished));
            _ImportingIsFinished = ImportManager.CancelAllAsync((repeat) => OnFineshedAsyncTask(checkAction, repeat, ref _ImportingIsFinished));
            _ExportingIsFinished = ExportManager.CancelAllAsync((repeat) => OnFineshedAsyncTask(checkAction, repeat, ref _ExportingIsFinished));
        }

        private static void OnFineshedAsyncTask(Action checkAction, bool reapet, ref bool operationIsFineshedFlag)
        {
            // A repeat request reissues cancellation to all four managers, which resets every flag
            // from the new results. Otherwise only this manager's flag is set, and checkAction
            // decides whether everything is done.
            if (reapet) StopActionAsyncTasks(checkAction);
            else
            {
                operationIsFineshedFlag = true;
                checkAction();
            }
        }

        #endregion
    }
}
