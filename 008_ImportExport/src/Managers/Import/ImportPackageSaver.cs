using System;
using System.Collections.Generic;
using System.IO;
using DBServices.EI.Services;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Import
{
    /// <summary>
    /// Records an import package in the database before its steps run: the package itself (as the
    /// export side stores it, serialized), its archive size, version, creator and the step
    /// statistics its records give. A package with no records is stored as fully executed.
    /// </summary>
    internal static class ImportPackageSaver
    {
        internal static ExportImportPackage SavePacket(string path, DateTime loadDate, SerializablePackage package, int? shipId, VersionInfoManager versionManager)
        {
            // The statistics count the files in the archive as well.
            List<ExportImportStepStatistic> statistics = PackageStatistic.GenerateNewStatistic(package, path);
            bool hasFiles = package.FileContentList != null && package.FileContentList.Count > 0;
            var eiPackage = ExportImportPackageService.CreateNewImportPackage(shipId,
                PackageSerializationManager.SerializeToBytes(package), (int)new FileInfo(path).Length, package.PackageNumber,
                versionManager.PackageVersion, package.CreateDate, loadDate, package.CreatedUser,
                hasFiles, statistics.Count == 0, statistics);
            // A recovery package and its answer keep the recovery's number (see ExportPackageSaver).
            eiPackage.IsRecoveryPackage = package.IsRecoverPackage;
            eiPackage.RecoveryNumber = package.RecoveryNumber;
            ExportImportPackageService.AddPackage(eiPackage);
            return eiPackage;
        }
    }
}
