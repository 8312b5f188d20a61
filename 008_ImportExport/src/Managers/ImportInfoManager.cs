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
    }
}
