/*
 * Runs export once per vessel in a prepared list and collects packages that may later be uploaded
 * to the server. Initialize must run first, because it sets the vessel list, the count, the target
 * folder and the upload list. For each vessel, the base drives the steps: LoadPackage builds the
 * package, ExecuteForSingle saves it and logs the outcome, and OnSuccessfullExecuteSingle queues
 * the saved package for upload. The shared fields _PackageForUpload and Package carry state
 * between these steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BaseLib;
using ImportExport.Managers.Export.PackageSaver;
using ImportExport.Managers.Export;

using ImportExport.Managers.ADE;
using DBServices;
using ImportExport.Services;
using ImportExport.UI;

namespace ImportExport.Managers.MultipleImportExport
{
    /// <summary>
    /// Пакетный экспорт (несколько пакетов)
    /// </summary>
    public class MultiExportService : MultiDataExchangeService
    {
        /// <summary>
        /// AllNumber is taken from the list length once, here. Entries added to the list later do
        /// not change it.
        /// </summary>
        internal void Initialize(bool fastExecuting, List<UI_VesselForExport> vessels, string path, Action onExportPackageLoaded)
        {
            OnExportPackageLoaded = onExportPackageLoaded;
            FastExecuting = fastExecuting;
            _Vessels = vessels;
            AllNumber = _Vessels.Count;
            _ExportFolder = path;
            PackagesForUpload = new List<UI_UploadingPackage>();
        }
        private Action OnExportPackageLoaded;
        /// <summary>
        /// Текущий обрабатываемый пакет (экспортируемый пакет в обрабатываемом списке)
        /// </summary>
        private UI_VesselForExport _CurrentPackage
        {
            // The index is clamped to the last vessel once the processed count reaches the total.
            // For example, with 3 vessels and ProccessedNumber 3, the index is 2. An empty list
            // gives index -1 and an exception.
            get { return _Vessels[ProccessedNumber < AllNumber ? ProccessedNumber : AllNumber - 1]; }
        }

        /// <summary>
        /// Id текущего обрабатываемого судна
        /// </summary>
        private int? VesselId
        {
            // A vessel Id of 0 becomes null, and that null is what PackageLoader and
            // ExportPackageSaver receive.
            get { return _CurrentPackage.Vessel.Id != 0 ? ((int?)_CurrentPackage.Vessel.Id) : null; }
        }

        /// <summary>
        /// Название текущего обрабатываемого судна
        /// </summary>
        internal string VesselName
        {
            get { return _CurrentPackage.Vessel.Name; }
        }

        private List<UI_VesselForExport> _Vessels;
        private UI_UploadingPackage _PackageForUpload;
        private string _ExportFolder;

        /// <summary>
        /// Возможна отправка файлов на сервер АДЭ
        /// </summary>
        public bool UseUploadingToServer
        {
            get { return AccessManager.IsExportToServer_available; }
        }

        /// <summary>
        /// Список экспортированных пакетов для отправки.
        /// Отправка производится отдельно (не во время экспорта), т.к. при экспорте в другом потоке нельзя менять контекст UI сообщений,
        /// и клиент перестанет покапать сообщения (пользователь перестанет видеть сообщения на экране).
        /// </summary>
        internal List<UI_UploadingPackage> PackagesForUpload;

        /// <summary>
        /// Пакет, подготовленный к отправке. Используется для получения номера пакета в имени файла.
        /// </summary>
        internal SerializableEntities.SerializablePackage Package;

        public override string PackagePath
        {
            get
            {
                // This returns null until a package is loaded and a folder is set. Otherwise the
                // file name comes from the package number and the current vessel's name, placed
                // inside the export folder.
                return Package == null || _ExportFolder == null
                    ? null
                    : Path.Combine(_ExportFolder, ExportPackageSaver.GetDefaultFileName(Package.PackageNumber, _CurrentPackage.Vessel.Name));
            }
        }

        protected override bool LoadPackage()
        {
            // Package is cleared first so that a failed or throwing load does not leave the
            // previous vessel's package behind for PackagePath.
            Package = null;
            try
            {
                Package = new PackageLoader(VesselId, null, null, FastExecuting).Package;
                if(Package == null)
                    return false;
                // The callback runs only after a package was loaded. An exception thrown inside it
                // is caught below, logged, and makes the load fail.
                if (OnExportPackageLoaded != null)
                    OnExportPackageLoaded();
            }
            catch (Exception exc)
            {
                AppManager.WriteLog(exc, "Error in load package for export!");
                return false;
            }

            return true;
        }
        protected override bool ExecuteForSingle()
        {
            ExportPackageSaver exportPackageSaver = new ExportPackageSaver(VesselId);
            // When uploading is available, no file path is passed in; FinishExport may set it
            // through ref, and that path is later stored with the upload entry.
            var path = UseUploadingToServer ? null : PackagePath;
            int fileSize;
            // The second argument allows writing the file unless the admin setting NoFileExport is
            // on. FinishExport also reports the file size through fileSize.
            var result = exportPackageSaver.FinishExport(ref path, !ImportExport.Services.ADESettings.AdminSettings.NoFileExport, out fileSize);

            switch (result)
            {
                case ExportPackageSaver.ExpoertResult.Successfull:
                    // The format arguments are path, name, number and package number, matched by
                    // index. The path is printed last even though it is argument 0.
                    Logger.WriteLog(string.Format("Export for {1}({2}) #{3} is successfull (path: {0})!", path, _CurrentPackage.Vessel.Name, _CurrentPackage.Vessel.Number, exportPackageSaver.PackageNumber), false);
                    break;
                case ExportPackageSaver.ExpoertResult.IsBlocked:
                    Logger.WriteLog(string.Format("Export for {0}({1}) is NOT EXECUTED, because database is blocked by somebody!", _CurrentPackage.Vessel.Name, _CurrentPackage.Vessel.Number), false);
                    break;
                case ExportPackageSaver.ExpoertResult.OtherError:
                    Logger.WriteLog(string.Format("Export for {1}({2}) is FAILED! (path: {0})", path, _CurrentPackage.Vessel.Name, _CurrentPackage.Vessel.Number), false);
                    break;
                default:
                    break;
            }

            // An upload entry is made only for a successful export when uploading is available.
            // The field is not cleared on failure, so it keeps the last successful vessel's entry.
            if (result == ExportPackageSaver.ExpoertResult.Successfull && UseUploadingToServer)
                _PackageForUpload = new UI_UploadingPackage(_CurrentPackage.Vessel.Name, _CurrentPackage.Vessel.Number, exportPackageSaver.PackageNumber, fileSize, path, exportPackageSaver.PackageCreateDate, false);

            return result == ExportPackageSaver.ExpoertResult.Successfull;
        }

        internal override void OnSuccessfullExecuteSingle()
        {
            // This adds the entry that ExecuteForSingle prepared, so it must run after a
            // successful ExecuteForSingle for the same vessel.
            if (UseUploadingToServer)
                PackagesForUpload.Add(_PackageForUpload);
        }
    }
}
