/*
 * Abstract base for exporters whose entities carry file info; it adds GetFileData for fetching raw
 * content by id and sends change-info records to the collector's file-data channel instead of the
 * general one.
 */
using System.Collections.Generic;
using DBServices.Files;
using DBServices.UsualEntity;

namespace DBServices.EI.Export.Exporters.FileData
{
    public abstract class IFileDataExporter<ChEntity> : IExporter<ChEntity> where ChEntity : IChangingEntity, IChangingEntityFileInfo
    {
        internal IFileDataExporter(EIArgs args, int partCount, ExportChangeInfoCollector changeInfoCollector)
            : base(args, partCount, changeInfoCollector) { }

        public abstract byte[] GetFileData(int id);

        /// <summary>
        /// Same loop as the base class, but records go to CollectFileData; entities returning a
        /// null list add nothing.
        /// </summary>
        protected override void CollectChangeInfo(List<ChEntity> exportResultEntityList)
        {
            foreach (ChEntity exportedEntity in exportResultEntityList)
            {
                List<ChangeInfoRecord> recordList = CollectChangeInfoOfExportedEntity(exportedEntity);
                if (recordList != null) _ChangeInfoCollector.CollectFileData(recordList);
            }
        }
    }
}
