/*
 * Moves a file's descriptive fields and its file-data change record between a database entity and
 * its serializable form for exchange packages. On export, SetFieldsInSerializeEntity copies name,
 * description, extension and size, builds FileDataChangeInfo through ChangeInfoManager.Get and, in
 * the generic overload, adjusts it for recovery packages. On import, SetFieldsInDbEntity copies
 * the same four fields back. The SetChangeInfo methods then either create a fresh ChangeInfoRecord
 * for an added file or update the existing record of a modified file, optionally stamped with the
 * import's date and package id.
 */
using ImportExport.SerializableEntities;
using DBServices.Files;
using DBServices.UsualEntity;
using ImportExport.Managers.Export;
using ImportExport.Managers.Import;

namespace ImportExport.Managers
{
    class FileInfoHelper
    {
        /// <summary>
        /// Метод устанавливает свойства класса serializinEntity данными из dbEntity
        /// </summary>
        internal static void SetFieldsInSerializeEntity(ISerializableFileInfo serializableEntity,
            DBServices.Files.IChangingEntityFileInfo dbEntity, string shipName, bool loadChangeInfoFileDataWithUsers = true)
        {
            serializableEntity.FileName = dbEntity.FileName;
            serializableEntity.Description = dbEntity.Description;
            serializableEntity.FileExtension = dbEntity.FileExtension;
            serializableEntity.FileSize = dbEntity.FileSize;
            // When the flag is false, ChangeInfoFileData is read as it already stands on the
            // entity, with no extra load of its users.
            if(loadChangeInfoFileDataWithUsers)
                dbEntity.LoadChangeInfoFileDataWithUsers();
            serializableEntity.FileDataChangeInfo = ChangeInfoManager.Get(dbEntity.ChangeInfoFileData, shipName);
            // The file data's IsAdding follows the record's own change info, so
            // serializableEntity.ChangeInfo has to be filled before this call.
            serializableEntity.FileDataChangeInfo.IsAdding = serializableEntity.ChangeInfo.IsAdding;
        }

        /// <summary>
        /// As above, for a file entity of the converters' own type; in a recovery package the file
        /// data goes as added like its record (see ChangeInfoManager.SetFieldsForRecovering).
        /// </summary>
        internal static void SetFieldsInSerializeEntity<DbE>(ISerializableFileInfo serializableEntity, DbE dbEntity,
            string shipName, bool isRecovering, bool loadChangeInfoFileDataWithUsers)
            where DbE : DBServices.Files.IChangingEntityFileInfo
        {
            SetFieldsInSerializeEntity(serializableEntity, dbEntity, shipName, loadChangeInfoFileDataWithUsers);
            // Runs after the base copy because it works on the FileDataChangeInfo that the copy
            // has just built.
            if (isRecovering)
                ChangeInfoManager.SetFieldsForRecovering(serializableEntity.FileDataChangeInfo, dbEntity.ChangeInfoFileData);
        }

        /// <summary>
        /// The file data's change record of an imported file. With stampImport it takes the
        /// import date and package, as the record itself does. A recovered file is what the ship
        /// had, not news from the last import, so it is not marked as added by it.
        /// </summary>
        internal static void SetChangeInfoForAdding_InDbEntity(ISerializableFileInfo serializeEntity,
            DBServices.Files.IChangingEntityFileInfo newEntity, bool stampImport, ImportArgs importArgs, bool isRecovering)
        {
            if (stampImport)
                SetChangeInfoForAdding_InDbEntity(serializeEntity, newEntity, importArgs);
            else
            {
                // Without an import stamp, the new record is filled only from the change info
                // carried in the package.
                newEntity.ChangeInfoFileData = new ChangeInfoRecord();
                ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.ChangeInfoFileData, serializeEntity.FileDataChangeInfo);
            }
            // Applied last, so it overrides whatever the adding step left in WasAddedByLastImport.
            if (isRecovering)
                newEntity.ChangeInfoFileData.WasAddedByLastImport = false;
        }

        /// <summary>
        /// Counterpart of the adding method for a file that already exists: its ChangeInfoFileData
        /// is updated in place, not replaced.
        /// </summary>
        internal static void SetChangeInfoForModify_InDbEntity(ISerializableFileInfo serializeEntity,
            DBServices.Files.IChangingEntityFileInfo entity, bool stampImport, ImportArgs importArgs, bool isRecovering)
        {
            if (stampImport)
                SetChangeInfoForModify_InDbEntity(serializeEntity, entity, importArgs);
            else
                SetChangeInfoForModify_InDbEntity(serializeEntity, entity);
            if (isRecovering)
                entity.ChangeInfoFileData.WasAddedByLastImport = false;
        }

        internal static void SetChangeInfoForAdding_InDbEntity(ISerializableFileInfo serializeEntity, 
            DBServices.Files.IChangingEntityFileInfo newEntity,  ImportArgs importArgs)
        {
            // A new record is created on every call, so any change data the entity held before is
            // replaced.
            newEntity.ChangeInfoFileData = new ChangeInfoRecord();
            ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.ChangeInfoFileData,
                        importArgs.Date, importArgs.PackageId, serializeEntity.FileDataChangeInfo);
        }
        internal static void SetChangeInfoForModify_InDbEntity(ISerializableFileInfo serializeEntity, DBServices.Files.IChangingEntityFileInfo entity)
        {
            ChangeInfoManager.ModifyChangeInfo(serializeEntity.FileDataChangeInfo,
                entity.ChangeInfoFileData);
        }
        internal static void SetChangeInfoForModify_InDbEntity(ISerializableFileInfo serializeEntity, DBServices.Files.IChangingEntityFileInfo entity, ImportArgs importArgs)
        {
            ChangeInfoManager.ModifyChangeInfo(serializeEntity.FileDataChangeInfo,
                entity.ChangeInfoFileData, importArgs.Date, importArgs.PackageId);
        }
        /// <summary>
        /// Only the four descriptive fields are copied; the change record is set by the
        /// SetChangeInfo methods.
        /// </summary>
        internal static void SetFieldsInDbEntity(ISerializableFileInfo serializeEntity, DBServices.Files.IChangingEntityFileInfo entity)
        {
            entity.FileName = serializeEntity.FileName;
            entity.Description = serializeEntity.Description;
            entity.FileExtension = serializeEntity.FileExtension;
            entity.FileSize = serializeEntity.FileSize;
        }
    }
}
