/*
 * Turns serialized counters from an import package into PMS_Counter entities, new and modified,
 * along with their nested object-counter links. The overridden hooks take the added and modified
 * lists from the package and copy fields in. They resolve the partition and counter-type
 * references through ComplexFieldHelper. An ObjectCounterFromSerializeConverter converts the
 * nested links, and its commands are merged into this converter's CommandList.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class CounterFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableCounter, PMS_Counter>
    {
        public CounterFromSerializeConverter() { }

        public CounterFromSerializeConverter(
            SerializablePackage package,
            DBServices.EI.Import.ImportManager dbImportManager,
            ImportExport.Managers.Import.ImportArgs args)
            : base(package, dbImportManager, args)
        {
            
        }
        protected override System.Collections.Generic.List<SerializableCounter> AddedList
        {
            get { return Package.CountersToAdd; }
        }

        protected override System.Collections.Generic.List<SerializableCounter> ModifiedList
        {
            get { return Package.CountersToModify; }
        }

        protected override void SetFieldsInNewEntity(SerializableCounter serializeEntity, PMS_Counter entity)
        {
            entity.Name = serializeEntity.Name;

            entity.IsActive = serializeEntity.IsActive;

            // The ship comes from the import arguments, not from the serialized counter.
            entity.IdShip = ImportArgs.ShipId;
        }

        protected override PMS_Counter CreateDbEntity()
        {
            return new PMS_Counter();
        }

        protected override PMS_Counter FormAddedEntityAdditionalActions(SerializableCounter serializeEntity, PMS_Counter newEntity)
        {
            // The list must exist before FormRefs runs, because FormRefs appends to it with
            // AddRange.
            newEntity.ObjectCounterList = new List<PMS_Object_Counter>();
            FormRefs(serializeEntity, newEntity);

            // A counter that is untouched and received no object-counter links yields null instead
            // of the entity.
            if (newEntity.GetEntity().EntityState == System.Data.EntityState.Unchanged
                && newEntity.ObjectCounterList.Count() == 0)
                return null;
            return newEntity;
        }
        /// <summary>
        /// Splits the nested object counters by ChangeInfo.IsAdding. Added ones go through
        /// ConvertAddedList and the rest through ConvertModifiedList, and both results are appended
        /// to the counter's list. The nested converter's commands are then merged into this
        /// converter's CommandList.
        /// </summary>
        private void FormRefs(SerializableCounter serializeEntity, PMS_Counter newEntity)
        {
            var objectCounterConverter = new ObjectCounterFromSerializeConverter(Package, DbImportManager, ImportArgs);
            List<PMS_Object_Counter> objectCounterList = objectCounterConverter.ConvertAddedList(serializeEntity.ObjectCounters.Where(i => i.ChangeInfo.IsAdding).ToList());
            if (objectCounterList.Count > 0)
                newEntity.ObjectCounterList.AddRange(objectCounterList);
            objectCounterList = objectCounterConverter.ConvertModifiedList(serializeEntity.ObjectCounters.Where(i => !i.ChangeInfo.IsAdding).ToList());
            if (objectCounterList.Count > 0)
                newEntity.ObjectCounterList.AddRange(objectCounterList);
            CommandList.AddRange(objectCounterConverter.GetCommandList());
        }

        protected override void FormCopy(SerializableCounter serializeEntity, PMS_Counter entity)
        {
            SetCopyFields(serializeEntity, entity);
        }
        protected override bool SetFieldsOnEditingByImportInShip(SerializableCounter serializeEntity, PMS_Counter counter)
        {
            // Both editing hooks always return false. The ship-side path overwrites Name and
            // IsActive, while the company-side superuser path copies only Name.
            const bool res = false;
            counter.Name = serializeEntity.Name;
            counter.IsActive = serializeEntity.IsActive;
            return res;
        }

        protected override bool SetFieldsOnEditingByImportInCompanyFromSuperUser(SerializableCounter serializeEntity, PMS_Counter counter)
        {
            const bool res = false;
            counter.Name = serializeEntity.Name;
            return res;
        }

        protected override bool CheckAndSetOptionalComplexProperty(SerializableCounter serializeEntity, PMS_Counter entity)
        {
            var res = false;

            // The partition is resolved only for counters being added. For modified counters the
            // method returns false and IdPartition is left as it is.
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                var complexHelper = new ComplexFieldHelper(DbImportManager);
                int? id = entity.IdPartition;
                bool hasChanges;
                res = complexHelper.CheckComplexField<PMS_Partition>(ref id, out hasChanges, serializeEntity.IdPartition, serializeEntity.IdPartitionOuter);
                // The resolved id is written back only when the helper reports a change, so
                // otherwise the entity keeps its current IdPartition.
                if (hasChanges)
                    entity.IdPartition = id;
            }
            return res;
        }

        protected override bool CheckRequiredComplexProperty(SerializableCounter serializeEntity, PMS_Counter entity)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                var complexHelper = new ComplexFieldHelper(DbImportManager);

                // An IdType of 0 is passed to the helper as null, so a fresh counter with IdType 0
                // starts the lookup with id = null.
                int? id = entity.IdType == 0 ? null : new int?(entity.IdType);

                bool hasChanges;
                // When the helper returns true for the required counter type, a remove command
                // dated ImportArgs.Date is queued for this counter and the method returns false.
                // In every other case it returns true, including for counters that are not being
                // added.
                if (complexHelper.CheckComplexField<PMS_CounterType>(ref id, out hasChanges, serializeEntity.IdType, serializeEntity.IdTypeOuter))
                {
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }

                // IdType is a non-nullable int, so the resolved id is unwrapped before it is
                // stored.
                if (hasChanges)
                    entity.IdType = id.Value;
            }
            return true;
        }

        protected override System.Collections.Generic.List<SerializableCounter> GetPage_Added(int skipNumber, int number, out int actualNumberInPage)
        {
            return IncludedEntitiesPaginator<SerializableCounter>.GetPage(skipNumber, number, out actualNumberInPage, AddedList, GetCountOfIncludedEntities);
        }

        /// <summary>
        /// Weights each counter by its nested object counters for the paginator; a counter with 3
        /// object counters reports 3.
        /// </summary>
        private int GetCountOfIncludedEntities(SerializableCounter entity)
        {
            return entity.ObjectCounters.Count;
        }
    }
}
