/*
 * Converts serialized job-history attached files from an import package into ship-managed
 * file-info database entities, as hooks that the ship journal base converter calls. AddedList is
 * the package's own JobHistoryAttachedFilesToAdd, and StartActions_Added first merges into it the
 * files nested inside each job history record. For each new entity, the shared file fields are
 * copied, then the outer id and the importing ship's id are set, and a change record is attached
 * to its file data.
 */
using System.Collections.Generic;
using ImportExport.SerializableEntities;
using DBServices;
using DBServices.EI.Import;

namespace ImportExport.Managers.Converters
{
    public class JobHistoryAttachedFileFromSerializeConverter : ShipJournalFromSerializeConverter<SerializableJobHistoryAttachedFile, PMS_FileInfoManagedByShip>
    {
        public JobHistoryAttachedFileFromSerializeConverter() { }

        public JobHistoryAttachedFileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableJobHistoryAttachedFile> AddedList
        {
            get { return Package.JobHistoryAttachedFilesToAdd; }
        }

        protected override void SetFieldsInNewEntity(SerializableJobHistoryAttachedFile serializeEntity, PMS_FileInfoManagedByShip newEntity)
        {
            // The shared file fields are copied first, so the two id assignments after it take
            // precedence over anything the helper writes.
            FileInfoHelper.SetFieldsInDbEntity(serializeEntity, newEntity);
            // IdOuter is the sender's own database Id (the export converter sets it from
            // entity.Id), which keeps a link back to the source row.
            newEntity.IDOuter = serializeEntity.IdOuter;
            newEntity.IdShip = ImportArgs.ShipId;
        }

        protected override PMS_FileInfoManagedByShip CreateDbEntity()
        {
            return new PMS_FileInfoManagedByShip();
        }

        protected override void FormSpecialChangeInfosForAdding(SerializableJobHistoryAttachedFile serializeEntity, PMS_FileInfoManagedByShip newEntity)
        {
            // The change info goes on the file object reached through the PMS_IFileInfo interface
            // rather than on the file-info row, stamped with the import date and package id.
            ChangeInfoManager.SetChangeInfoForNewEntity(((PMS_IFileInfo)newEntity).File, ImportArgs.Date, ImportArgs.PackageId, serializeEntity.FileDataChangeInfo);
        }

        protected override void StartActions_Added()
        {
            ReplaceAttachedFilesFromJobHistoryRecords();
        }

        /// <summary>
        /// AddRange writes straight into the package list behind AddedList, so nested files are
        /// converted like top-level ones; a null record list or a record without files adds
        /// nothing.
        /// </summary>
        private void ReplaceAttachedFilesFromJobHistoryRecords()
        {
            if (Package.JobHistoryRecordsToAdd != null)
            {
                foreach (var item in Package.JobHistoryRecordsToAdd)
                {
                    if (item.AttachedFiles != null && item.AttachedFiles.Count > 0)
                    {
                        AddedList.AddRange(item.AttachedFiles);
                    }
                }
            }
        }
    }
}
