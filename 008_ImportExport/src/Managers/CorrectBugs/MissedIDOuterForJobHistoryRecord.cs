/*
 * Rebuilds missing outer IDs for postponed job history records from the import packages that last
 * touched them. GetIdToIDOuterPairs fetches the affected records through Migration_26, groups them
 * by last import package, and deserializes the stored data of each package older than 2.1.6.
 * SetIDOuterFromPackage then links a group's records into postponement chains and walks each one
 * alongside the matching chain in the package to copy IdOuter values. Any failure is logged and
 * reported through the out flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BaseLib;
using ImportExport.SerializableEntities;
using DBServices.Services.Migrations;

namespace ImportExport.Managers.CorrectBugs
{
    public static class MissedIDOuterForJobHistoryRecord
    {
        /// <summary>
        /// Null is returned in two cases that result tells apart: false means a lookup failed or
        /// threw, while true means no record lacked an IDOuter. Otherwise the dictionary maps each
        /// record Id to its recovered IDOuter.
        /// </summary>
        public static Dictionary<int, int> GetIdToIDOuterPairs(out bool result)
        {
            try
            {
                var listRecoords = Migration_26.GetHistoryWithMissedIDOuter(out result);

                if (!result)
                    return null;

                if (listRecoords == null || listRecoords.Count == 0)
                {
                    result = true;
                    return null;
                }

                var groupsList = listRecoords.GroupBy(i => i.IdPackageLastImport);

                foreach (var group in groupsList)
                {
                    var dbVersion = Migration_26.GetPackageVersion(group.Key, ref result);
                    if (!result)
                        return null;

                    if (dbVersion == null)
                    {
                        result = false;
                        AppManager.WriteLog(string.Format("Could not check package version (idPackage = {0})!", group.Key));
                        return null;
                    }

                    var version = new ProgramVersion(dbVersion.ProgramVersion_1, dbVersion.ProgramVersion_2, dbVersion.ProgramVersion_3);
                    // Only packages below 2.1.6 are corrected: 2.1.5 compares below and is
                    // processed, while 2.1.6 compares equal and its records are skipped, keeping
                    // no IDOuter.
                    if (new ProgramVersionComparer().Compare(version, new ProgramVersion(2, 1, 6)) < 0)
                    {
                        var packageData = Migration_26.GetPackageData(group.Key, ref result);

                        if (!result)
                            return null;

                        if (packageData == null)
                        {
                            result = false;
                            AppManager.WriteLog(string.Format("Could not get package data (idPackage = {0})!", group.Key));
                            return null;
                        }


                        var package = PackageSerializationManager.Deserialize(packageData);
                        if (package != null)
                        {
                            // group.ToList copies references, so IDOuter values set on these
                            // records show up in listRecoords, which builds the result below.
                            SetIDOuterFromPackage(package, group.ToList());
                        }
                        else
                        {
                            AppManager.WriteLog(string.Format("Correction of missed IDOuter at old import packages is faild (Can't get import package Id={0})!", group.Key));
                            result = false;
                            return null;
                        }
                    }
                }
                result = true;

                // Records still without an IDOuter, such as those from newer packages, are left
                // out of the dictionary.
                var onlyWithIDOutersList = listRecoords.Where(i => i.IDOuter.HasValue);
                return onlyWithIDOutersList.ToDictionary(i => i.Id, i => i.IDOuter.Value);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Correction of missed IDOuter at old import packages is faild!");
                result = false;
                return null;
            }
        }

        private static void SetIDOuterFromPackage(SerializablePackage package, List<HistoryRecordWithMissedIDOuter> list)
        {
            var orderedList = GetHierarchicallyOrderedRecords(list);

            bool res = false;
            foreach (var record in orderedList)
            {
                // Each chain root needs a previous postponed record id; that record's IDOuter
                // picks out the package record whose JobHistoryRecordAfterPostponed chain matches
                // this chain.
                var idJobHistoryRecordPostponed_IdOuter = Migration_26.GetHistoryRecordIDOuter(record.IdJobHistoryRecordPreviousPostponed.Value, ref res);

                // Single throws when no package record, or more than one, has that IdOuter; the
                // exception reaches the catch in GetIdToIDOuterPairs, which logs it and fails.
                var serializableRecord = package.JobHistoryRecordsToAdd.Single(i => i.IdOuter == idJobHistoryRecordPostponed_IdOuter);

                SetIDouter(serializableRecord.JobHistoryRecordAfterPostponed, record);
            }
        }

        /// <summary>
        /// Links each record to the one that follows it: for records Id 10 (previous 5) and Id 11
        /// (previous 10), record 10 gets 11 as its JobHistoryRecordAfterPostponed, and only 10 is
        /// returned as a root because 5 is not in the list.
        /// </summary>
        private static List<HistoryRecordWithMissedIDOuter> GetHierarchicallyOrderedRecords(List<HistoryRecordWithMissedIDOuter> list)
        {
            var ready = new List<HistoryRecordWithMissedIDOuter>();

            foreach(var record in list)
            {
                var parentRecord = list.SingleOrDefault(i => record.IdJobHistoryRecordPreviousPostponed == i.Id);

                if (parentRecord != null)
                    parentRecord.JobHistoryRecordAfterPostponed = record;
                else
                    ready.Add(record);
            }

            return ready;
        }

        private static void SetIDouter(SerializableJobHistoryRecord serializableJobHistoryRecord, HistoryRecordWithMissedIDOuter record)
        {
            // Walks both chains in step, so the n-th record after the root takes the IdOuter of
            // the n-th record in the package's chain.
            record.IDOuter = serializableJobHistoryRecord.IdOuter;

            if (record.JobHistoryRecordAfterPostponed != null)
                SetIDouter(serializableJobHistoryRecord.JobHistoryRecordAfterPostponed, record.JobHistoryRecordAfterPostponed);
        }
    }
}
