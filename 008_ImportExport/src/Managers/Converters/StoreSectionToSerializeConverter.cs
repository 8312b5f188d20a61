/*
 * Exports store sections, gathering added sections flat across batches and nesting them into trees
 * only at the end. Counts are stored in the package before the add list is replaced by the forest.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class StoreSectionToSerializeConverter : ManagedByShipEntityToSerializeConverter<PMS_StoreSection, SerializableStoreSection>
    {
		//Store sections are hierarchical 
		//When adding store sections, we should add them in right order
		//Parents before Children
		private List<SerializableStoreSection> _addedNotHierarchicallyBuiltSections;

        public StoreSectionToSerializeConverter() { }

        public StoreSectionToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializableStoreSection> Package_ListForAdd
        {
            get { return Package.StoreSectionsToAdd; }
            set { Package.StoreSectionsToAdd = value; }
        }

        protected override List<SerializableStoreSection> Package_ListForEdit
        {
            get { return Package.StoreSectionsToModify; }
            set { Package.StoreSectionsToModify = value; }
        }

        protected override void SetFields(SerializableStoreSection serializableEntity, PMS_StoreSection entity)
        {
            serializableEntity.IdParentOuter = entity.IdParent;
            serializableEntity.Name = entity.Name;
            // Gives each section an empty child list that GetHierarchicallyBuiltStoreSections
            // fills later.
            serializableEntity.SubSections = new List<SerializableStoreSection>();
        }

        protected override void MoveAddedEntityLists(List<SerializableStoreSection> listForAdd)
        {
            if (listForAdd != null && listForAdd.Count > 0)
            {
                // The first non-empty batch list becomes the accumulator itself, and later batches
                // are appended to it.
                if (_addedNotHierarchicallyBuiltSections == null) _addedNotHierarchicallyBuiltSections = listForAdd;
                else _addedNotHierarchicallyBuiltSections.AddRange(listForAdd);
            }
        }

        protected override void FinishActions()
        {
            // Counts are taken from the flat list, so they include sections that end up nested.
            Package.NumberOfStoreSectionToAdd = _addedNotHierarchicallyBuiltSections != null ? _addedNotHierarchicallyBuiltSections.Count() : 0;
            Package.NumberOfStoreSectionToEdit = Package_ListForEdit.Count();

            Package_ListForAdd = GetHierarchicallyBuiltStoreSections(_addedNotHierarchicallyBuiltSections);
        }

        /// <summary>
        /// Nests each section under a parent that is also being added; all others become roots. For
        /// example, A (id 1, no parent), B (id 2, parent 1) and C (id 3, parent 9, not in the list)
        /// give [A, C] with B inside A. C's outer parent id is then resolved on import.
        /// </summary>
        private static List<SerializableStoreSection> GetHierarchicallyBuiltStoreSections(List<SerializableStoreSection> sectionsToAdd)
        {
            List<SerializableStoreSection> result = new List<SerializableStoreSection>();
            if (sectionsToAdd == null || sectionsToAdd.Count() == 0) return result;
            SerializableStoreSection parent;
            foreach (var section in sectionsToAdd)
            {
                parent = null;
                if (section.IdParentOuter != null) parent = sectionsToAdd.Find(item => item.IdOuter == section.IdParentOuter);
                if (parent != null) parent.SubSections.Add(section);
                else result.Add(section);
            }
            return result;
        }
	}
}
