/*
 * Writes "ship not visible" links between ships and SMS documents into the export package. The
 * base export converter puts new rows into Package_ListForAdd, which is the package's add list,
 * and calls SetFields for each one to copy the document ids.
 */
using System.Collections.Generic;
using DBServices.EI.Export;
using DBServices.DMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class DMS_SmsDocumentShipNotVisibleToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<DMS_SmsDocumentShipNotVisible, SerializableDMS_SmsDocumentShipNotVisible>
    {
        public DMS_SmsDocumentShipNotVisibleToSerializeConverter() { }
        public DMS_SmsDocumentShipNotVisibleToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializableDMS_SmsDocumentShipNotVisible> Package_ListForAdd
        {
            get { return Package.DMS_SmsDocumentShipToVisiblesToAdd; }
            set { Package.DMS_SmsDocumentShipToVisiblesToAdd = value; }
        }

        /// <summary>
        /// A plain auto-property that is not connected to the package, so any edited rows placed
        /// here are not written into the package.
        /// </summary>
        protected override List<SerializableDMS_SmsDocumentShipNotVisible> Package_ListForEdit { get; set; }

        protected override void SetFields(SerializableDMS_SmsDocumentShipNotVisible serializableEntity, DMS_SmsDocumentShipNotVisible entity)
        {
            // The two ids are crossed over: the local document id goes into the outer field and
            // the document's outer id into the main field. The import converter reads both fields
            // to find the document again.
            serializableEntity.IdSmsDocumentOuter = entity.IdSmsDocument;
            serializableEntity.IdSmsDocument = entity.SmsDocument.IDOuter;
        }
    }
}
