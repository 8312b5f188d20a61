/*
 * Adds an edit list beside the add list, so each converted entity goes to exactly one of the two
 * package lists. ConvertAndProcessEntity forms every entity in a batch, sorts it by
 * ChangeInfo.IsAdding into the add group or the modify group, and appends both groups to the
 * package through the Move methods. In a recovery answer every entity goes to the modify list.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices;
using ImportExport.SerializableEntities;


namespace ImportExport.Managers.Converters
{
    ///<summary>Конвертер исходных сущностей в сериализуемые с общим функционалом для режима добавлениия и редактирования</summary> 
    /// <typeparam name="DbE">Исходная доменная сущность</typeparam>
    /// <typeparam name="SerializeE">Сереализуемая сущность</typeparam>
    public abstract class DualChangedEntityToSerializeConverter1<DbE, SerializeE> : ChangedEntityToSerializeConverter1<DbE, SerializeE>
        where DbE : IChangingEntity
        where SerializeE : DualChanged, new()
    {
        /// <summary>
        /// Maps to the package's modify list, the counterpart of Package_ListForAdd.
        /// </summary>
        protected abstract List<SerializeE> Package_ListForEdit { set; get; }



        public virtual  int GetCount_Edit(SerializablePackage package)
        {
            Package = package;
            return Package_ListForEdit.Count();
        }

        /// <summary>
        /// Same rules as MoveAddedEntityLists: empty input is ignored, and a null package list
        /// takes the given instance.
        /// </summary>
        protected virtual void MoveModifyEntityLists(List<SerializeE> listForEdit)
        {
            if (listForEdit != null && listForEdit.Count > 0)
            {
                if (Package_ListForEdit == null)
                    Package_ListForEdit = listForEdit;
                else
                    Package_ListForEdit.AddRange(listForEdit);
            }
        }

 

        public override void CreateEditedList(SerializablePackage package)
        {
            Package = package;
            Package_ListForEdit = new List<SerializeE>();
        }

        protected override void ConvertAndProcessEntity(List<DbE> entitiesForExport)
        {
            List<SerializeE> forAddList = new List<SerializeE>();
            List<SerializeE> forModifyList = new List<SerializeE>();

            if (entitiesForExport != null)
            {
                foreach (DbE entity in entitiesForExport)
                {
                    SerializeE serilizEntity = null;

                    serilizEntity = FormSerializeEntity(entity);

                    // IsRecoveringAnswer is tested first because SetBaseFields does not assign
                    // ChangeInfo in that mode, so IsAdding is not read then.
                    if (!IsRecoveringAnswer && serilizEntity.ChangeInfo.IsAdding)
                        forAddList.Add(serilizEntity);
                    else
                        forModifyList.Add(serilizEntity);
                }
            }

            // Runs even for a null batch; the resulting empty lists are ignored by the Move
            // methods.
            MoveAddedEntityLists(forAddList);
            MoveModifyEntityLists(forModifyList);
        }
    }
}
