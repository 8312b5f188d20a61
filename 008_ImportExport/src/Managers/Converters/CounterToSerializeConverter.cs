/*
 * Fills serializable counters from PMS_Counter rows for an export package, placing them in the
 * package's add and modify lists through the two list properties.
 */
using System.Collections.Generic;
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class CounterToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_Counter, SerializableCounter>
    {
        public CounterToSerializeConverter() { }

        public CounterToSerializeConverter(DBServices.EI.Export.ExportManager exportManager,
            SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializableCounter> Package_ListForAdd
        {
            get { return Package.CountersToAdd; }
            set { Package.CountersToAdd = value; }
        }

        protected override List<SerializableCounter> Package_ListForEdit
        {
            get { return Package.CountersToModify; }
            set { Package.CountersToModify = value; }
        }

        protected override void SetFields(SerializableCounter serializableEntity, PMS_Counter entity)
        {
            // The Outer fields carry this database's keys, while IdPartition and IdType carry the
            // referenced entities' IDOuter. The partition is optional and is read only when
            // IdPartition is set.
            serializableEntity.IdPartitionOuter = entity.IdPartition;
            if (entity.IdPartition != null)
                serializableEntity.IdPartition = entity.Partition.IDOuter;

            serializableEntity.IdTypeOuter = entity.IdType;
            serializableEntity.IdType = entity.CounterType.IDOuter;

            serializableEntity.Name = entity.Name;

            serializableEntity.IsActive = entity.IsActive;
            // The object-counter list starts empty, so it is never null after SetFields.
            serializableEntity.ObjectCounters = new List<SerializableObjectCounter>();
        }
    }
}
