/*
 * Exports document partitions by pointing the base converter's add and edit lists at the package's
 * partition collections. Only both names and the number are copied. The documentation flag is not
 * sent, because the importer sets it itself.
 */
using System.Collections.Generic;
using DBServices.DMS;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class DMS_PartitionToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<DMS_Partition, SerializableDMS_Partition>
    {
        public DMS_PartitionToSerializeConverter() { }
        public DMS_PartitionToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package)
        {
        }

        /// <summary>
        /// The setter lets the base class replace the package's list outright.
        /// </summary>
        protected override List<SerializableDMS_Partition> Package_ListForAdd
        {
            get { return Package.DMS_PartitionsToAdd; }
            set { Package.DMS_PartitionsToAdd = value; }
        }

        protected override List<SerializableDMS_Partition> Package_ListForEdit
        {
            get { return Package.DMS_PartitionsToModify; }
            set { Package.DMS_PartitionsToModify = value; }
        }

        protected override void SetFields(SerializableDMS_Partition serializableEntity, DMS_Partition entity)
        {
            serializableEntity.Name_rus = entity.Name_rus;
            serializableEntity.Name_en = entity.Name_en;
            serializableEntity.Number = entity.Number;
        }
    }
}
