/*
 * Uploads export packages to the ADE service and finds packages in the local upload folder that
 * the server does not yet have. Upload either starts the upload worker or, while an upload is
 * running, adds the packages to the view model's queue. Packages that fail, are cancelled, or meet
 * an unreachable server are queued again. CheckForUploading runs a second worker that scans the
 * folder, asks the service which packages are missing, and queues them. CancelAllAsync cancels
 * both workers. Packages the user chose not to send are then moved to a chosen folder, and the
 * waiting callback is told once both workers are idle.
 */
using BaseLib;
using static ImportExport.Services.ADESettings;
using ImportExport.UI;
using ImportExport.ViewModels.ADE;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;

namespace ImportExport.Managers.ADE
{
    public class ADEUploadManager : ADEConnectionManager
    {
        /// <summary>
        /// A new TEMP_MARINER is built on each read. GetPackagesInFolder compares scanned paths
        /// against this value.
        /// </summary>
        public static string UploadDirectory
        {
            get { return new BaseLib.TEMP_MARINER("ADE\\upload", false).DirName; }
        }

        #region BackgroundWorkerLogic
        private List<UI_UploadingPackage> _UploadingList;
        /// <summary>
        /// Assigning a list resets ProcessedNumber to 0 and sets Number to the list's count, or 0
        /// for null, so progress restarts with each batch.
        /// </summary>
        private List<UI_UploadingPackage> UploadingList
        {
            get { return _UploadingList; }
            set 
            { 
                _UploadingList = value;
                Uploading_ADEInfoVM.ProcessedNumber = 0;
                Uploading_ADEInfoVM.Number = value != null ? value.Count : 0;
            }
        }
        private BackgroundWorker _BackgroundWorker_Uploading;
        private BackgroundWorker _BackgroundWorker_CheckForUploading;
        #endregion

        internal Uploading_ADEInfoViewModel Uploading_ADEInfoVM;

        public ADEUploadManager()
            : base()
        {
            // The view model's cancel action stops only the upload worker, not the check worker.
            Uploading_ADEInfoVM = new Uploading_ADEInfoViewModel(() => CancelUploadingWorking());

            _BackgroundWorker_Uploading = new BackgroundWorker();
            _BackgroundWorker_Uploading.WorkerSupportsCancellation = true;
            _BackgroundWorker_Uploading.DoWork += new DoWorkEventHandler(_BackgroundWorker_Uploading_DoWork);
            _BackgroundWorker_Uploading.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_BackgroundWorker_Uploading_RunWorkerCompleted); 

