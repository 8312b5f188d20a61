/*
 * Converts the file links of job history records for transfer between ship and company. On export,
 * each link becomes a packet item holding only the linked file's id, stored as IdFileOuter. On
 * import, each item becomes a new link entity whose IdFile is resolved from that outer id through
 * ComplexFieldHelper. Items that fail the check are left out of the result list. The import list
 * can therefore be shorter than the packet's list.
 */
using System;
using System.Collections.Generic;
using DBServices.PMS;

using ImportExport.SerializableEntities;
using DBServices;
using ImportExport.Managers.Converters.FileContentConverter;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// сериализатор сущности PMS_JobHistoryRecord_File
    /// </summary>
    public class JobHistoryRecordFileToSerializeConverter
    {
        internal List<SerializableJobHistoryRecordFile> ConvertList(System.Collections.ObjectModel.ObservableCollection<PMS_JobHistoryRecord_File> list)
        {
            List<SerializableJobHistoryRecordFile> result = new List<SerializableJobHistoryRecordFile>();

            // Items are converted in collection order, and that order is kept in the result.
            foreach (PMS_JobHistoryRecord_File item in list)
            {
                SerializableJobHistoryRecordFile converted = Convert(item);
                if (converted != null) 
                    result.Add(converted);
            }
 
            return result;
        }

        private SerializableJobHistoryRecordFile Convert(PMS_JobHistoryRecord_File entity)
        {
            SerializableJobHistoryRecordFile serializableEntity = new SerializableJobHistoryRecordFile();

            //заполняем свойства
            SetFields(serializableEntity, entity);

            return serializableEntity;
        }

        private void SetFields(SerializableJobHistoryRecordFile serializableEntity, PMS_JobHistoryRecord_File entity)
        {
            // Only the file reference goes into the packet; no other link field is exported.
            serializableEntity.IdFileOuter = entity.IdFile;
        }
    }

    /// <summary>
    /// конвертер сериализированного объекта PMS_JobHistoryRecord_File в сущность БД
    /// </summary>
    public class JobHistoryRecordFileFromSerializeConverter
    {
        protected DBServices.EI.Import.ImportManager DbImportManager;

        public JobHistoryRecordFileFromSerializeConverter(DBServices.EI.Import.ImportManager dbImportManager)
        {
            DbImportManager = dbImportManager;
        }

        internal List<PMS_JobHistoryRecord_File> ConvertList(List<SerializableJobHistoryRecordFile> list)
        {
            List<PMS_JobHistoryRecord_File> result = new List<PMS_JobHistoryRecord_File>();

            foreach (SerializableJobHistoryRecordFile item in list)
            {
                // A null result means the file could not be resolved, and the item is skipped.
                PMS_JobHistoryRecord_File res = FormAddedEntity(item);
                if (res != null) result.Add(res);
            }

            return result;
        }

        private PMS_JobHistoryRecord_File FormAddedEntity(SerializableJobHistoryRecordFile serializableEntity)
        {
             // The new entity is used only to carry the resolved file id; nothing else is set on
             // it here.
             PMS_JobHistoryRecord_File entity = new PMS_JobHistoryRecord_File();

            //проверяем обязательные свойства для добавления
             bool isRequiredPropertyCheck = CheckRequiredComplexProperty(serializableEntity, entity);
            if (!isRequiredPropertyCheck) return null;

            return entity;
        }

        private bool CheckRequiredComplexProperty(SerializableJobHistoryRecordFile serializableEntity, PMS_JobHistoryRecord_File entity)
        {
            ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);

            int? idFile = entity.IdFile;
            //проверяем
            bool isCorrectionApplied;
            // No local id is passed, so the file is resolved only from the outer id; a true result
            // from the helper rejects the item.
            if (helper.CheckComplexField<PMS_FileInfoManagedByShip>(ref idFile, out isCorrectionApplied, null, serializableEntity.IdFileOuter))
                return false;
            // The resolved file id is copied onto the entity only when the helper reports a
            // correction.
            if (isCorrectionApplied) entity.IdFile = idFile.Value;


            return true;
        }

    }
}
