/*
 * Restores a ship's database from a recovery package chosen by the user and names a file for the
 * answer export package. The commands must be used in order: choosing a package enables choosing
 * the answer path, and that enables Start. The full constructor takes delegates for the database
 * steps and runs a chain of BackgroundWorkers, each started from the previous one's completion
 * handler: CheckIfHasDB, then RestoreDB or a synchronous CreateDB, then UpdateDB, PreparePackage
 * and LoadPackage. The reimport constructor takes only the blocked-database check, and Start goes
 * straight to PreparePackage. A successful load closes the window and logs out.
 */
namespace ImportExport.ViewModels.Recovering
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    using BaseLib;

    using ImportExport.Managers;
    using ImportExport.Managers.Import;

    using ImportExport.Managers.Recovering;
    using Microsoft.Practices.Prism.Commands;

    using ViewModelBaseSolutions;
    using ImportExport.Managers.Export.PackageSaver;
    using UIMessager.Services.Message;
    using System.Windows;
    using ImportExport.Properties;
    using ImportExport.SerializableEntities;

    public class ShipRecoveringViewModel : WindowViewModel
    {
        #region private fields

        /// <summary>
        /// In reimport mode only CheckIfDBIsBlocked is assigned. The other delegates are called
        /// only from the chain started by StartPrepareDB, and OnStartRecovery reaches that only
        /// when IsReimport is false.
        /// </summary>
        private Func<bool> CheckIfHasDB;
        private Func<bool> RestoreDB;
        private Func<bool> CreateDB;
        private Func<bool> UpdateDB;
        private Action<bool, bool> HideContent;
        private Func<bool> CheckIfDBIsBlocked;

        private string _RecoveringPackagePath;
        private string _RecoveringAnswerPackagePath;

        /// <summary>
        /// Chooses the Start path and whether LoadRecoverPackage gets the last export package
        /// number or null.
        /// </summary>
        bool _IsReimport;
        private bool _IsLoading = false;

        /// <summary>
        /// Assigned only when the chosen file's package info reads as non-null. It supplies the
        /// default answer file name and the number passed to LoadRecoverPackage.
        /// </summary>
        private SerializablePackageInfo _RecoveryPackageInfo;
        /// <summary>
        /// Filled through the out parameter of PrepareRecoverPackage and then used by the
        /// LoadPackage worker, so PreparePackage must succeed before that worker starts.
        /// </summary>
        private ImportManager _ImportManager;       


        // background workers
        private BackgroundWorker _BackgroundWorker_CheckIfHasDB;
        private BackgroundWorker _BackgroundWorker_RestoreDB;
        private BackgroundWorker _BackgroundWorker_UpdateDB;
        private BackgroundWorker _BackgroundWorker_LoadPackage;

        #endregion private fields

        #region commands

        public DelegateCommand SelectRecoveringPackageCommand { get; private set; }

        public DelegateCommand SelectRecoveringAnswerPackageCommand { get; private set; }

        public DelegateCommand StartRecoveryCommand { get; private set; }

        #endregion commands

        #region properties

        public string RecoveringPackagePath
        {
            get
            {
                return this._RecoveringPackagePath;
            }

            set
            {
                this._RecoveringPackagePath = value;
                this.RaisePropertyChanged(() => this.RecoveringPackagePath);
            }
        }
               
        public string RecoveringAnswerPackagePath
        {
            get
            {
                return this._RecoveringAnswerPackagePath;
            }

            set
            {
                this._RecoveringAnswerPackagePath = value;
                this.RaisePropertyChanged(() => this.RecoveringAnswerPackagePath);
            }
        }

        public bool IsReimport
        {
            get
            {
                return this._IsReimport;
            }

            set
            {
                this._IsReimport = value;
                this.RaisePropertyChanged(() => this.IsReimport);
            }
        }

        public bool IsLoading
        {
            get
            {
                return this._IsLoading;
            }

            set
            {
                this._IsLoading = value;
                this.RaisePropertyChanged(() => this.IsLoading);
            }
        }

        #endregion properties

        #region ctors

        /// <summary>
        /// Normal Initializer
        /// </summary>
        public ShipRecoveringViewModel(Func<bool> checkIfHasDB, 
            Func<bool> restoreDB, 
            Func<bool> createDB,
            Func<bool> updateDB,
            Action<bool,bool> hideContent,
            Func<bool> checkIfDBIsBlocked)
        {
            this.CheckIfHasDB = checkIfHasDB;
            this.RestoreDB = restoreDB;
            this.CreateDB = createDB;
            this.UpdateDB = updateDB;
            this.HideContent = hideContent;
            this.CheckIfDBIsBlocked = checkIfDBIsBlocked;                      
            // Set through the property so bindings see the mode from the start.
            this.IsReimport = false;
            this.Initialize();
        }


        /// <summary>
        /// Reimport initializer
        /// </summary>
        public ShipRecoveringViewModel(Func<bool> checkIfDBIsBlocked)
        {            
            this.CheckIfDBIsBlocked = checkIfDBIsBlocked;
            this.IsReimport = true;
            this.Initialize();
        }

        /// <summary>
        /// Initializes instance  of the ShipRecoveringViewModel class.
        /// </summary>
        private void Initialize()
        {
            this.SelectRecoveringPackageCommand = new DelegateCommand(this.OnSelectRecoveringPackage);
            // Answer selection depends on RecoveringPackagePath and Start on
            // RecoveringAnswerPackagePath; each setter's caller re-queries these commands by hand.
            this.SelectRecoveringAnswerPackageCommand = new DelegateCommand(this.OnSelectRecoveringAnswerPackage, this.CanSelectRecoveringAnswerPackage);
            this.StartRecoveryCommand = new DelegateCommand(this.OnStartRecovery, this.CanStartRecovery);

            this._BackgroundWorker_CheckIfHasDB = new BackgroundWorker();
            this._BackgroundWorker_CheckIfHasDB.WorkerSupportsCancellation = false;
            this._BackgroundWorker_CheckIfHasDB.DoWork += this.BackgroundWorker_CheckIfHasDB_DoWork;
            this._BackgroundWorker_CheckIfHasDB.RunWorkerCompleted += this.BackgroundWorker_CheckIfHasDB_RunWorkerCompleted;

            this._BackgroundWorker_RestoreDB = new BackgroundWorker();
            this._BackgroundWorker_RestoreDB.WorkerSupportsCancellation = false;
            this._BackgroundWorker_RestoreDB.DoWork += this.BackgroundWorker_RestoreDB_DoWork;
            this._BackgroundWorker_RestoreDB.RunWorkerCompleted += this.BackgroundWorker_RestoreDB_RunWorkerCompleted;

            this._BackgroundWorker_UpdateDB = new BackgroundWorker();
            this._BackgroundWorker_UpdateDB.WorkerSupportsCancellation = false;
            this._BackgroundWorker_UpdateDB.DoWork += this.BackgroundWorker_UpdateDB_DoWork;
            this._BackgroundWorker_UpdateDB.RunWorkerCompleted += this.BackgroundWorker_UpdateDB_RunWorkerCompleted;

            this._BackgroundWorker_LoadPackage = new BackgroundWorker();
            this._BackgroundWorker_LoadPackage.WorkerSupportsCancellation = false;
            this._BackgroundWorker_LoadPackage.DoWork += this.BackgroundWorker_LoadPackage_DoWork;
            this._BackgroundWorker_LoadPackage.RunWorkerCompleted += this.BackgroundWorker_LoadPackage_RunWorkerCompleted;
        }

        #endregion ctors

        #region private methods

        private void StartPrepareDB()
        {
            // Called with both arguments false before any work starts. In reimport mode
            // HideContent is null, so this method belongs only to the full path.
            this.HideContent(false, false);
            this.IsLoading = true;

            AppManager.WriteLog("Start prepare database for recovering...");
            this._BackgroundWorker_CheckIfHasDB.RunWorkerAsync();
        }
        
        private void BackgroundWorker_CheckIfHasDB_DoWork(object sender, DoWorkEventArgs e)
        {            
            // The delegate runs on the worker thread, and its bool is unboxed in the completion
            // handler.
            e.Result = this.CheckIfHasDB();
        }

        private void BackgroundWorker_CheckIfHasDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // No DoWork in this class sets e.Cancel, so e.Cancelled is false and every completion
            // handler's body always runs.
            if (!e.Cancelled)
            {
                bool hasDB = (bool)e.Result;
                if (hasDB)
                {
                    // Runs on the UI thread after the existence check. A blocked database ends
                    // recovery with an informational message before any restore.
                    if (this.CheckIfDBIsBlocked())
                    {
                        AppManager.WriteLog("Current database is blocked by dataexchange or updating. Recovering is interrapted.");
                        MsgInformation.Show(Resources.mCantRecoveringBecauseDataExchage);
                        this.CloseView();
                        return;
                    }

                    AppManager.WriteLog("Need restore db from standart backup...");
                    // An existing database is first restored from backup on a worker, and the
                    // update follows in that worker's completion handler.
                    this._BackgroundWorker_RestoreDB.RunWorkerAsync();
                }
                else
                {
                    // This is the only place IsLoading is cleared. CreateDB then runs
                    // synchronously on the UI thread, and UpdateDB's DoWork sets the flag back to
                    // true.
                    this.IsLoading = false;
                    AppManager.WriteLog("Need create new db from standart backup...");
                    if (!this.CreateDB())
                    {
                        MsgError.Show(Resources.erLoadRecoverPackage);
                        this.CloseView();
                        return;
                    }
                    // Both the create branch and the restore branch meet at the update worker.
                    this._BackgroundWorker_UpdateDB.RunWorkerAsync();
                }
            }

        }

        private void BackgroundWorker_RestoreDB_DoWork(object sender, DoWorkEventArgs e)
        {            
            e.Result = this.RestoreDB();
        }

        private void BackgroundWorker_RestoreDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                bool isSuccess = (bool)e.Result;
                if (isSuccess)
                {
                    // A failed restore stops the chain with an error and a close, so the update
                    // never runs on an unrestored database.
                    this._BackgroundWorker_UpdateDB.RunWorkerAsync();
                }
                else
                {
                    MsgError.Show(Resources.erLoadRecoverPackage);
                    this.CloseView();
                }
            }            
        }

        private void BackgroundWorker_UpdateDB_DoWork(object sender, DoWorkEventArgs e)
        {
            this.IsLoading = true;
            e.Result = this.UpdateDB();
        }

        private void BackgroundWorker_UpdateDB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {

                bool isSuccess = (bool)e.Result;
                if (isSuccess)
                {
                    // On success PreparePackage runs on the UI thread here and starts the final
                    // worker only if the package can be prepared.
                    this.PreparePackage();
                }
                else
                {
                    MsgError.Show(Resources.erLoadRecoverPackage);
                    this.CloseView();                    
                }
            }
        }
       
        private void PreparePackage()
        {
            AppManager.WriteLog("Start import recovering package...");
            // Fails with an error and closes when the package cannot be prepared, leaving
            // _ImportManager unused.
            if (!RecoverManager.PrepareRecoverPackage(out this._ImportManager, this.RecoveringPackagePath))
            {
                MsgError.Show(Resources.erLoadRecoverPackage);
                this.CloseView();
                return;
            }

            this._BackgroundWorker_LoadPackage.RunWorkerAsync();
        }
        
        void BackgroundWorker_LoadPackage_DoWork(object sender, DoWorkEventArgs e)
        {
            this.IsLoading = true;
            // In the full path the number from the package info read at selection time is passed,
            // and in reimport null is passed. For example, with LastExportPackageNumber 41 the
            // call gets 41.
            e.Result = RecoverManager.LoadRecoverPackage(this._ImportManager, this.RecoveringPackagePath, this.RecoveringAnswerPackagePath, this.IsReimport ? null : (int?)this._RecoveryPackageInfo.LastExportPackageNumber);
        }

        private void BackgroundWorker_LoadPackage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                bool isSuccess = (bool)e.Result;
                if (isSuccess)
                {
                    // The window closes before LogOut is called, so logging out happens with the
                    // recovery view already gone.
                    this.CloseView();
                    Shared.Module.LogOut();
                }
                else
                {
                    MsgError.Show(Resources.erLoadRecoverPackage);
                    this.CloseView();
                    // After a failed load the database state is analysed again once the window is
                    // closed.
                    Module.AnalazeDBState();
                }
            }
        }

        private void OnSelectRecoveringPackage()
        {
            string recoveringPackagePath = FileDialogManager.ChooseFileForOpening(RecoverManager.RESTORE_PACKAGE_EXTENSION);
            // A null result keeps the previous selection and package info as they were.
            if (recoveringPackagePath == null)
                return;

            SerializablePackageInfo packageInfo = PackageInfoManager.GetPackageInfo(recoveringPackagePath);
            if (packageInfo == null)
            {
                // An unreadable package shows an error and leaves the path, the answer path and
                // the commands as they were.
                MsgError.Show(Resources.erRecoveringFileIsIncorrect);
            }
            else
            {

                this._RecoveryPackageInfo = packageInfo;
                // Choosing a new package clears the answer path, because the answer's default name
                // depends on this package's LastExportPackageNumber, and Start stays disabled
                // until it is chosen again.
                RecoveringAnswerPackagePath = null;
                this.RecoveringPackagePath = recoveringPackagePath;
                this.StartRecoveryCommand.RaiseCanExecuteChanged();
                this.SelectRecoveringAnswerPackageCommand.RaiseCanExecuteChanged();
            }
        }

        private void OnSelectRecoveringAnswerPackage()
        {
            // The answer package gets the next number: a LastExportPackageNumber of 41 gives a
            // default file name built for 42.
            var defaultFileName = ExportPackageSaver.GetDefaultFileNameForCurrentShip(this._RecoveryPackageInfo.LastExportPackageNumber + 1);
            string answerRecoveringPackagePath = FileDialogManager.ChooseFileForSaving(Module.EXPORT_EXTENTION, defaultFileName, "Export Packet");
            // Cancelling leaves any earlier answer path and the Start state as they were.
            if (answerRecoveringPackagePath == null)
                return;

            this.RecoveringAnswerPackagePath = answerRecoveringPackagePath;            
            this.StartRecoveryCommand.RaiseCanExecuteChanged();
            
        }
                
        private void OnStartRecovery()
        {
            if (!this.IsReimport)
            {
                // The package info is read again from the path rather than taken from
                // _RecoveryPackageInfo. Its ShipNumber must match the current ship's Number before
                // anything changes.
                SerializablePackageInfo packageInfo = PackageInfoManager.GetPackageInfo(this._RecoveringPackagePath);
                if (packageInfo == null)
                {
                    AppManager.WriteLog("Package is null!");
                    MsgError.Show(Resources.erLoadRecoverPackage);
                }
                // проверки
                else if (packageInfo.ShipNumber != Shared.CurrentShipManager.CurrentShip.Number)
                {
                    AppManager.WriteLog("Package is incorrect or for another ship.");
                    MsgError.Show(Resources.erLoadRecoverPackage);
                }
                else if (MsgConfirm.Show(Resources.mConfirmRecoverStartAtShip) == MessageBoxResult.Yes)
                    this.StartPrepareDB();
            }
            else
            {
                // In reimport the blocked check runs directly on the UI thread and, unlike the
                // full path, returns without closing the window.
                if (this.CheckIfDBIsBlocked())
                {
                    AppManager.WriteLog("Current database is blocked by dataexchange or updating. Recovering is interrapted.");
                    MsgInformation.Show(Resources.mCantRecoveringBecauseDataExchage);
                    return;
                }

                else
                    this.PreparePackage();
            }
        }

        public bool CanSelectRecoveringAnswerPackage()
        {
            // Whitespace-only paths count as absent.
            return !String.IsNullOrWhiteSpace(this.RecoveringPackagePath);
        }

        public bool CanStartRecovery()
        {
            // Start needs only the answer path, which can be chosen only after a recovery package
            // path exists.
            return !String.IsNullOrWhiteSpace(this.RecoveringAnswerPackagePath);
        }

        protected override bool WindowViewModel_OnClosingWindow()
        {
            // Closing is refused without a message while any of the four workers runs. Each
            // completion handler's CloseView still works, because BackgroundWorker clears IsBusy
            // before it raises RunWorkerCompleted.
            if (this._BackgroundWorker_CheckIfHasDB.IsBusy || this._BackgroundWorker_RestoreDB.IsBusy || this._BackgroundWorker_UpdateDB.IsBusy || this._BackgroundWorker_LoadPackage.IsBusy)
                return false;

            return base.WindowViewModel_OnClosingWindow();
        }
        #endregion private methods

    }
}
