/*
 * Turns DMS_SmsDocument records into packet entries and back again. On export, SetFields copies
 * the names and number and writes the document's SMS partition ids into the packet. The two id
 * fields are swapped relative to their names. On import, new entities get the names and number
 * from the packet. Their partition is resolved separately through ComplexFieldHelper, from the
 * packet's id pair. Edits to existing records are applied only when the program runs as the
 * company module.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using BaseLib;
using DBServices.DMS;
using DBServices.EI.Export;
using DBServices.EI.Import;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// сериализатор сущности DMS_SmsDocument
    /// </summary>
    public class DMS_SmsDocumentToSerializeConverter : ManagedByCompanyEntityToSerializeConverter <DMS_SmsDocument, SerializableDMS_SmsDocument>
    {
        public DMS_SmsDocumentToSerializeConverter() { }
        public DMS_SmsDocumentToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        /// <summary>
        /// Documents the export adds go straight into the package's add list; this converter keeps
        /// no copy of its own.
        /// </summary>
        protected override List<SerializableDMS_SmsDocument> Package_ListForAdd
        {
            get
            {
                return Package.DMS_SmsDocumentsToAdd;
            }
            set
            {
                Package.DMS_SmsDocumentsToAdd = value;
            }
        }

        protected override List<SerializableDMS_SmsDocument> Package_ListForEdit
        {
            get
            {
                return Package.DMS_SmsDocumentsToModify;
            }
            set
            {
                Package.DMS_SmsDocumentsToModify = value;
            }
        }

        protected override void SetFields(SerializableDMS_SmsDocument serializableEntity, DMS_SmsDocument entity)
        {
            serializableEntity.Name_rus = entity.Name_rus;
            serializableEntity.Name_en = entity.Name_en;
            serializableEntity.Number = entity.Number;            

            // The document's own partition id goes into the Outer field, and the partition's
            // IDOuter goes into IdSmsPartition. This needs SmsPartition loaded on the entity.
            serializableEntity.IdSmsPartitionOuter = entity.IdSmsPartition;
            serializableEntity.IdSmsPartition = entity.SmsPartition.IDOuter;            
        }
    }
    /// <summary>
    /// конвертер сериализированного объекта DMS_SmsDocument в сущность БД
    /// </summary>
    public class DMS_SmsDocumentFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableDMS_SmsDocument, DMS_SmsDocument>
    {
        public DMS_SmsDocumentFromSerializeConverter() { }
        public DMS_SmsDocumentFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableDMS_SmsDocument> AddedList
        {
            // ToList hands back a copy, so changing the returned list does not change the package.
            get { return Package.DMS_SmsDocumentsToAdd.ToList(); }
        }

        protected override List<SerializableDMS_SmsDocument> ModifiedList
        {
            get { return Package.DMS_SmsDocumentsToModify.ToList(); }
        }

        protected override DMS_SmsDocument CreateDbEntity()
        {
            return new DMS_SmsDocument();
        }

        protected override void SetFieldsInNewEntity(SerializableDMS_SmsDocument serializeEntity, DMS_SmsDocument entity)
        {
            // The partition is not set here; CheckRequiredComplexProperty resolves it from the
            // packet.
            entity.Name_rus = serializeEntity.Name_rus;
            entity.Name_en = serializeEntity.Name_en;
            entity.Number = serializeEntity.Number;            
        }

        protected override void ModifyFields(SerializableDMS_SmsDocument serializeEntity, DMS_SmsDocument newEntity)
        {
            // In the ship module, modified documents keep their current names and number.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                newEntity.Name_rus = serializeEntity.Name_rus;
                newEntity.Name_en = serializeEntity.Name_en;
                newEntity.Number = serializeEntity.Number;
            }
        }

        protected override bool CheckRequiredComplexProperty(SerializableDMS_SmsDocument serializeEntity, DMS_SmsDocument checkedEntity)
        {
            ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);

            // A partition id of 0 is passed on as null, so the helper treats it as unset rather
            // than as id 0.
            int? idSmsPartition = checkedEntity.IdSmsPartition != 0 ? (int?)checkedEntity.IdSmsPartition : (int?)null;
            //проверяем
            bool isCorrectionApplied;
            // The helper returning true makes this method return false, and the document is not
            // accepted.
            if (helper.CheckComplexField<DMS_SmsPartition>(ref idSmsPartition, out isCorrectionApplied, serializeEntity.IdSmsPartition, serializeEntity.IdSmsPartitionOuter))
                return false;
            // The resolved partition id is written back only when the helper reports a correction;
            // otherwise the entity keeps its own value.
            if (isCorrectionApplied) checkedEntity.IdSmsPartition = idSmsPartition.Value;

            return true;
        }
    }    
}
