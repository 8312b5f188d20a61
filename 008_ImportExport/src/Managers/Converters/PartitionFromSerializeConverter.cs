/*
 * Maps serialized partitions from an import package onto PMS_Partition entities, through a base
 * converter for company-managed records. New partitions take Name and Number, and edits are
 * applied only in the company module.
 */
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Import;
using DBServices;
using BaseLib;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class PartitionFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializablePartition, PMS_Partition>
    {
        public PartitionFromSerializeConverter() { }

        public PartitionFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args)
        {
        }

        /// <summary>
        /// ToList returns a new list on every read, so changes to it do not reach the package.
        /// </summary>
        protected override List<SerializablePartition> AddedList
        {
            get { return Package.PartitionsToAdd.ToList(); }
        }

        protected override List<SerializablePartition> ModifiedList
        {
            get { return Package.PartitionsToModify.ToList(); }
        }

        protected override PMS_Partition CreateDbEntity()
        {
            return new PMS_Partition();
        }

        protected override void SetFieldsInNewEntity(SerializablePartition serializeEntity, PMS_Partition entity)
        {
            entity.Name = serializeEntity.Name;
            entity.Number = serializeEntity.Number;
        }

        /// <summary>
        /// Outside the company module the entity is left as it is, so partition edits have no
        /// effect there.
        /// </summary>
        protected override void ModifyFields(SerializablePartition serializeEntity, PMS_Partition newChangingEntity)
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                newChangingEntity.Name = serializeEntity.Name;
                newChangingEntity.Number = serializeEntity.Number;
            }
        }
    }
}
