/*
 * Fills serialized partitions for an export package from PMS_Partition entities, through a base
 * converter for company-managed records.
 */
using DBServices;
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    public class PartitionToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_Partition, SerializablePartition>
    {
        public PartitionToSerializeConverter() { }

        public PartitionToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package)
        {
        }

        /// <summary>
        /// Both list properties read and replace the package's lists directly, so setting one swaps
        /// the list stored in the package.
        /// </summary>
        protected override List<SerializablePartition> Package_ListForAdd
        {
            get { return Package.PartitionsToAdd; }
            set { Package.PartitionsToAdd = value; }
        }
        protected override List<SerializablePartition> Package_ListForEdit
        {
            get { return Package.PartitionsToModify; }
            set { Package.PartitionsToModify = value; }
        }

        /// <summary>
        /// Only Name and Number are exported.
        /// </summary>
        protected override void SetFields(SerializablePartition serializableEntity, PMS_Partition entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.Number = entity.Number;
        }
    }
}
