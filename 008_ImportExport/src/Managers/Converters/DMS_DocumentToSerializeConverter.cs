/*
 * Writes ship-managed DMS_Document rows into the package's document add and modify lists for
 * export. SetFields fills each serialized document from its row and from the row's DocumentTitle.
 */
using System.Collections.Generic;
using DBServices.DMS;
using ImportExport.SerializableEntities;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
    public class DMS_DocumentToSerializeConverter : ManagedByShipEntityToSerializeConverter<DMS_Document, SerializableDMS_Document>
    {
        public DMS_DocumentToSerializeConverter() { }
        public DMS_DocumentToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override List<SerializableDMS_Document> Package_ListForAdd
        {
            get { return Package.DMS_DocumentsToAdd; }
            set { Package.DMS_DocumentsToAdd = value; }
        }

        protected override List<SerializableDMS_Document> Package_ListForEdit
        {
            get { return Package.DMS_DocumentsToModify; }
            set { Package.DMS_DocumentsToModify = value; }
        }

        protected override void SetFields(SerializableDMS_Document serializableEntity, DMS_Document dbEntity)
        {
            // IdDocumentTitleOuter gets the local title key, and IdDocumentTitle gets the title's
            // IDOuter. The document import hands both values to its title lookup. DocumentTitle
            // must be loaded here and at the Notification line below.
            serializableEntity.IdDocumentTitleOuter = dbEntity.IdDocumentTitle;
            serializableEntity.IdDocumentTitle = dbEntity.DocumentTitle.IDOuter;

            serializableEntity.DocumentDate = dbEntity.DocumentDate;
            serializableEntity.ExpUntilDate = dbEntity.ExpUntilDate;
            serializableEntity.ConfirmUntilDate = dbEntity.ConfirmUntilDate;
            // Notification is taken from the title, not the document. The document import does not
            // copy it back onto DMS_Document.
            serializableEntity.Notification = dbEntity.DocumentTitle.Notification;
            serializableEntity.Note = dbEntity.Note;
            serializableEntity.IsActive = dbEntity.IsActive;
        }
    }
}
