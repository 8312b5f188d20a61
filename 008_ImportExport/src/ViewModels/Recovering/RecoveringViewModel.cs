/*
 * Lets the user pick a ship, enter a code and write a recovery package for that ship to a chosen
 * file. The Create command is enabled only while a ship is selected and the code text is
 * non-empty. Both the selection-change handler and the CodeText setter re-query that condition. On
 * execution the code is checked against the ship number, the ship's last import package must be
 * fully loaded, and the user must confirm and pick a save path. The package is then written on a
 * BackgroundWorker, and its completion handler reports the outcome, opens the folder on success
 * and closes the window either way.
 */
namespace ImportExport.ViewModels.Recovering
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using BaseApplicationClasses.ViewModels;

    using BaseLib;

    using DBServices.UsualEntity;

    using ImportExport.Managers.Recovering;
    
    using Microsoft.Practices.Prism.Commands;

    using Shared;

    using ViewModelBaseSolutions;

    using UIMessager.Services.Message;

    using ImportExport.Properties;
    using FileManager = BaseLib.FileManager;

    public class RecoveringViewModel : WindowViewModel
    {
        #region private fields

        private string _RecoveringPackagePath;

        private bool _IsLoading = false;

        /// <summary>
        /// The view's current item is the ship to recover, read through ShipForRecovering.
        /// </summary>
        private ListCollectionView _VesselList;

        private string _CodeText;

        private ContactInfoViewModel _ContactInfo;

        // background workers
        private BackgroundWorker _BackgroundWorker_CreatePackage;

        #endregion private fields

        #region commands

        public DelegateCommand CreatePackageCommand { get; private set; }

        #endregion commands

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
        
        /// <summary>
        /// ListCollectionView of available vessels.
        /// </summary>
        public ListCollectionView VesselList
        {
            get { return this._VesselList; }
            set
            {
                this._VesselList = value;
                this.RaisePropertyChanged(() => this.VesselList);
            }
        }


        /// <summary>
        /// Null when there is no list, no current item, or the current item is not a Ship, because
        /// the as-cast yields null.
        /// </summary>
        private Ship ShipForRecovering
        {
            get
            {
                return this.VesselList != null && this.VesselList.CurrentItem != null
                    ? this.VesselList.CurrentItem as Ship
                    : null;
            }
        }

        public string CodeText
        {
            get { return this._CodeText; }
            set
            {
                this._CodeText = value;
                this.RaisePropertyChanged(() => this.CodeText);
                // Re-queries CanExecute so the create command turns on or off as the code is
                // typed.
                this.CreatePackageCommand.RaiseCanExecuteChanged();
            }
        }

        public ContactInfoViewModel ContactInfo
        {
            get { return this._ContactInfo; }
            set
            {
                this._ContactInfo = value;
                this.RaisePropertyChanged(() => this.ContactInfo);
            }
        }        

        #region ctors

        public RecoveringViewModel()
        {
            this.VesselList = new ListCollectionView(ShipManager.GetShipList());
            // Without this subscription, choosing another ship would not refresh the command's
            // enabled state.
            this.VesselList.CurrentChanged += this.VesselList_CurrentChanged;

            this.CreatePackageCommand = new DelegateCommand(this.OnCreatePackageCommand_Executed, this.CanExecuteCreatePackageCommand);

            this._BackgroundWorker_CreatePackage = new BackgroundWorker();
            // No DoWork here sets e.Cancel, so e.Cancelled in the completion handler stays false
            // and its body always runs.
            this._BackgroundWorker_CreatePackage.WorkerSupportsCancellation = false;
            this._BackgroundWorker_CreatePackage.DoWork += this.BackgroundWorker_CreatePackage_DoWork;
            this._BackgroundWorker_CreatePackage.RunWorkerCompleted += this.BackgroundWorker_CreatePackage_RunWorkerCompleted;

            this.ContactInfo = new ContactInfoViewModel();
        }
         
        #endregion ctors

        #region private methods

        private void VesselList_CurrentChanged(object sender, EventArgs e)
        {
            this.CreatePackageCommand.RaiseCanExecuteChanged();
        }

        private void OnCreatePackageCommand_Executed()
        {
            // Repeats the CanExecute condition at execution time, so a call while it is false does
            // nothing.
            if (ShipForRecovering == null || String.IsNullOrEmpty(this.CodeText))
                return;

            #region check code

            // The code is validated against the selected ship's number. A failing check shows an
            // error and stops before any file dialog.
            if (!CodeGenerator.CheckCodeAndDateTime(this.CodeText, ShipForRecovering.Number))
            {
                MsgError.Show(Resources.erBadRecoveryCode);
                return;
            }

            int lastImportNumber;
            // Refuses recovery when the ship's last import package is not fully loaded. The out
            // value lastImportNumber names that package in the message.
            if (!RecoverManager.IsLastImportPackageForShipFullLoaded(ShipForRecovering.Id, out lastImportNumber))
            {
                MsgInformation.Show(String.Format(Resources.erNotFullImportedPackageCantDoRecovery, this.ShipForRecovering.Name, lastImportNumber));
                return;
            }

            #endregion check code


            if (MsgConfirm.Show(string.Format(Resources.mConfirmRecoverPackageCreation, this.ShipForRecovering)) == MessageBoxResult.Yes)
            {
                // The path is stored in a field because DoWork and the completion handler read it
                // after this method returns.
                this._RecoveringPackagePath = FileDialogManager.ChooseFileForSaving(RecoverManager.RESTORE_PACKAGE_EXTENSION, RecoverManager.GetDefaultFileName(this.ShipForRecovering), null);

                // An empty path stops here without a message, and the IsBusy check keeps a second
                // run from starting while one is in progress.
                if (!String.IsNullOrEmpty(this._RecoveringPackagePath) && !this._BackgroundWorker_CreatePackage.IsBusy)
                {
                    this._BackgroundWorker_CreatePackage.RunWorkerAsync();
                }
            }
        }

        private bool CanExecuteCreatePackageCommand()
        {
            return this.ShipForRecovering != null && !String.IsNullOrEmpty(this.CodeText);
        }
        
        private void BackgroundWorker_CreatePackage_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set inside DoWork, so the change notification is raised from the worker thread; it
            // is cleared in the completion handler.
            this.IsLoading = true;
            // ShipForRecovering is read again here from the list's current item, not captured when
            // the command ran.
            e.Result = RecoverManager.CreateRecoverPackage(_RecoveringPackagePath, this.ShipForRecovering);
        }

        private void BackgroundWorker_CreatePackage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                // The result is the bool from CreateRecoverPackage; an exception there is treated
                // as a failure.
                bool isSuccess = e.Error == null && (bool)e.Result;
                if (isSuccess)
                {
                    MsgInformation.Show(Resources.mCreateRecoverPackage);
                    // The just-written package's folder is opened only on success.
                    FileManager.OpenFolder(this._RecoveringPackagePath);
                }
                else
                {
                    MsgError.Show(String.Format(Resources.erCreateRecoverPackage, this.ShipForRecovering.Name));                    
                }
                // The loading flag is cleared and the window closed whether creation succeeded or
                // not.
                this.IsLoading = false;
                this.CloseView();
            }
        }

        protected override bool WindowViewModel_OnClosingWindow()
        {
            // BackgroundWorker clears IsBusy before it raises RunWorkerCompleted, so the CloseView
            // call in the completion handler passes this check, while a user close during the work
            // gets the message and false.
            if (this._BackgroundWorker_CreatePackage.IsBusy)
            {
                MsgInformation.Show(Resources.mRecoveringShipNoAbort);
                return false;
            }

            return base.WindowViewModel_OnClosingWindow();
        }
        #endregion private methods
    }
}
