/*
 * Loads an import package from disk and checks it before import, reporting the first failed check
 * through the error out parameter. The checks run in this order: version support, the archive
 * hash, then company, ship, sending module and package number. The first two failures return null.
 * Any later failure still returns the deserialized package alongside the error.
 */
using DBServices;

using BaseLib;
using System.Windows.Forms;

using ImportExport.UI;
using ImportExport.SerializableEntities;
using Shared;
using DBServices.UsualEntity;

namespace ImportExport.Managers.Import
{
    public class PackageFormer
    {
		public static SerializablePackage GetPackage(string shipNumber, string pathToPackage, bool isReimport, VersionInfoManager versionManager, int packageNumber, out ErrorTypeOnPrepareImport error)
		{
			error = ErrorTypeOnPrepareImport.None;
			// When this version cannot import, no file is read and null is returned.
			if (!versionManager.CanImportByVersion)
			{
				error = ErrorTypeOnPrepareImport.NeedUpdateProgramm;
				return null;
			}
			return GetPackageFromFile(shipNumber, pathToPackage, isReimport, versionManager, packageNumber, out error);
		}

		private static SerializablePackage GetPackageFromFile(string shipNumber, string path, bool isReimport, VersionInfoManager versionManager, int packageNumber, out ErrorTypeOnPrepareImport error)
		{
			error = ErrorTypeOnPrepareImport.None;
			// The name of the hash file depends on the version. A hash mismatch returns null.
			if (!ZipManager.CheckHash(path, Module.PACKET_FILE_NAME, Get_PACKET_HASH_FILE_NAME(versionManager), AppManager.CommonInfo.CompanyName))
			{
				error = ErrorTypeOnPrepareImport.CorruptedPacket;
				return null;
			}
			SerializablePackage package = PackageSerializationManager.Deserialize(path);
			if (package.Company != AppManager.CommonInfo.CompanyName)
			{
				error = ErrorTypeOnPrepareImport.InvalidCompany;
				return package;
			}
			if (package.ShipNumber != shipNumber)
			{
				error = ErrorTypeOnPrepareImport.InvalidShip;
				return package;
			}
			// The module check applies only to versions above 2.1.7. For those, the package must
			// come from the company exactly when this installation is the ship module.
			if (versionManager.IsVersionMoreThen(new ProgramVersion(2, 1, 7)) && package.FromCompany != AppManager.CommonInfo.Module_IsShip)
			{
				error = ErrorTypeOnPrepareImport.InvalidModule;
				return package;
			}
			// On reimport, the package number must equal the expected one. Otherwise smaller and
			// larger numbers get separate errors: with 5 expected, package 4 gives
			// PackageNumberIsSmall and package 6 gives PackageNumberIsBig.
			if (isReimport && packageNumber != package.PackageNumber)
			{
				error = ErrorTypeOnPrepareImport.NeedReimportPackage;
				return package;
			}
			if (!isReimport && package.PackageNumber < packageNumber)
			{
				error = ErrorTypeOnPrepareImport.PackageNumberIsSmall;
				return package;
			}
			if (!isReimport && package.PackageNumber > packageNumber)
			{
				error = ErrorTypeOnPrepareImport.PackageNumberIsBig;
				return package;
			}
			return package;
		}

		private static string Get_PACKET_HASH_FILE_NAME(VersionInfoManager versionManager)
		{
			// Versions below 2.0.6 use a fixed older name for the hash file.
			if (versionManager.IsVersionLessThen(new ProgramVersion(2, 0, 6)))
			{
				return "Data.h";
			}
			return Module.PACKET_HASH_FILE_NAME;
		}
	}
}
