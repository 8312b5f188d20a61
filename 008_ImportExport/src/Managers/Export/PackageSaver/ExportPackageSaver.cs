/*
 * Builds an export package for a ship, or for no ship, writes it to a temporary archive, records
 * it in the database and moves the archive to its destination. FinishExport is the entry point. It
 * takes a global export flag, loads the package through PackageLoader, adds recovery numbers when
 * the saver was built for recovery, then saves the package and moves the archive. _Package stays
 * null until FinishExport loads it, so PackageNumber and PackageCreateDate return 0 and
 * DateTime.MinValue before that. The recovery overload stores the last package number and the
 * answered package, then runs the same steps.
 */
using System;
using System.Linq;
using BaseLib;
using static ImportExport.Services.ModuleSettings;
using Shared;
using System.IO;
using ImportExport.Services;
using DBServices.EI.Export;
using DBServices.EI.Services;
using DBServices.UsualEntity;
using ImportExport.Managers.ADE;
using ImportExport.SerializableEntities;
using DBServices.EI;
using ImportExport.SerializableEntities.Main;



namespace ImportExport.Managers.Export.PackageSaver
{
    public class ExportPackageSaver : PackageSaver
    {
        /// <summary>
        /// IsBlocked means Set_IsExportRunning refused; OtherError covers a null temporary archive
        /// and any exception during the export.
        /// </summary>
        internal enum ExpoertResult
        {
            Successfull, IsBlocked, OtherError
        }
        
        private int? _IdShip;

        protected SerializablePackage _Package; //first set in FinishExport
        public int PackageNumber { get { return _Package == null ? 0 : _Package.PackageNumber; } }
        public DateTime PackageCreateDate { get { return _Package == null ? DateTime.MinValue : _Package.CreateDate; } }

        public ExportPackageSaver(int? idShip)
        {
            // An id of 0 is turned into null, so 0 and null behave the same everywhere below.
            _IdShip = idShip == 0 ? null : idShip;
        }

        /// <summary>
        /// Set only by the recovery constructor; SetRecoveringInfo does nothing while it is false.
        /// </summary>
        private bool _IsRecovering;
        private int _LastExportPackageNumber;
        /// <summary>
        /// Set by the recovery overload of FinishExport. When present, its progress is saved with
        /// the new package and its RecoveryNumber is reused.
        /// </summary>
        private ExportImportPackage _AnsweredPackage;

        /// <summary>
        /// With isRecovering: the company's recovery package for the ship, or (with no ship) the
        /// ship's answer to it.
        /// </summary>
        public ExportPackageSaver(int? idShip, bool isRecovering)
            : this(idShip)
        {
            _IsRecovering = isRecovering;
        }

        /// <summary>
        /// The recovery export. With no answered package this is the company's recovery package:
        /// it tells the ship the number of the ship's last package the company has. With the
        /// answered package (the recovery package being imported on the ship) it is the answer: it
        /// carries lastExportPackageNumber back and the recovery's number, and the answered
        /// package's progress is saved with it.
        /// </summary>
        internal ExpoertResult FinishExport(ref string path, bool exportFiles, out int packageSize, int lastExportPackageNumber, ExportImportPackage answeredPackage)
        {
            _LastExportPackageNumber = lastExportPackageNumber;
            _AnsweredPackage = answeredPackage;
            return FinishExport(ref path, exportFiles, out packageSize);
        }

        private void SetRecoveringInfo()
        {
            if (!_IsRecovering)
                return;
            // Without an answered package, LastExportPackageNumber is the number of the last
            // package imported for this ship (0 if none) and RecoveryNumber is the package's own
            // number. With an answered package, the caller's number is used and RecoveryNumber is
            // copied so that both packages carry the same value.
            if (_AnsweredPackage == null)
            {
                var lastImport = ExportImportPackage.LoadLastImportInfo(_IdShip);
                _Package.LastExportPackageNumber = lastImport == null ? 0 : lastImport.Number;
                _Package.RecoveryNumber = _Package.PackageNumber;
            }
            else
            {
                _Package.LastExportPackageNumber = _LastExportPackageNumber;
                _Package.RecoveryNumber = _AnsweredPackage.RecoveryNumber;
            }
        }

