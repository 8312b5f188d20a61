/*
 * Turns ship-managed file-info database entities into serializable job-history attached files for
 * an export package, as hooks of the ship journal base converter. Results are read from and stored
 * in the package's JobHistoryAttachedFilesToAdd. Each item is marked as adding, and its IdOuter
 * carries the database Id, which the import converter copies back into IDOuter.
 */
using System.Collections.Generic;
using ImportExport.SerializableEntities;
using DBServices;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
    public class JobHistoryAttachedFileToSerializeConverter : ShipJournalToSerializeConverter<PMS_FileInfoManagedByShip, SerializableJobHistoryAttachedFile>
    {
        public JobHistoryAttachedFileToSerializeConverter() { }

        public JobHistoryAttachedFileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override List<SerializableJobHistoryAttachedFile> Package_ListForAdd
        {
            get
            {
                return Package.JobHistoryAttachedFilesToAdd;
            }
            set
            {
                Package.JobHistoryAttachedFilesToAdd = value;
            }
        }

        protected override void SetFields(SerializableJobHistoryAttachedFile serializableEntity, PMS_FileInfoManagedByShip entity)
        {
            // This is the export counterpart of FileInfoHelper.SetFieldsInDbEntity on the import
            // side; the ship name and a false flag are passed through unchanged.
            FileInfoHelper.SetFieldsInSerializeEntity(serializableEntity, entity, _ShipName, false);
        }

        protected override void SetIsAdded(SerializableJobHistoryAttachedFile serializableEntity, PMS_FileInfoManagedByShip entity)
        {
            serializableEntity.ChangeInfo.IsAdding = true;
        }

        protected override void SetBaseFields(SerializableJobHistoryAttachedFile serializableEntity, PMS_FileInfoManagedByShip entity)
        {
            base.SetBaseFields(serializableEntity, entity);
            // This runs after the base call, so base.SetBaseFields cannot overwrite IdOuter.
            serializableEntity.IdOuter = entity.Id;
        }
    }
}
