/*
 * Builds the export archive again from a package that is already stored in the database.
 * ResaveExportPacket deserializes the stored data, stamps it with the current ship and company,
 * and fills in file type values with the 2.1.14 converter. It then saves a temporary archive
 * through the base PackageSaver and moves that archive to the target path. The number and program
 * version of the stored package record are supplied through the two overrides.
 */
using System;
using DBServices.EI.Export;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;
using ImportExport.SerializableEntities.Main;

namespace ImportExport.Managers.Export.PackageSaver
{
    public class ReexportPackageSaver : PackageSaver
    {
        private ExportImportPackage _eiPackage;

        public ReexportPackageSaver(ExportImportPackage eiPackage)
        {
            _eiPackage = eiPackage;
        }

        public bool ResaveExportPacket(string path)
        {
            try
            {
                // The package is read from the stored record's base data, not from a file on disk.
                var package = PackageSerializationManager.Deserialize(_eiPackage.GetBaseData());
                package.ShipNumber = Shared.Module.CurrentShip.Number;
                package.ShipName = Shared.Module.CurrentShip.Name;
                package.Company = BaseLib.AppManager.CommonInfo.CompanyName;

                Converters.OldVersionConverter.OldVersionConverter_2_1_14.FillFileTypeVariants(package);

                // A null path means the base saver could not build the archive, and false is
                // returned with nothing moved.
                string archivePath = SaveExportDataInTempArchive(new ExportManager(_eiPackage.IdShip), package, _eiPackage.HasFiles);
                if (archivePath == null)
                    return false;

                MoveArchive(path, archivePath);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure while deserializing, saving or moving is logged and reported as
                // false instead of being thrown.
                BaseLib.AppManager.WriteLog(ex, "Error in resave export packet!");
                return false;
            }
        }

        protected override int GetPackageNumber()
        {
            return _eiPackage.Number;
        }

        protected override SerializableVersionInfo GetSerializableVersion()
        {
            return VersionInfoManager.GetSeializableVersion(_eiPackage.ProgramVersion);
        }
    }
}