            _BackgroundWorker_CheckForUploading = new BackgroundWorker();
            _BackgroundWorker_CheckForUploading.WorkerSupportsCancellation = true;
            _BackgroundWorker_CheckForUploading.DoWork += new DoWorkEventHandler(_BackgroundWorker_CheckForUploading_DoWork);
            _BackgroundWorker_CheckForUploading.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_BackgroundWorker_CheckForUploading_RunWorkerCompleted);
        }


        public void UploadAndClearListForUpload(List<UI_UploadingPackage> packages)
        {
            Uploading_ADEInfoVM.Clear();
            Upload(packages);
        }

        public void Upload(List<UI_UploadingPackage> packages)
        {
            // Starting the busy worker again would throw InvalidOperationException, so packages
            // that arrive during an upload are only queued.
            if (Uploading_ADEInfoVM.IsUploading)
                Uploading_ADEInfoVM.AddToDataForUpload(packages);
            else
                StartUpload(packages);
        }

        public void OnCancelUploadPackages(List<UI_UploadingPackage> packages)
        {
            // Rejected packages are only queued and are never uploaded here.
            Uploading_ADEInfoVM.AddToDataForUpload(packages);
        }

        public void CheckForUploading()
        {
            // No check runs when server export is unavailable or in Manual mode.
            if (!AccessManager.IsExportToServer_available)
                return;

            if (AdminSettings.ExportMode == DataChangeMode.Manual)
                return;

            if (!_BackgroundWorker_CheckForUploading.IsBusy)
                _BackgroundWorker_CheckForUploading.RunWorkerAsync();
        }

        private void StartUpload(List<UI_UploadingPackage> packages)
        {
            // IsUploading is set before the worker starts, so Upload calls that arrive in the
            // meantime are queued. The list is assigned before RunWorkerAsync, because DoWork
            // reads it.
            Uploading_ADEInfoVM.IsUploading = true;
            UploadingList = packages;
            _BackgroundWorker_Uploading.RunWorkerAsync();
        }

        private void _BackgroundWorker_Uploading_DoWork(object sender, DoWorkEventArgs e)
        {
            // If the ping fails, the connection is marked as lost, the whole list is queued again,
            // and the result is false.
            if (ADEService.Ping())
            {
                ConnectionStateChanged(false);

                var isSuccessUploadAll = true;
                foreach (var packet in UploadingList)
                {
                    // Cancellation is honoured only outside Auto mode. After a cancel, the loop
                    // keeps going and queues every remaining package instead of uploading it.
                    if (AdminSettings.ExportMode != DataChangeMode.Auto && _BackgroundWorker_Uploading.CancellationPending)
                    {
                        e.Cancel = true;
                        isSuccessUploadAll = false;
                        Uploading_ADEInfoVM.AddToDataForUpload(packet);
                    }
                    else
                    {
                        var res = ADEService.UploadPackage(packet.IMO, packet.Vessel, packet.PackageNumber, packet.FileName, packet.CreateDate, packet.Path);
                        if (res)
                        {
                            // Only files from the default upload directory are deleted after a
                            // successful upload; files from a folder the user chose are kept.
                            if (!packet.FromUserSelectedFolder)
                                FileManager.DeleteFile(packet.Path);
                            Logger.WriteLog(string.Format("Uploading is successfull ({0})!", packet.Path));
                            Uploading_ADEInfoVM.ProcessedNumber += 1;
                        }
                        else
                        {
                            Logger.WriteLog(string.Format("Uploading is FAILED ({0})!", packet.Path));
                            isSuccessUploadAll = false;
                            Uploading_ADEInfoVM.AddToDataForUpload(packet);
                        }
                    }
                }

                // True only if every package was uploaded. For example, with 3 packages where the
                // second fails, the result is false, ProcessedNumber is 2, and one package is
                // queued again.
                e.Result = isSuccessUploadAll;
            }
            else
            {
                ConnectionStateChanged(true);
                Uploading_ADEInfoVM.AddToDataForUpload(UploadingList);
                e.Result = false;
            }
        }

        /// <summary>
        /// e.Result is read only when the run was not cancelled and raised no error. Otherwise,
        /// reading the result would throw.
        /// </summary>
        private void _BackgroundWorker_Uploading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                Uploading_ADEInfoVM.IsFailedToUpload = e.Error != null || !((bool)e.Result);
            }

            // Both flags are reset whatever the outcome.
            Uploading_ADEInfoVM.IsUploading = false;
            Uploading_ADEInfoVM.IsCanceledUploading = false;

            // A non-null callback means CancelAllAsync is waiting on this worker. Unsent packages
            // are moved out first, and then the waiter is told once no worker is still running.
            if (OnCancelAllFineshed != null)
            {
                SavingPackagesAtFolder();
                if (!_BackgroundWorker_CheckForUploading.IsBusy)
                    CallOnCancelAllFineshed(false);
            }
        }

        /// <summary>
        /// Does nothing unless the view model holds packages for replacement. The folder dialog
        /// repeats until a folder is chosen, so the user cannot skip it. The queue is cleared
        /// afterwards, including entries whose move failed.
        /// </summary>
        private void SavingPackagesAtFolder()
        {
            if (Uploading_ADEInfoVM.HasPackagesForReplase)
            {
                string destinationFolder = null;
                while (destinationFolder == null)
                {
                    destinationFolder = BaseLib.FileDialogManager.ChooseDirectory(null, true, Properties.Resources.txtSelectFolderForNotUploadedPackets_Abort);
                }
                foreach (var i in Uploading_ADEInfoVM.PackagesForReplace)
                {
                    if(FileManager.ReplaceFile(i.Path, destinationFolder))
                        Logger.WriteLog(string.Format("The user does not want to upload file ({0}) to the server. The file is moved to a folder {1}", i.Path, destinationFolder));
                }
                
                Uploading_ADEInfoVM.DataForUpload = null;
            }
        }

        private void CancelUploadingWorking()
        {
            // Requests cancellation of the upload worker only.
            if (_BackgroundWorker_Uploading.IsBusy)
                _BackgroundWorker_Uploading.CancelAsync();
        }

        private void _BackgroundWorker_CheckForUploading_DoWork(object sender, DoWorkEventArgs e)
        {
            // Queues missing packages only when the server answers. The result is true unless
            // listing them raised an error, and the completion handler does not read it.
            if (ADEService.Ping())
            {
                ConnectionStateChanged(false);

                bool hasError;
                var pacakagesList = GetNotUploaded(_BackgroundWorker_CheckForUploading, e, out hasError);
                if (pacakagesList != null && pacakagesList.Count > 0)
                    Uploading_ADEInfoVM.AddToDataForUpload(pacakagesList);
                e.Result = !hasError;
            }
            else
            {
                ConnectionStateChanged(true);
                e.Result = false;
            }
        }

        /// <summary>
        /// Tells a waiting CancelAllAsync that this run is done, if no upload is still running.
        /// Nothing else is done with the result.
        /// </summary>
        private void _BackgroundWorker_CheckForUploading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (OnCancelAllFineshed != null && !_BackgroundWorker_Uploading.IsBusy)
                CallOnCancelAllFineshed(false);
        }

        private void CancelCheckForUploadingWorking()
        {
            // Requests cancellation of the check worker only if it is running.
            if (_BackgroundWorker_CheckForUploading.IsBusy)
                _BackgroundWorker_CheckForUploading.CancelAsync();
        }

        public void ADESettingsChanged()
        {
            // Turning server export off empties the queue. Otherwise a check starts, subject to
            // CheckForUploading's own guards.
            if (!AccessManager.IsExportToServer_available)
            {
                Uploading_ADEInfoVM.DataForUpload = null;
            }
            else
                CheckForUploading();
        }
        #region CheckForNotUploading
        
        public static List<UI_UploadingPackage> GetNotUploaded(BackgroundWorker bg, DoWorkEventArgs e, out bool hasError)
        {
            // Scans the default upload directory.
            return GetNotUploaded(UploadDirectory, bg, e, out hasError);
        }
        /// <summary>
        /// hasError is set to true only when an exception escapes. A null result also means the
        /// service returned null or the run was cancelled. A failure to read one package's date is
        /// logged and that package is kept.
        /// </summary>
        public static List<UI_UploadingPackage> GetNotUploaded(string path, BackgroundWorker bg, DoWorkEventArgs e, out bool hasError)
        {
            try
            {
                hasError = false;
                var packagesInFolder = GetPackagesInFolder(path, bg, e);

                var notUploaded = ADEService.CheckIfPackagesAreUploaded(packagesInFolder);
                if (notUploaded != null)
                {
                    foreach (var packInfo in notUploaded)
                    {
                        // Cancellation is checked once per package. e is touched only when bg is
                        // set, so both may be null together.
                        if (bg != null && bg.CancellationPending)
                        {
                            e.Cancel = true;
                            return null;
                        }

                        // DateTime.MinValue marks a package whose info had no creation date. The
                        // date is then read from the deserialized package instead.
                        if (packInfo.CreateDate == DateTime.MinValue)
                        {
                            try
                            {
                                var curPackage = PackageSerializationManager.Deserialize(packInfo.Path);
                                if (curPackage != null)
                                    packInfo.SetDate(curPackage.CreateDate);
                            }
                            catch (Exception ex)
                            {
                                BaseLib.AppManager.WriteLog(ex, string.Format("Can't set create date for uploading package (path: {0})!", packInfo.Path));
                            }
                        }
                    }

                    return notUploaded;
                }

                return null;
            }
            catch (Exception ex)
            {
                BaseLib.AppManager.WriteLog(ex, "Can't get not uploaded packages!");
                hasError = true;
                return null;
            }
        }

        /// <summary>
        /// Lists the export files in the folder, reads each one's package info, and keeps only
        /// packages for this company. Returns an empty list for a folder with no matches, and null
        /// if cancelled.
        /// </summary>
        private static List<UI_UploadingPackage> GetPackagesInFolder(string path, BackgroundWorker bg, DoWorkEventArgs e)
        {
            List<UI_UploadingPackage> packages = new List<UI_UploadingPackage>();
            
            // A wildcard pattern in Directory.GetFiles can also match longer extensions, so the
            // EndsWith filter keeps only exact matches.
            var filesList = Directory.GetFiles(path, "*" + Module.EXPORT_EXTENTION).Where(str => str.EndsWith(Module.EXPORT_EXTENTION)).ToList();
            if (filesList != null && filesList.Count() > 0)
            {
                foreach (var i in filesList)
                {
                    if (bg != null && bg.CancellationPending)
                    {
                        e.Cancel = true;
                        return null;
                    }

                    var packInfo = PackageInfoManager.GetPackageInfo(i);
                    if (packInfo != null)
                    {
                        var createDate = packInfo.CreateDate.HasValue ? packInfo.CreateDate.Value : DateTime.MinValue;
                        
                        int size;
                        try
                        {
                            // The length is cast to int. A file whose size cannot be read is
                            // logged and skipped.
                            size = (int)(new FileInfo(i).Length);
                        }
                        catch (Exception ex)
                        {
                            AppManager.WriteLog(ex, string.Format("Can't get size of available for upload package (path: {0})!", i));
                            continue;
                        }

                        // The last argument is true when the scanned folder is not exactly the
                        // default upload directory, by string comparison. That marks the file as
                        // user-selected, so a successful upload will not delete it.
                        packages.Add(new UI_UploadingPackage(packInfo.ShipName, packInfo.ShipNumber, packInfo.PackageNumber, size, i, createDate, path != UploadDirectory));
                    }
                }
                
                packages = PackageManager.GetPakagesOnlyForThisCompany<UI_UploadingPackage>(packages);
            }

            return packages;
        }

        #endregion

        /// <summary>
        /// While an upload is running, this stores the callback, cancels both workers, and returns
        /// false. Moving unsent packages then happens in the upload completion handler. Otherwise
        /// unsent packages are moved now, which may show a folder dialog. After that, a running
        /// check is cancelled with the callback stored, and false is returned. True means nothing
        /// was running.
        /// </summary>
        internal bool CancelAllAsync(Action<bool> onCancelAllFineshed)
        {
            if (_BackgroundWorker_Uploading.IsBusy)
            {
                OnCancelAllFineshed = onCancelAllFineshed;
                _BackgroundWorker_Uploading.CancelAsync();

                if (_BackgroundWorker_CheckForUploading.IsBusy)
                    _BackgroundWorker_CheckForUploading.CancelAsync();

                return false;
            }
            else
            {
                SavingPackagesAtFolder();

                if (_BackgroundWorker_CheckForUploading.IsBusy)
                {
                    OnCancelAllFineshed = onCancelAllFineshed;
                    _BackgroundWorker_CheckForUploading.CancelAsync();

                    return false;
                }
            }

            return true;
        }

        internal bool AsyncActionIsRunning()
        {
            // Either worker being busy counts as running.
            return _BackgroundWorker_Uploading.IsBusy || _BackgroundWorker_CheckForUploading.IsBusy;
        }
    }
}
