using System;
using System.Collections.Generic;
using System.IO;
using BaseLib;
using ImportExport.Managers.Import;
using ImportExport.Services;
using ImportExport.UI;

namespace ImportExport.Managers.MultipleImportExport
{
    /// <summary>
    /// Пакетный импорт (несколько пакетов): the packages are imported in the order given, and each
    /// imported package file is moved to the folder of processed packages.
    /// </summary>
    public class MuliImportService : MultiDataExchangeService
    {
        private List<UI_PackageForImport> _Packages;

        /// <summary>
        /// Import manager of the current package, null until it is loaded.
        /// </summary>
        internal ImportManager ImportManager;

        /// <summary>
        /// Must run before processing starts.
        /// </summary>
        internal void Initialize(bool fastExecuting, List<UI_PackageForImport> packages)
        {
            FastExecuting = fastExecuting;
            _Packages = packages;
            AllNumber = _Packages.Count;
        }

        /// <summary>
        /// Текущий обрабатываемый пакет; after the last one it stays at the last package.
        /// </summary>
        private UI_PackageForImport _CurrentPackage
        {
            get { return _Packages[ProccessedNumber < AllNumber ? ProccessedNumber : AllNumber - 1]; }
        }

        internal string VesselName
        {
            get { return _CurrentPackage.Name; }
        }

        internal int PackageNumber
        {
            get { return _CurrentPackage.PackageNumber; }
        }

        public override string PackagePath
        {
            get { return AllNumber == 0 ? null : _CurrentPackage.PathToFile; }
        }

        protected override bool LoadPackage()
        {
            ImportManager = null;
            try
            {
                // The vessel of a package is known by IMO on both sides; at the company its id
                // comes from the package list.
                var manager = new ImportManager(_CurrentPackage.IMO, _CurrentPackage.IdShip, PackagePath);
                if (manager.Error != ErrorTypeOnPrepareImport.None)
                    return false;
                ImportManager = manager;
                return true;
            }
            catch (Exception exc)
            {
                AppManager.WriteLog(exc, "Error in load package for import!");
                return false;
            }
        }

        protected override bool ExecuteForSingle()
        {
            var result = ImportManager.StartImport(PackagePath);
            if (result)
                Logger.WriteLog(string.Format("Import for {0}({1}) #{2} is successfull (path: {3})!", _CurrentPackage.Name, _CurrentPackage.IMO, _CurrentPackage.PackageNumber, PackagePath), false);
            else
                Logger.WriteLog(string.Format("Import for {0}({1}) #{2} is FAILED: {3} (path: {4})!", _CurrentPackage.Name, _CurrentPackage.IMO, _CurrentPackage.PackageNumber, ImportManager.ImportError, PackagePath), false);
            return result;
        }

        /// <summary>
        /// The imported file leaves the import folder for the processed-packages folder; without
        /// such a folder it stays, and later listings skip it by its number.
        /// </summary>
        internal override void OnSuccessfullExecuteSingle()
        {
            var folder = ModuleSettings.UserSettings.CommonAppSettings.ProcessedFolderName;
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder) && FileManager.ReplaceFile(PackagePath, folder))
                Logger.WriteLog(string.Format("The imported package ({0}) is moved to the folder {1}", PackagePath, folder), false);
        }
    }
}
