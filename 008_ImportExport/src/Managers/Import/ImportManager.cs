using System;
using ImportExport.SerializableEntities;
using BaseApplicationClasses;
using BaseLib;
using DBServices.EI.Services;

namespace ImportExport.Managers.Import
{
    /// <summary>
    /// Import methods
    /// </summary>
    public class ImportManager
    {
        #region Variables

        /// <summary>
        /// The number of the package to be imported
        /// </summary>
        public int PackageNumber;

        /// <summary>
        /// Id of ship
        /// </summary>
        private int? _ShipId;

        /// <summary>
        /// Re-import is needed
        /// </summary>
        private bool _IsReimport;

        /// <summary>
        /// Current package
        /// </summary>
        SerializablePackage _Package;

        /// <summary>
        /// Manager for setup and checking formats for import/export data
        /// </summary>
        VersionInfoManager VersionManager;

        /// <summary>
        /// Import package path for import data
        /// </summary>
        string _PathToPackage;

        /// <summary>
        /// Error on package prepare
        /// </summary>
        public ErrorTypeOnPrepareImport Error = ErrorTypeOnPrepareImport.None;

        /// <summary>
        /// Import error
        /// </summary>
        public ErrorTypeOnImportExecute ImportError = ErrorTypeOnImportExecute.None;

        #endregion Variables
 
        #region Preparation

        /// <summary>
        /// Recovery package being loaded into a new ship database: a new one brings its own number
        /// (the company's), since the ship has no imports to count from.
        /// </summary>
        private bool _IsRecovering;

        /// <summary>
        /// Where the answer to a recovery package is written (StartImport).
        /// </summary>
        private string _RecoveryAnswerPackagePath;

        public ImportManager(string shipNumber, int? shipId, string pathToPackage, bool isRecovering = false)
        {
            _IsRecovering = isRecovering;
            _ShipId = shipId;
            _PathToPackage = pathToPackage;
            try
            {
                // Is need re-import
                int lastLoadedPackage;
                // A zero last package means nothing was imported yet, so the first package is 1
                // even if the zero package is not fully loaded. Example: last 7 fully loaded gives
                // 8; last 7 partly loaded gives 7 again as a re-import.
                if (ExportImportPackageService.IsLastImportPackageFullLoaded(shipId, out lastLoadedPackage) || lastLoadedPackage == 0)
                {
                    // Needn't re-import. It is allowed to load a new package.
                    PackageNumber = lastLoadedPackage + 1;
                    _IsReimport = false;
                }
                else
                {
                    // Perhaps, we need import from data, loaded at first import.
                    PackageNumber = lastLoadedPackage;
                    _IsReimport = true;
                }

                if (_IsRecovering && !_IsReimport)
                    PackageNumber = PackageInfoManager.GetPackageInfo(pathToPackage).PackageNumber;

                // Versions check 
                VersionManager = new VersionInfoManager(pathToPackage);

                // Prepare information, which will be loaded.
                _Package = PackageFormer.GetPackage(shipNumber, pathToPackage, _IsReimport, VersionManager, PackageNumber, out Error);

                // Prepare errors are only logged here; callers read Error and get null from
                // GetStatistic.
                if (Error != ErrorTypeOnPrepareImport.None)
                    AppManager.WriteLog(string.Format("Error in prepare of importing data: {0} (path: {1})", Error.ToString(), pathToPackage));
            }
            catch (Exception ex)
            {
                // Loading error
                AppManager.WriteLog(ex, "Error in prepare of importing data!");
                // Any exception during preparation leaves _Package possibly null and
                // VersionManager possibly unset, so later calls must check Error first.
                Error = ErrorTypeOnPrepareImport.LoadingFailed;
            }
        }

        public string GetStatistic()
        {
            try
            {
                if (Error == ErrorTypeOnPrepareImport.None)
                {
                    // There is no errors
                    if (!_IsReimport)
                    {
                        // No need for re-import: is allowed to load a new package
                        return PackageStatistic.GetTextForImport(_Package, _PathToPackage);                        
                    }

                    // Repeated loading the previous package 
                    return PackageStatistic.GetTextForReimport(_ShipId, _Package, _PathToPackage);
                }
                // Null means there is no statistic because preparation failed; exceptions here
                // also yield null.
                return null;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in show package statistic!");
                return null;
            }
        }
        #endregion Preparation

        #region Import to DB

        public BaseLib.ProgramVersion GetMinVersionForImport()
        {
            // Throws if the constructor failed before VersionManager was created.
            return VersionManager.PackageMinVersionForImport;
        }

        public int GetSelectedPackageNumber()
        {
            // Zero stands for no prepared package.
            return _Package == null ? 0 : _Package.PackageNumber;
        }

        /// <summary>
        /// Import of a recovery package, whose steps write the answer to recoveryAnswerPackagePath.
        /// </summary>
        public bool StartImport(string path, string recoveryAnswerPackagePath)
        {
            _RecoveryAnswerPackagePath = recoveryAnswerPackagePath;
            return StartImport(path);
        }

        /// <summary>
        /// Start execute process of import data
        /// </summary>
        /// <param name="path">Path to the folder with package data</param>
        public bool StartImport(string path)
        {
            bool startReimport;
            // Only a partly loaded package at the expected number switches to re-import; every
            // other error just returns false.
            ImportError = ImportPrepare(path, out startReimport);
            if (ImportError == ErrorTypeOnImportExecute.None)
                return Import(path);
            else if (startReimport)
            {
                return StartReimport(path);
            }
            return false;            
        }

