/*
 * Accumulates export results in three separate lists that callers read back afterwards: the
 * change-info records of ordinary entities, those of file data, and the file-data export infos.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;
using DBServices.Files;

namespace DBServices.EI.Export
{
    internal class ExportChangeInfoCollector
    {
        public List<ChangeInfoRecord> ChangeInfoList { get; private set; }
        public List<ChangeInfoRecord> ChangeInfoFileDataList { get; private set; }
        public List<IFileDataExportInfo> FileDataExportInfoList { get; private set; }

        public ExportChangeInfoCollector()
        {
            ChangeInfoList = new List<ChangeInfoRecord>();
            ChangeInfoFileDataList = new List<ChangeInfoRecord>();
            FileDataExportInfoList = new List<IFileDataExportInfo>();
        }

        /// <summary>
        /// Appends without removing duplicates or clearing; repeated calls with the same records
        /// keep them twice.
        /// </summary>
        public void Collect(List<ChangeInfoRecord> changeInfoRecords)
        {
            ChangeInfoList.AddRange(changeInfoRecords);
        }

        public void CollectFileData(List<ChangeInfoRecord> changeInfoRecords)
        {
            ChangeInfoFileDataList.AddRange(changeInfoRecords);
        }

        internal void CollectExportInfo(IFileDataExportInfo exportInfo)
        {
            FileDataExportInfoList.Add(exportInfo);
        }
    }
}
