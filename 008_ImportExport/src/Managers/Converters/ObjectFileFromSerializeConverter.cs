/*
 * Imports links between PMS objects and ship file infos (PMS_Object_File) from a package through a
 * base class that handles entries with two managing sides and an optional parent.
 * CheckRequiredComplexProperty resolves the file info and the owning PMS_Object for entries being
 * added. When either one is not found, it queues a remove command and rejects the entry.
 */
using System.Collections.Generic;
using DBServices.EI.Import;
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class ObjectFileFromSerializeConverter : ManagedByTwoWithParentEntityFromSerializeConverter<SerializableObjectFile, PMS_Object_File>
    {
        public ObjectFileFromSerializeConverter() { }

        public ObjectFileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableObjectFile> AddedList
        {
            get { return Package.ObjectFilesToAdd; }
        }

        protected override List<SerializableObjectFile> ModifiedList
        {
            get { return Package.ObjectFilesToModify; }
        }

        /// <summary>
        /// No fields are copied here. A link row carries only its two keys, and
        /// CheckRequiredComplexProperty sets those.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableObjectFile serializeEntity, PMS_Object_File entity)
        { }

        protected override PMS_Object_File CreateDbEntity()
        {
            return new PMS_Object_File();
        }

        protected override bool CheckRequiredComplexProperty(SerializableObjectFile serializeEntity, PMS_Object_File entity, bool hasParent)
        {
            // Only additions are checked. Modified entries return true without any lookup.
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                ComplexFieldHelper complexHelper = new ComplexFieldHelper(DbImportManager);

                // Если запись только добавляется, и нет связи с файловым объектом-владельцем или объектом(Судном), владельцем файлового объекта, то добавление пропускаем
                if (!hasParent)
                {
                    // A file info id of 0 is sent to the helper as null. This lookup runs only
                    // when hasParent is false.
                    int? idFileInfo = entity.IdShipFileInfo == 0 ? (int?)null : entity.IdShipFileInfo;
                    bool isNew;
                    bool fileInfoIsNotFind = complexHelper.CheckComplexField<PMS_FileInfo_Ship>(ref idFileInfo, out isNew,
                        serializeEntity.IdShipFileInfo, serializeEntity.IdShipFileInfoOuter);

                    if (fileInfoIsNotFind)
                    {
                        // A remove command for this entry is added to CommandList, dated with the
                        // import date, and the entry is rejected.
                        CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date );
                        return false;
                    }
                    if (isNew)
                        entity.IdShipFileInfo = idFileInfo.Value;
                }

                // The owner lookup runs for every addition, with or without a parent. A failure is
                // handled the same way as a missing file info: a remove command is queued and the
                // method returns false.
                int? idObject = entity.IdFileOwner == 0 ? (int?)null : entity.IdFileOwner;
                bool isNewObj;
                bool objIsNotFind = complexHelper.CheckComplexField<PMS_Object>(ref idObject, out isNewObj,
                    serializeEntity.IdFileOwner, serializeEntity.IdFileOwnerOuter);

                if (objIsNotFind)
                {
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                if (isNewObj)
                    entity.IdFileOwner = idObject.Value;
            }

            return true;
        }
    }
}