        /// <summary>
        /// Preparation for the import operation with a check for the new data in db.
        /// </summary>
        ErrorTypeOnImportExecute ImportPrepare(string path, out bool startReimport)
        {
            try
            {
                startReimport = false;

                int packageNumber;
                // The database state is read again because another user may have imported since
                // this manager was built.
                var isLastPachageLoaded = ExportImportPackageService.IsLastImportPackageFullLoaded(_ShipId, out packageNumber);
                
                // Equal numbers here mean the package chosen in the constructor is already
                // recorded in the database.
                if (packageNumber == PackageNumber)
                {
                    if (!isLastPachageLoaded)
                    {
                        // Last loading was unsuccessful - start re-import
                        // Import this packege again
                        startReimport = true;
                        // FailedPreparation is also returned on exceptions; startReimport is what
                        // tells the caller to retry as a re-import.
                        return ErrorTypeOnImportExecute.FailedPreparation;
                    }

                    // There is no need to load new package
                    PackageNumber = packageNumber;
                    return ErrorTypeOnImportExecute.SomebodyLoadedPackage;
                }
                else if (packageNumber > PackageNumber)
                {
                    // Somebody had import in db before select and start import
                    PackageNumber = packageNumber;
                    // A higher number in the database means a newer package was imported in
                    // between; this one must not be loaded.
                    return ErrorTypeOnImportExecute.SomebodyLoadedPackage;
                }

                return ErrorTypeOnImportExecute.None;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in preparation for importing data!");
                startReimport = false;
                return ErrorTypeOnImportExecute.FailedPreparation;
            }
        }

        /// <summary>
        /// Import data to the DB
        /// </summary>
        bool Import(string path)
        {
            // Only one import or re-import may run at a time; when the flag cannot be set the
            // method fails with SomebodyStartsOtherOperation.
            if (GlobalIEManager.Set_IsImportRunning())
            {
                // Local time despite the name; the same value is passed to both saving and step
                // execution.
                var finishWorkUtcTime = DateTime.Now; 

                try
                {
                    // Save information about import in the DB
                    var package = ImportPackageSaver.SavePacket(path, finishWorkUtcTime, _Package, _ShipId, VersionManager);

                    // Perform all steps to write data to the database.
                    if (package.ExecutedPercent < 100)
                        ImportStepExecuter.ExecuteSteps(package, _Package, finishWorkUtcTime, VersionManager, path, _RecoveryAnswerPackagePath);

                    return true;
                }
                catch (Exception ex)
                {
                    AppManager.WriteLog(ex, "Error in importing data!");
                    ImportError = ErrorTypeOnImportExecute.FailedExecution;
                    return false;
                }
                finally
                {
                    // The running flag is released on both success and failure so later imports
                    // are not blocked.
                    GlobalIEManager.Set_IsImportNotRunning();
                }
            }
            
            // Another operation is already running
            ImportError = ErrorTypeOnImportExecute.SomebodyStartsOtherOperation;
            return false;
        }
        #endregion Import to DB

        #region Reimport to DB

        /// <summary>
        /// Re-import execution process.
        /// </summary>
        /// <param name="path">Path to the folder with package data</param>
        public bool StartReimport(string path)
        {
            // The database state is checked again just before re-import.
            ImportError = ReimportPrepare(path);
            if (ImportError == ErrorTypeOnImportExecute.None)
                return Reimport(path);
            return false;            
        }

        /// <summary>
        /// Preparation for the re-import operation with a check for the new data in db.
        /// </summary>
        ErrorTypeOnImportExecute ReimportPrepare(string path)
        {
            try
            {
                int packageNumber;
                var isLastPachageLoaded = ExportImportPackageService.IsLastImportPackageFullLoaded(_ShipId, out packageNumber);
                
                // Re-import is allowed only if the last database package is still this number and
                // still not fully loaded.
                if (packageNumber == PackageNumber && !isLastPachageLoaded)
                {
                    // State of loading the last package has not been changed - start importing
                    return ErrorTypeOnImportExecute.None;
                }

                // Somebody loaded new package and we can not load this package again
                PackageNumber = packageNumber; // информация для оповещения пользователя
                return ErrorTypeOnImportExecute.SomebodyLoadedPackage;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in preparation for reimporting data!");
                return ErrorTypeOnImportExecute.FailedPreparation;
            }
        }

        /// <summary>
        /// Re-import data to the DB
        /// </summary>
        bool Reimport(string path)
        {
            // Shares the running flag with Import, so import and re-import exclude each other.
            if (GlobalIEManager.Set_IsImportRunning())
            {
                var finishWorkUtcTime = DateTime.Now; 

                try
                {
                    // Data preparation for the re-import
                    var package = ExportImportPackageService.GetLastImportPackageForReImport(_ShipId, PackageNumber);
                    // Statistics are built from the package record already in the database before
                    // its steps are executed again.
                    PackageStatistic.CreateStatisticForOldImportPackage(_Package, package);

                    // Execute steps again
                    ImportStepExecuter.ExecuteSteps(package, _Package, finishWorkUtcTime, VersionManager, path, _RecoveryAnswerPackagePath);

                    return true;
                }
                catch (Exception ex)
                {
                    AppManager.WriteLog(ex, "Error in reimporting data!");
                    ImportError = ErrorTypeOnImportExecute.FailedExecution;
                    return false;
                }
                finally
                {
                    GlobalIEManager.Set_IsImportNotRunning();
                }
            }

            ImportError = ErrorTypeOnImportExecute.SomebodyStartsOtherOperation;
            return false;
        }
        #endregion Reimport to DB        
    }
}
