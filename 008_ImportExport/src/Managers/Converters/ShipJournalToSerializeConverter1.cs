/*
 * Exports journal-type entities as additions only. Outside recovery every formed entity is marked
 * as an addition. Each entity may be replaced or dropped by ReplaceToParent, and no edit list is
 * built.
 */
using System.Collections.Generic;
using ImportExport.SerializableEntities;
using DBServices;

namespace ImportExport.Managers.Converters
{
    public abstract class ShipJournalToSerializeConverter1<DbE, SerializeE>:
        ChangedEntityToSerializeConverter1<DbE,SerializeE>
        where DbE : IChangingEntity
        where SerializeE : ChangedEnt, new()
    {
        /// <summary>
        /// No edit entries are built, so the count is zero.
        /// </summary>
        public int GetCount_Edit(SerializablePackage package)
        {
            return 0;
        }

        protected override void ConvertAndProcessEntity(List<DbE> entitiesForExport)
        {
            List<SerializeE> forAddList = new List<SerializeE>();

            if (entitiesForExport != null)
            {
                foreach (DbE entity in entitiesForExport)
                {
                    SerializeE serilizEntity = FormSerializeEntity(entity);
                    SerializeE changedSerilizEntity = ReplaceToParent(serilizEntity, entity);
                    // A null result from ReplaceToParent drops the entity from the package.
                    if(changedSerilizEntity != null) forAddList.Add(changedSerilizEntity);
                }
            }
            
            MoveAddedEntityLists(forAddList);
        }

        protected override void SetIsAdded(SerializeE serializeEntity, DbE entity)
        {
            serializeEntity.ChangeInfo.IsAdding = true;
        }

        /// <summary>
        /// By default the entity is kept as formed.
        /// </summary>
        protected virtual SerializeE ReplaceToParent(SerializeE serilizEntity, DbE entity)
        {
            return serilizEntity;
        }

        public override void CreateEditedList(SerializablePackage package)
        {
           
        }
    }
}
