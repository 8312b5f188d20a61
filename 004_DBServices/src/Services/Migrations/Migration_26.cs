using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.EDM;

namespace DBServices.Services.Migrations
{
    /// <summary>
    /// Reads for the database migration v26 what the correction of job history records imported
    /// without outer ids needs: the records, the import packages they came in, and the outer ids of
    /// the records they follow. Each method reports a failed read through its flag, after logging
    /// it, and then returns null.
    /// </summary>
    public static class Migration_26
    {
        /// <summary>
        /// Imported records that follow a postponed record and have no outer id.
        /// </summary>
        public static List<HistoryRecordWithMissedIDOuter> GetHistoryWithMissedIDOuter(out bool result)
        {
            try
            {
                using (MainContext context = MainEntity.CreateCurrentContext())
                {
                    var list = context.pms_JobHistoryRecords
                        .Where(i => i.IDOuter == null && i.IdJobHistoryRecordPreviousPostponed != null && i.C_ChangeInfo.IdPackageLastImport != null)
                        .Select(i => new { i.Id, i.IdJobHistoryRecordPreviousPostponed, i.C_ChangeInfo.IdPackageLastImport })
                        .ToList()
                        .Select(i => new HistoryRecordWithMissedIDOuter
                        {
                            Id = i.Id,
                            IdJobHistoryRecordPreviousPostponed = i.IdJobHistoryRecordPreviousPostponed,
                            IdPackageLastImport = i.IdPackageLastImport.Value
                        }).ToList();
                    result = true;
                    return list;
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't read job history records without IDOuter!");
                result = false;
                return null;
            }
        }

        /// <summary>
        /// The import journal record of the package, with its program version; null when there is
        /// none.
        /// </summary>
        public static C_ExportImportInfo GetPackageVersion(int idPackage, ref bool result)
        {
            try
            {
                using (C_Context context = C_Entity.CreateCurrentContext())
                {
                    var info = context.C_ExportImportInfos.FirstOrDefault(i => i.Id == idPackage);
                    if (info != null)
                        context.Detach(info);
                    result = true;
                    return info;
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't read the package version (idPackage = {0})!", idPackage));
                result = false;
                return null;
            }
        }

        /// <summary>
        /// The stored data of the package; null when there is none.
        /// </summary>
        public static byte[] GetPackageData(int idPackage, ref bool result)
        {
            try
            {
                using (C_Context context = C_Entity.CreateCurrentContext())
                {
                    var data = context.C_ExportImportInfos.Where(i => i.Id == idPackage)
                        .Join(context.C_ExportImportPackages, info => info.IdPackage, package => package.Id, (info, package) => package.BaseData)
                        .FirstOrDefault();
                    result = true;
                    return data;
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't read the package data (idPackage = {0})!", idPackage));
                result = false;
                return null;
            }
        }

        public static int? GetHistoryRecordIDOuter(int id, ref bool result)
        {
            try
            {
                using (MainContext context = MainEntity.CreateCurrentContext())
                {
                    var idOuter = context.pms_JobHistoryRecords.Where(i => i.Id == id).Select(i => i.IDOuter).FirstOrDefault();
                    result = true;
                    return idOuter;
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't read IDOuter of the job history record (id = {0})!", id));
                result = false;
                return null;
            }
        }
    }
}
