/*
 * Drives emergency reconstruction of a ship database through recovery packages.
 * CreateRecoverPackage writes a package for one ship with ExportPackageSaver. On the receiving
 * side, PrepareRecoverPackage opens a package into an ImportManager. LoadRecoverPackage then
 * switches to a dedicated recovery user, optionally stores a reference export package, and starts
 * the import. CreateRecoveryAnswerPackage writes the reply package. The query methods check
 * through ExportImportPackageService whether a recovery exchange is still pending, turning any
 * exception into a logged false result.
 */
using System;
using System.Collections.Generic;
using BaseLib;
using Converters.ToStringFormat;
using DBServices;
using DBServices.EDM;
using DBServices.EI.Services;
using DBServices.UsualEntity;
using ImportExport.Managers.Export.PackageSaver;
using ImportExport.Managers.Import;
using Shared;
using Shared.User;

namespace ImportExport.Managers.Recovering
{
    internal class RecoverManager
    {
        internal static readonly string RESTORE_PACKAGE_EXTENSION = ".erp";
        /// <summary>
        /// Serves as the login, display name and password of the account that SetUserForRecovering
        /// creates or reuses.
        /// </summary>
        internal static readonly string RESTORE_USER_NAME = "DB RECONSTRUCTION";
        /// <summary>
        /// Joins the ship name in square brackets, today's date as formatted by
        /// DateToShortDateStringConverter, and RESTORE_PACKAGE_EXTENSION; for a ship named Alpha
        /// the name starts with EMERGENCY_RECONSTRUCTION_PACKAGE[Alpha]_ and ends with .erp.
        /// </summary>
        internal static string GetDefaultFileName(Ship ship) => string.Format("EMERGENCY_RECONSTRUCTION_PACKAGE[{0}]_{1}{2}", ship.Name, new DateToShortDateStringConverter().Convert(DateTime.Today, null, null, null), RESTORE_PACKAGE_EXTENSION);
        internal static bool CreateRecoverPackage(string path, Ship ship)
        {
            int eipNumber;
            var saver = new ExportPackageSaver(new int?(ship.Id), true);
            AppManager.WriteLog(string.Format("Start creating of EMERGENCY_RECONSTRUCTION_PACKAGE for {0}({1})...", ship.Name, ship.Number));
            // FinishExport takes path by ref and may replace it, which is why the success and
            // failure logs print path after the call. Only Successfull returns true; IsBlocked,
            // OtherError and any other result fall through to false.
            switch (saver.FinishExport(ref path, true, out eipNumber, 0, null))
            {
                case ExportPackageSaver.ExpoertResult.Successfull:
                    AppManager.WriteLog(string.Format("Creating of EMERGENCY_RECONSTRUCTION_PACKAGE for {1}({2}) is successfull (path: {0})!", path, ship.Name, ship.Number));
                    return true;
                case ExportPackageSaver.ExpoertResult.IsBlocked:
                    AppManager.WriteLog(string.Format("Creating of EMERGENCY_RECONSTRUCTION_PACKAGE for {0}({1}) is NOT EXECUTED, because database is blocked by somebody!", ship.Name, ship.Number));
                    break;
                case ExportPackageSaver.ExpoertResult.OtherError:
                    AppManager.WriteLog(string.Format("Creating of EMERGENCY_RECONSTRUCTION_PACKAGE for {1}({2}) is FAILED! (path: {0})", path, ship.Name, ship.Number));
                    break;
            }
            return false;
        }
        /// <summary>
        /// A null or empty path sets importManager to null and returns false without logging.
        /// Otherwise the ImportManager is built for the current ship and is handed back even when
        /// its Error is set, so a caller can read the reason behind a false result.
        /// </summary>
        internal static bool PrepareRecoverPackage(out ImportManager importManager, string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                AppManager.WriteLog(string.Format("Start loading of EMERGENCY_RECONSTRUCTION_PACKAGE ({0})...", path));
                importManager = new ImportManager(Shared.Module.CurrentShip.Number, Shared.Module.CurrentShipId, path, true);
                return importManager.Error == ErrorTypeOnPrepareImport.None;
            }
            importManager = null;
            return false;
        }
        internal static bool LoadRecoverPackage(ImportManager importManager, string path, string recoveryAnswerPackagePath, int? lastExportPackageNumber)
        {
            if (!SetUserForRecovering())
                return false;
            // The order matters: the recovery user must be logged in before anything is written.
            // When lastExportPackageNumber is given, a reference export package dated 1 January
            // 2010 is created first. If that returns null, StartImport is never called and the
            // method returns false.
            return (!lastExportPackageNumber.HasValue || RecoverManager.CreateExportPackageForReferences(lastExportPackageNumber.Value, new DateTime(2010, 1, 1)).HasValue) && importManager.StartImport(path, recoveryAnswerPackagePath);
        }
        /// <summary>
        /// Looks up the account by RESTORE_USER_NAME and creates it on first use as an inactive
        /// admin with access to all partitions, ship catalogue management and template management,
        /// persisted through AddComplex. Later runs reuse the stored account. The module user is
        /// switched only if LogIn(false) succeeds. Any exception is logged and reported as false.
        /// </summary>
        private static bool SetUserForRecovering()
        {
            bool result;
            try
            {
                UI_User defaultUser;
                if (!User.AreUserWithLogin(RESTORE_USER_NAME))
                {
                    defaultUser = UI_User.CreateNewUserWithAccess();
                    defaultUser.Login = RESTORE_USER_NAME;
                    defaultUser.IsActive = false;
                    defaultUser.IsAdmin = true;
                    defaultUser.Name = RESTORE_USER_NAME;
                    defaultUser.Password = RESTORE_USER_NAME;
                    defaultUser.PMSAccess.AccessToAllPartitions = true;
                    defaultUser.PMSAccess.ShipCatalogueManage = true;
                    defaultUser.PMSAccess.TemplatesManage = true;
                    ((Entity<C_Context>) defaultUser).AddComplex();
                }
                else
                    defaultUser = UI_User.GetUserByLogin(RESTORE_USER_NAME);
                if (defaultUser.LogIn(false))
                {
                    Shared.Module.SetUserAndAccess(defaultUser);
                    return true;
                }
                result = false;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in set default user for EMERGENCY_RECONSTRUCTION!");
                result = false;
            }
            return result;
        }
        internal static void CreateRecoveryAnswerPackage(int lastExportPackageNumber, string path, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            var saver = new ExportPackageSaver(new int?(), true);
            AppManager.WriteLog("Start creating of answer for EMERGENCY_RECONSTRUCTION_PACKAGE...");
            // Marks the answer step as processed and recomputes the package percentage before
            // saving, so the saved package carries the updated progress.
            stepStatistic.NumberProcessed = new int?(1);
            eiPackage.ExecutedPercent = PackageStatistic.GetExecutedProcent(eiPackage);
            int eipNumber;
            switch (saver.FinishExport(ref path, false, out eipNumber, lastExportPackageNumber, eiPackage))
            {
                case ExportPackageSaver.ExpoertResult.Successfull:
                    AppManager.WriteLog(string.Format("Creating of answer for EMERGENCY_RECONSTRUCTION_PACKAGE is successfull (path: {0})!", path));
                    return;
                case ExportPackageSaver.ExpoertResult.IsBlocked:
                    AppManager.WriteLog("Creating of answer for EMERGENCY_RECONSTRUCTION_PACKAGE is NOT EXECUTED, because database is blocked by somebody!");
                    break;
                case ExportPackageSaver.ExpoertResult.OtherError:
                    AppManager.WriteLog(string.Format("Creating of answer for EMERGENCY_RECONSTRUCTION_PACKAGE is FAILED! (path: {0})", path));
                    break;
            }
            // Unlike CreateRecoverPackage, every non-successful result ends in an exception rather
            // than false, so the caller must catch it to continue.
            throw new Exception("Creating of answer for EMERGENCY_RECONSTRUCTION_PACKAGE is FAILED!");
        }
        /// <summary>
        /// Creates an export package with no ship id, the given last package number and creation
        /// date, and an empty statistics list. It is persisted with AddComplex, and the new Id is
        /// returned. Any exception is logged and gives null.
        /// </summary>
        internal static int? CreateExportPackageForReferences(int lastExportPackageNumber, DateTime createDate)
        {
            try
            {
                ExportImportPackage exportForReferences;
                (exportForReferences = ExportImportPackageService.CreateNewExportPackage(new int?(), null, 0, lastExportPackageNumber, createDate, false, new List<ExportImportStepStatistic>(), 0, false)).AddComplex(); 

                return new int?(exportForReferences.Id);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in creating fictitious export package!");
                return null;
            }
        }
        internal static bool LastExportPackageIsRecoveryAndHasNotAnswer(int? idShip)
        {
            bool result;
            try
            {
                // Only the company module is checked; on a ship module the result is false without
                // touching idShip. A null idShip on the company side throws inside the try, is
                // logged, and yields false.
                result = AppManager.CommonInfo.Module_IsCompany && ExportImportPackageService.IsAnswerRecoveryPackageNotLoaded(idShip.Value);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in get lat import info!");
                result = false;
            }
            return result;
        }
        internal static bool LastImportPackageIsRecoveryAndWasNotFullLoaded()
        {
            bool result;
            try
            {
                // The ship-side counterpart: only the ship module asks the service, and any
                // exception becomes a logged false.
                result = AppManager.CommonInfo.Module_IsShip && ExportImportPackageService.IsLastImportPackageIsRecoveryAndWasNotFullLoaded();
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in get lat import info!");
                result = false;
            }
            return result;
        }
        internal static bool IsLastImportPackageForShipFullLoaded(int idShip, out int packageNumber)
        {
            bool result;
            try
            {
                // On an exception, packageNumber is forced to 0 and the result to false, so
                // callers always receive a defined out value.
                result = ExportImportPackageService.IsLastImportPackageFullLoaded(new int?(idShip), out packageNumber);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in IsLastImportPackageForShipFullLoaded!");
                packageNumber = 0;
                result = false;
            }
            return result;
        }
    }
}
