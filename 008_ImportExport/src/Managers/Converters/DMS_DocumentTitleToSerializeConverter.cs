/*
 * Writes company-managed DMS_DocumentTitle rows into the package's title add and modify lists for
 * export. The base class decides which list an entity goes to and calls SetFields to copy its
 * values.
 */
using System.Collections.Generic;
using DBServices.DMS;
using ImportExport.SerializableEntities;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
    public class DMS_DocumentTitleToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<DMS_DocumentTitle, SerializableDMS_DocumentTitle>
    {
        public DMS_DocumentTitleToSerializeConverter() { }
        public DMS_DocumentTitleToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override List<SerializableDMS_DocumentTitle> Package_ListForAdd
        {
            get { return Package.DMS_DocumentTitlesToAdd; }
            set { Package.DMS_DocumentTitlesToAdd = value; }
        }

        protected override List<SerializableDMS_DocumentTitle> Package_ListForEdit
        {
            get { return Package.DMS_DocumentTitlesToModify; }
            set { Package.DMS_DocumentTitlesToModify = value; }
        }

        protected override void SetFields(SerializableDMS_DocumentTitle serializableEntity, DMS_DocumentTitle entity)
        {
            serializableEntity.Name_rus = entity.Name_rus;
            serializableEntity.Name_en = entity.Name_en;
            serializableEntity.Number = entity.Number;
            serializableEntity.FormNumber = entity.FormNumber;
            serializableEntity.Notification = entity.Notification;

            // The two ids are written crosswise. IdPartitionOuter carries this database's own
            // partition key, and IdPartition carries the partition's IDOuter. The import converter
            // passes both values to its partition lookup. Partition must be loaded, or reading
            // IDOuter throws.
            serializableEntity.IdPartitionOuter = entity.IdPartition;
            serializableEntity.IdPartition = entity.Partition.IDOuter;
        }
    }
}
