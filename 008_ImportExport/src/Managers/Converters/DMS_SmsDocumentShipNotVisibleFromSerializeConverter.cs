/*
 * Turns serialized "ship not visible" links between ships and SMS documents back into database
 * rows during import. The base import converter drives the work: it takes the rows to insert from
 * AddedList, creates each one with CreateDbEntity, fills it, and checks it with
 * CheckRequiredComplexProperty. The only required reference is the SMS document, which
 * ComplexFieldHelper resolves from the two ids written by the matching export converter. Edits are
 * not part of this import: ModifiedList is always empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Import;
using DBServices.DMS;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class DMS_SmsDocumentShipNotVisibleFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableDMS_SmsDocumentShipNotVisible, DMS_SmsDocumentShipNotVisible>
    {
        public DMS_SmsDocumentShipNotVisibleFromSerializeConverter() { }
        public DMS_SmsDocumentShipNotVisibleFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
        }

        /// <summary>
        /// serialiable entities for insert
        /// </summary>
        protected override List<SerializableDMS_SmsDocumentShipNotVisible> AddedList
        {
            // Reads the same package list that the export converter fills through
            // Package_ListForAdd, so rows written on export are read back here. A fresh copy is
            // returned on each read.
            get { return Package.DMS_SmsDocumentShipToVisiblesToAdd.ToList(); }
        }

        /// <summary>
        /// serializable entities for edit
        /// </summary>
        protected override List<SerializableDMS_SmsDocumentShipNotVisible> ModifiedList
        {
            // A new empty list on each read, so no serialized row ever takes the edit path.
            get { return new List<SerializableDMS_SmsDocumentShipNotVisible>(); }
        }

        /// <summary>
        /// create db entity
        /// </summary>
        protected override DMS_SmsDocumentShipNotVisible CreateDbEntity()
        {
            return new DMS_SmsDocumentShipNotVisible();
        }

        /// <summary>
        /// set db entity fields from serializable entity
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableDMS_SmsDocumentShipNotVisible serializeEntity, DMS_SmsDocumentShipNotVisible entity)
        {
         
        }

        /// <summary>
        /// edit db entity fields in db from serializable entity
        /// </summary>
        protected override void ModifyFields(SerializableDMS_SmsDocumentShipNotVisible serializeEntity, DMS_SmsDocumentShipNotVisible newEntity)
        {
            // Throws if called; with an empty ModifiedList there are no rows to edit.
            throw new NotSupportedException();
        }

        /// <summary>
        /// check complex field
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableDMS_SmsDocumentShipNotVisible serializeEntity, DMS_SmsDocumentShipNotVisible checkedEntity)
        {
            // The helper looks the SMS document up through the import manager, using both the id
            // and the outer id that the export side wrote.
            var lookingHelper = new ComplexFieldHelper(DbImportManager);

            // An id of 0 counts as "not yet set" and goes to the helper as null.
            int? idSmsDocument = checkedEntity.IdSmsDocument != 0 ? (int?)checkedEntity.IdSmsDocument : null;
            bool isChanged = false;
            // If the helper returns true, the row is rejected by returning false.
            if (lookingHelper.CheckComplexField<DMS_SmsDocument>(ref idSmsDocument, out isChanged, serializeEntity.IdSmsDocument, serializeEntity.IdSmsDocumentOuter))
                return false;
            // The id is written back only when the helper reports a change, so a resolved id
            // replaces the one on the entity.
            if (isChanged)
                checkedEntity.IdSmsDocument = idSmsDocument.Value;

            return true;
        }
    }
}
