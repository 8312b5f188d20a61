using System;

using BaseLib;

using DBServices.UsualEntity;

namespace ImportExport.Managers 
{
    public class ImportInfoManager
    {
        /// <summary>
        /// Any load failure is logged and turns into null, so callers must handle null both for no
        /// package and for an error.
        /// </summary>
        public static ExportImportPackage GetLastImportPackageByShip(Ship ship = null)
        {
            try
            {
                // A null ship passes a null id, which requests the latest package overall.
                return ExportImportPackage.LoadLastImportInfo(ship?.Id);
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Inner exeption: loading last import package failed.");
            }
            return null;
        }

        /// <summary>
        /// On a ship: the last package this ship exported (to the office). Like the method above, a
        /// failure is logged and gives null.
        /// </summary>
        public static ExportImportPackage GetLastExportPackageFromShip()
        {
            try
            {
                // A ship's database holds only its own ship, so no id is needed.
                return ExportImportPackage.LoadLastExportInfo(null);
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Inner exeption: loading last export package failed.");
            }
            return null;
        }
    }
}
