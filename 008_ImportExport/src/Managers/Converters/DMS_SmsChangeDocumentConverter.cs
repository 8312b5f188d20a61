/*
 * Convert SMS change documents between database entities and their package form for export and
 * import. On export, new records go into the package's add list. Edits are kept in a private list
 * and never reach the package. On import, only the package's add list is read. Each record's link
 * to its SMS document is resolved through ComplexFieldHelper, and the record is rejected when that
 * document cannot be found.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.DMS;
using DBServices.EI.Export;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportExport.Services;
using DBServices.EI.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class DMS_SmsChangeDocumentToSerializeConverter
        : ManagedByCompanyEntityToSerializeConverter<DMS_SmsChangeDocument, SerializableDMS_SmsChangeDocument>
    {
        /// <summary>
        /// Backs Package_ListForEdit. The list lives on the converter, not on the package, so
        /// anything placed in it is left out of the serialized package.
        /// </summary>
        private List<SerializableDMS_SmsChangeDocument> _listForEdit;

        public DMS_SmsChangeDocumentToSerializeConverter() { }
        public DMS_SmsChangeDocumentToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

        protected override List<SerializableDMS_SmsChangeDocument> Package_ListForAdd
        {
            get { return Package.DMS_SmsChangeDocumentsToAdd; }
            set { Package.DMS_SmsChangeDocumentsToAdd = value; }
        }

        protected override List<SerializableDMS_SmsChangeDocument> Package_ListForEdit
        {
            get { return _listForEdit; }
            set { _listForEdit = value; }
        }

        protected override void SetFields(SerializableDMS_SmsChangeDocument serializableEntity, DMS_SmsChangeDocument entity)
        {
            serializableEntity.Description = entity.Description;
            serializableEntity.VersionNumber = entity.VersionNumber;
            serializableEntity.VersionDate = entity.VersionDate;
            serializableEntity.LastDate = entity.LastDate;
            
            // The two ids are filled crosswise. The local IdSmsDocument goes into
            // IdSmsDocumentOuter, and the linked document's IDOuter goes into IdSmsDocument.
            // Importers read them back in that same order. SmsDocument must be loaded here, or
            // reading IDOuter fails.
            serializableEntity.IdSmsDocumentOuter = entity.IdSmsDocument;
            serializableEntity.IdSmsDocument = entity.SmsDocument.IDOuter;
        }
    }

    public class DMS_SmsChangeDocumentFromSerializeConverter
        : ManagedByCompanyEntityFromSerializeConverter<SerializableDMS_SmsChangeDocument, DMS_SmsChangeDocument>
    {
        public DMS_SmsChangeDocumentFromSerializeConverter() { }
        public DMS_SmsChangeDocumentFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }

        protected override List<SerializableDMS_SmsChangeDocument> AddedList
        {
            // ToList returns a copy, so changes to the returned list do not touch the package.
            get { return Package.DMS_SmsChangeDocumentsToAdd.ToList(); }
        }

        protected override List<SerializableDMS_SmsChangeDocument> ModifiedList
        {
            // A new empty list on every read, so no imported record is handled as a modification.
            get { return new List<SerializableDMS_SmsChangeDocument>(); }
        }

        protected override DMS_SmsChangeDocument CreateDbEntity()
        {
            return new DMS_SmsChangeDocument();
        }

        protected override void SetFieldsInNewEntity(SerializableDMS_SmsChangeDocument serializeEntity, DMS_SmsChangeDocument entity)
        {
            entity.Description = serializeEntity.Description;
            entity.VersionNumber = serializeEntity.VersionNumber;
            entity.VersionDate = serializeEntity.VersionDate;
            entity.LastDate = serializeEntity.LastDate;
        }

        /// <summary>
        /// Left empty. With ModifiedList always empty, there are no modified records for it to
        /// handle.
        /// </summary>
        protected override void ModifyFields(SerializableDMS_SmsChangeDocument serializeEntity, DMS_SmsChangeDocument newEntity)
        {
        }

        protected override bool CheckRequiredComplexProperty(SerializableDMS_SmsChangeDocument serializeEntity, DMS_SmsChangeDocument checkedEntity)
        {
            var changeHelper = new ComplexFieldHelper(DbImportManager);
            DMS_SmsChangeDocument entity = checkedEntity;
            // A zero id counts as not yet set and is passed to the helper as null.
            int? IdSmsDocument = entity.IdSmsDocument == 0 ? (int?)null : entity.IdSmsDocument;
            bool isSmsDocumentChanged = false;
            var isSmsDocumentNotFound = changeHelper.CheckComplexField<DMS_SmsDocument>(ref IdSmsDocument, out isSmsDocumentChanged, serializeEntity.IdSmsDocument, serializeEntity.IdSmsDocumentOuter);
            // True from CheckComplexField means the SMS document was not found, so the whole
            // record fails the required check.
            if (isSmsDocumentNotFound) return false;
            // The entity is overwritten only when the helper reports a change. Otherwise the
            // existing id stays.
            if (isSmsDocumentChanged) entity.IdSmsDocument = IdSmsDocument.Value;
            return true;
        }
    }
}
