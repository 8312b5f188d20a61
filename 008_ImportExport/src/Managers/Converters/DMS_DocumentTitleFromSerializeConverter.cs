/*
 * Converts serialized document titles from an imported package into company-managed
 * DMS_DocumentTitle rows. The base class takes the entries from AddedList and ModifiedList,
 * creates rows with CreateDbEntity and fills them through SetFieldsInNewEntity or ModifyFields.
 * CheckRequiredComplexProperty links each title to its DMS_Partition before the title is accepted.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.DMS;
using DBServices.EI.Import;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class DMS_DocumentTitleFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableDMS_DocumentTitle, DMS_DocumentTitle>
    {
        public DMS_DocumentTitleFromSerializeConverter() { }
        public DMS_DocumentTitleFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableDMS_DocumentTitle> AddedList
        {
            // ToList returns a new list on each read, so anything added to or removed from it does
            // not reach the package's own list. The same holds for ModifiedList.
            get { return Package.DMS_DocumentTitlesToAdd.ToList(); }
        }

        protected override List<SerializableDMS_DocumentTitle> ModifiedList
        {
            get { return Package.DMS_DocumentTitlesToModify.ToList(); }
        }

        protected override DMS_DocumentTitle CreateDbEntity()
        {
            return new DMS_DocumentTitle();
        }

        protected override void SetFieldsInNewEntity(SerializableDMS_DocumentTitle serializeEntity, DMS_DocumentTitle entity)
        {
            entity.Name_rus = serializeEntity.Name_rus;
            entity.Name_en = serializeEntity.Name_en;
            entity.Number = serializeEntity.Number;
            entity.FormNumber = serializeEntity.FormNumber;
            entity.Notification = serializeEntity.Notification;
        }

        protected override void ModifyFields(SerializableDMS_DocumentTitle serializeEntity, DMS_DocumentTitle newEntity)
        {
            // Titles are company-managed, so modifications from the company are applied outside the company module;
            // the company never overwrites them from an imported package.
            if (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company)
            {
                newEntity.Name_rus = serializeEntity.Name_rus;
                newEntity.Name_en = serializeEntity.Name_en;
                newEntity.Number = serializeEntity.Number;
                newEntity.FormNumber = serializeEntity.FormNumber;
                newEntity.Notification = serializeEntity.Notification;
            }
        }

        protected override bool CheckRequiredComplexProperty(SerializableDMS_DocumentTitle serializeEntity, DMS_DocumentTitle checkedEntity)
        {
            ComplexFieldHelper complexHelper = new ComplexFieldHelper(DbImportManager);
            // A partition id of 0 counts as no local link and reaches the helper as null. The
            // helper checks both the package's IdPartition and IdPartitionOuter.
            int? idPartition = checkedEntity.IdPartition == 0 ? (int?)null : checkedEntity.IdPartition;
            bool isNew = false;
            bool propIsNotFind = complexHelper.CheckComplexField<DMS_Partition>(ref idPartition, out isNew, serializeEntity.IdPartition, serializeEntity.IdPartitionOuter);
            if (propIsNotFind) return false;
            // A missing partition makes the method return false. A newly resolved partition id is
            // stored on the title. When neither case applies, the current IdPartition stays.
            if (isNew) checkedEntity.IdPartition = idPartition.Value;
            return true;
        }
    }
}
