/*
 * Converts serialized DMS documents from an imported package into DMS_Document rows for the
 * ship-managed import base class. The base reads the package's add and modify lists through
 * AddedList and ModifiedList, gets blank rows from CreateDbEntity, fills new ones in
 * SetFieldsInNewEntity and updates existing ones in ModifyFields. CheckRequiredComplexProperty
 * ties each document to its DMS_DocumentTitle and returns false when the helper reports that title
 * as not found.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices.DMS;
using DBServices.EI.Import;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class DMS_DocumentFromSerializeConverter : ManagedByShipEntityFromSerializeConverter<SerializableDMS_Document, DMS_Document>
    {
        public DMS_DocumentFromSerializeConverter() { }
        public DMS_DocumentFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableDMS_Document> AddedList
        {
            get { return Package.DMS_DocumentsToAdd; }
        }

        protected override List<SerializableDMS_Document> ModifiedList
        {
            get { return Package.DMS_DocumentsToModify; }
        }

        protected override DMS_Document CreateDbEntity()
        {
            return new DMS_Document();
        }

        protected override void SetFieldsInNewEntity(SerializableDMS_Document serializeEntity, DMS_Document entity)
        {
            entity.DocumentDate = serializeEntity.DocumentDate;
            entity.ExpUntilDate = serializeEntity.ExpUntilDate;
            entity.ConfirmUntilDate = serializeEntity.ConfirmUntilDate;
            entity.Note = serializeEntity.Note;
            entity.IsActive = serializeEntity.IsActive;
            entity.IdShip = ImportArgs.ShipId;//Проставляем Ид локального корабля (а не оригинального)
        }

        protected override void ModifyFields(SerializableDMS_Document serializeEntity, DMS_Document newChangingEntity)
        {
            // Package changes are copied onto an existing document only when the program runs as
            // the Ship module; in any other module the stored fields stay as they are. IdShip is
            // never rewritten here, so a modified document keeps its local ship.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                newChangingEntity.DocumentDate = serializeEntity.DocumentDate;
                newChangingEntity.ExpUntilDate = serializeEntity.ExpUntilDate;
                newChangingEntity.ConfirmUntilDate = serializeEntity.ConfirmUntilDate;
                newChangingEntity.Note = serializeEntity.Note;
                newChangingEntity.IsActive = serializeEntity.IsActive;
            }
        }

        protected override bool CheckRequiredComplexProperty(SerializableDMS_Document serializeEntity, DMS_Document checkedEntity)
        {
            ComplexFieldHelper complexHelper = new ComplexFieldHelper(DbImportManager);
            //Проверка зависимого свойства (или оно найдено, или было запрошено добавление, или была запрошена команда "удаление"
            int? idDocTitle = checkedEntity.IdDocumentTitle == 0 ? (int?)null : checkedEntity.IdDocumentTitle;
            bool isNew = false;
            // The helper receives the local title id, the package's IdDocumentTitle and
            // IdDocumentTitleOuter. It reports through its return value whether the title was not
            // found, and through isNew and the ref id whether a fresh link was resolved.
            bool propIsNotFind = complexHelper.CheckComplexField<DMS_DocumentTitle>(ref idDocTitle, out isNew, serializeEntity.IdDocumentTitle, serializeEntity.IdDocumentTitleOuter);
            if (propIsNotFind)
                return false;
            // The resolved id is written back only for a new link. For example, a document with
            // IdDocumentTitle 0 goes to the helper as null; if the title resolves to 17 with isNew
            // set, the document ends up with 17.
            if (isNew)
                checkedEntity.IdDocumentTitle = idDocTitle.Value;
            return true;
        }
    }
}