        internal ExpoertResult FinishExport(ref string path, bool exportFiles, out int packageSize)
        {
            packageSize = 0;

            // When the flag cannot be set, the method returns IsBlocked without touching path or
            // packageSize. Once it is set, the finally block clears it on every path, including
            // the early return.
            if (GlobalIEManager.Set_IsExportRunning())
            {
                try
                {
                    var packageLoader = new PackageLoader(_IdShip, null, null, false, _IsRecovering);
                    _Package = packageLoader.Package;
                    // Must follow the package load, because it writes into _Package.
                    SetRecoveringInfo();

                    var tempArchiveName = SaveExportDataInTempArchive(packageLoader.DBExportManager, _Package, exportFiles);
                    // A null archive name means nothing is saved to the database and path is left
                    // unchanged.
                    if (tempArchiveName == null) return ExpoertResult.OtherError;

                    // The bytes are serialized before SavePackageToDb runs, so they include
                    // FileContentList even when exportFiles is false; the clear inside that method
                    // only affects _Package afterwards.
                    SavePackageToDb(packageLoader.DBExportManager, exportFiles, PackageSerializationManager.SerializeToBytes(_Package), tempArchiveName, out packageSize);

                    // A null path gets the default file name inside the upload directory, and
                    // through ref the caller receives the final path.
                    if (path == null) path = Path.Combine(ADEUploadManager.UploadDirectory, GetDefaultFileName());

                    MoveArchive(path, tempArchiveName);

                    return ExpoertResult.Successfull;
                }
                catch (Exception ex)
                {
                    AppManager.WriteLog(ex, "Error in exporting data!");

                    return ExpoertResult.OtherError;
                }
                finally
                {
                    GlobalIEManager.Set_IsExportNotRunning();
                }
            }

            return ExpoertResult.IsBlocked;
        }

        private void SavePackageToDb(ExportManager dbExportManager, bool exportFiles, byte[] data, string tempArchiveName, out int packageSize)
        {
            // The reported size is the temporary archive's length on disk, not the length of the
            // serialized bytes.
            packageSize = (int)new FileInfo(tempArchiveName).Length;
            // The statistic is generated before FileContentList is cleared, with the inverted
            // exportFiles flag.
            var packageStatistic = PackageStatistic.GenerateNewStatistic(_Package, null, !exportFiles, null);
            if (!exportFiles && _Package.FileContentList.Count > 0)
                _Package.FileContentList.Clear();
            var exportImportPackage = ExportImportPackageService.CreateNewExportPackage(_IdShip, data, packageSize, _Package.PackageNumber, _Package.CreateDate, exportFiles, packageStatistic, _Package.RecoveryNumber, _IsRecovering);
            dbExportManager.SaveExportResult(exportImportPackage);
            // When answering a recovery, the answered package is saved with its statistics as part
            // of the same save.
            if (_AnsweredPackage != null)
                ExportImportPackageService.SavePackageAndAddStatistics(_AnsweredPackage);

        }

        public static string GetDefaultFileNameForCurrentShip(int packageNumber)
        {
            return GetDefaultFileName(packageNumber, Shared.Module.CurrentShip.Name);
        }

        private string GetDefaultFileName()
        {
            return GetDefaultFileName(_Package.PackageNumber, _Package.ShipName);
        }

        public static string GetDefaultFileName(int packageNumber, string shipName)
        {
            // For example, in the Ship module package 12 for ship "Alpha" gives "to Alpha (Package
            // 12)" followed by EXPORT_EXTENTION; other modules use "from" instead of "to".
            return string.Format("{0} {1} (Package {2}){3}", AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship ? "to" : "from", shipName, packageNumber, Module.EXPORT_EXTENTION);
        }

        /// <summary>
        /// Needs _Package, so it is only valid after FinishExport has loaded the package.
        /// </summary>
        protected override int GetPackageNumber()
        {
            return _Package.PackageNumber;
        }

        protected override SerializableVersionInfo GetSerializableVersion()
        {
            return VersionInfoManager.GetCurrentSeializableVersion();
        }
    }
}
