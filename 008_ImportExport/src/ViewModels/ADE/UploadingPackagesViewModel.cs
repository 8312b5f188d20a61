using System.Collections.Generic;
using System.Linq;
using ImportExport.Managers;
using ImportExport.UI;
using ImportExport.Services;

namespace ImportExport.ViewModels.ADE
{
    public class UploadingPackagesViewModel : LoadingPackagesViewModel<UI_UploadingPackage>
    {
        private bool _UploadFromFolder;

        public string SelectedPackagesText
        {
            get
            {
                return IsCompany ? 
                            Properties.Resources.txtSelectPackagesForUploadForShip : 
                            Properties.Resources.txtSelectPackagesForUploadForCompany;
            }
        }

        /// <summary>
        /// uploadFromFolder decides whether unpicked packages are moved away before loading,
        /// whether closing cancels the upload, and which upload call is used.
        /// </summary>
        public UploadingPackagesViewModel(List<UI_UploadingPackage> packages, bool uploadFromFolder) : base(packages)
        {
            _UploadFromFolder = uploadFromFolder;
        }
        protected override int? GetMaxSizeOfSinglePackage()
        {
            return ADESettings.AdminSettings.MaxSizeForExportPackage;
        }
        protected override int? GetMaxSizeOfAllPackages()
        {
            return ADESettings.AdminSettings.MaxSizeForAllExportPackage;
        }
        protected override int GetMaxSizeOfAllPackages_InBytes()
        {
            return ADESettings.AdminSettings.MaxSizeForAllExportPackage_InBytes;
        }

        protected override int GetMaxSizeOfSinglePackage_InBytes()
        {
            return ADESettings.AdminSettings.MaxSizeForExportPackage_InBytes;
        }

        /// <summary>
        /// Returning false stops the load. Any moves done here have already happened by the time
        /// the base class uploads the selected packages.
        /// </summary>
        protected override bool CanExecuteLoad()
        {
            // _UploadFromFolder == true means all packages in folder.
            // all checked packages will be uploaded

            if (AllPackagesIsSelected || _UploadFromFolder)
                return true;

            // here, not all packages are selected and user wants uploading packages from db.
            // all its not selected packages will be moved to selected folder before uploading

            // user does not want to upload all packages, folder needed, in which not selected packages zip will be moved.

            var folder = BaseLib.FileDialogManager.ChooseDirectory(null, true, Properties.Resources.txtSelectFolderForNotUploadedPackets);

            // A cancelled folder dialog aborts the whole load, so no unselected package is moved
            // and nothing is uploaded.
            if (folder == null)
                return false;


            // Each unselected package file is moved out before the upload. A move that reports
            // failure is not logged and does not stop the load, so that file stays in place.
            foreach (var package in Unselected)
            {
                if (BaseLib.FileManager.ReplaceFile(package.Path, folder))
                    Logger.WriteLog(string.Format("The user does not want to upload file ({0}) to the server. The file is moved to a folder {1}", package.Path, folder), false);
            }

            return true;
        }

        /// <summary>
        /// Cancelling only applies to uploads from the database list that are closed without a
        /// completed load. Folder uploads have no pending list to cancel. Always returns true, so
        /// closing is never blocked.
        /// </summary>
        protected override bool WindowViewModel_OnClosingWindow()
        {
            if (!IsCloseView && !_UploadFromFolder)
                GlobalIEManager.UploadManager.OnCancelUploadPackages(AllPackages);

            return true;
        }

        /// <summary>
        /// Folder uploads leave the upload list as it is. Database uploads also clear that list
        /// once the packages are handed over.
        /// </summary>
        protected override void ProcessSelected(List<UI_UploadingPackage> packages)
        {

            if (_UploadFromFolder)
                GlobalIEManager.UploadManager.Upload(packages);
            else
                GlobalIEManager.UploadManager.UploadAndClearListForUpload(packages);
        }
    }
}
