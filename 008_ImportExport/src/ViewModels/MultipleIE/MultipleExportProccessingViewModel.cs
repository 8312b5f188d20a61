/*
 * Runs the export of several vessels in a progress window driven by the multiple-data-exchange
 * base view model, supplying the texts, the statistics line and the close behaviour. The service
 * is set up with the vessel list, the target path and a callback, and the export starts in the
 * constructor. When the window closes, the result decides whether the parent view closes too. Any
 * packages meant for the server are then uploaded directly or handed to the uploading view.
 */
using System;
using System.Collections.Generic;
using ImportExport.Managers;
using ImportExport.Managers.ADE;
using ImportExport.Managers.MultipleImportExport;
using ImportExport.Properties;
using UIMessager.Services.Message;
using ImportExport.UI;
using System.Linq;

namespace ImportExport.ViewModels.MultipleIE
{
    using Resources = ImportExport.Properties.Resources;
    public class MultipleExportProccessingViewModel : MultipleDataExchangeProccessingViewModel<MultiExportService>
    {
        #region Fields

        /// <summary>
        /// Callback that closes the view which opened this one. It is invoked only when every
        /// vessel was exported without failures.
        /// </summary>
        private Action _CloseParentView;
        /// <summary>
        /// Set when the window closes, so a caller can read the overall outcome afterwards.
        /// </summary>
        public bool AllExported;

        #endregion

        #region Constructors

        public bool UseUploadingToServer 
        {
            get
            {
                return _Service.UseUploadingToServer;
            }
        }

        /// <summary>
        /// The service must be initialized before RunStartOperation, because the run reads the
        /// vessels, path and callback set here.
        /// </summary>
        public MultipleExportProccessingViewModel(List<UI.UI_VesselForExport> vessels, bool fastExport, string path, Action closeParentView)
            : base(fastExport)
        {
            _Service.Initialize(fastExport, vessels, path, OnExportPackageLoaded);
            _CloseParentView = closeParentView;
            RunStartOperation();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Invoked by the service when a package finishes loading, so the displayed package path
        /// refreshes.
        /// </summary>
        void OnExportPackageLoaded()
        {
            RaisePropertyChanged(() => PackagePath);
        }

        protected override string GetStatisticString()
        {
            bool hasDataForExportExecuting;
            // When the admin settings forbid file export, exportFiles is false and file content is
            // left out of the statistics. The has-data flag is not used here.
            return PackageStatistic.GetTextForExport(_Service.Package, out hasDataForExportExecuting, !Services.ADESettings.AdminSettings.NoFileExport);
        }

        #endregion

        #region Overrides

        protected override string GetMsg_FailedOne
        {
            get { return Resources.erFailedPackageLoad_MultiExport; }
        }

        protected override void OnFailedExecuteSingle()
        {
            MsgError.Show(GetMsg_FailedOne);
        }

        protected override string GetMsg_EndSuccessfull()
        {
            return Resources.txtMultiExportSuccessful;
        }

        protected override string GetMsg_EndSomeFailed()
        {
            return Resources.txtMultiExportSomeFailed;
        }

        protected override string GetMsg_EndCancel()
        {
            return Resources.txtMultiExportCancel;
        }

        protected override string GetMsg_QuestionAboutCancel()
        {
            return Resources.mCancelExporting;
        }

        protected override string GetMsg_HeaderText
        {
            get
            {
                // Math.Min keeps the counter from passing the total once every vessel is done.
                // Example: with 3 vessels and 3 processed it shows 3 of 3 instead of 4 of 3.
                return String.Format(Resources.txtMultiExportingText, _Service.VesselName, Math.Min(_Service.ProccessedNumber + 1, _Service.AllNumber), _Service.AllNumber);
            }
        }

        protected override string GetMsg_WaitStopped()
        {
            return Resources.txtExecutingOfStopExport;
        }

        protected override string GetMsg_Wait()
        {
            return Resources.txtExecutingOfExport;
        }

        protected override void WindowViewModel_OnClosedWindow()
        {
            // A run counts as fully exported only if every vessel was processed and none failed. A
            // cancelled or partly failed run keeps the parent view open.
            AllExported = _Service.ProccessedNumber == _Service.AllNumber && _Service.FailedProccessingNumber == 0;

            if (AllExported && _CloseParentView != null)
                _CloseParentView();

            if (_Service.PackagesForUpload.Count > 0)
            {
                // If every package passes the size check, the packages are uploaded at once.
                // Otherwise the uploading view opens so the user can deal with the packages.
                if (PackageSizeManager.AllPackagesArePassed(_Service.PackagesForUpload))
                {
                    GlobalIEManager.UploadManager.Upload(_Service.PackagesForUpload);
                }
                else
                    ViewCreator.UploadingPackagesView_Show(_Service.PackagesForUpload, false);
            }
        }
        #endregion
    }
}
