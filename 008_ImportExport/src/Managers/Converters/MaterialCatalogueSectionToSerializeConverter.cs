/*
 * Exports material catalogue sections and rebuilds the added ones into a tree. Added lists arrive
 * through MoveAddedEntityLists and are collected in a field. FinishActions then records the flat
 * counts and replaces the package's add list with the root sections, whose children sit in
 * SubSections.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    internal class MaterialCatalogueSectionToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_MaterialCatalogueSection, SerializableMaterialCatalogueSection>
    {
        /// <summary>
        /// Stays null until the first non-empty added list arrives. That list itself is kept, and
        /// later lists are appended to it.
        /// </summary>
        private List<SerializableMaterialCatalogueSection> _addedNotHierarchicallyBuiltSections;
        public MaterialCatalogueSectionToSerializeConverter() { }

        public MaterialCatalogueSectionToSerializeConverter(DBServices.EI.Export.ExportManager exportManager,
            SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializableMaterialCatalogueSection> Package_ListForAdd
        {
            get { return Package.MaterialCatalogueSectionsToAdd; }
            set { Package.MaterialCatalogueSectionsToAdd = value; }
        }

        protected override List<SerializableMaterialCatalogueSection> Package_ListForEdit
        {
            get { return Package.MaterialCatalogueSectionsToModify; }
            set { Package.MaterialCatalogueSectionsToModify = value; }
        }

        protected override void SetFields(SerializableMaterialCatalogueSection serializableEntity, PMS_MaterialCatalogueSection entity)
        {
            serializableEntity.IdMaterialCatalogueOuter = entity.IdMaterialCatalogue;
            serializableEntity.IdParentOuter = entity.IdParent;
            serializableEntity.Name = entity.Name;
            // SubSections must start empty, because GetHierarchicallyBuiltSections adds children
            // to it.
            serializableEntity.SubSections = new List<SerializableMaterialCatalogueSection>();
        }
        protected override void MoveAddedEntityLists(List<SerializableMaterialCatalogueSection> listForAdd)
        {
            if (listForAdd != null && listForAdd.Count > 0)
            {
                if(_addedNotHierarchicallyBuiltSections==null)
                    _addedNotHierarchicallyBuiltSections = listForAdd;
                else
                    _addedNotHierarchicallyBuiltSections.AddRange(listForAdd);
            }
        }
        protected override void FinishActions()
        {
            // The counts are taken from the flat list before the tree is built, so nested sections
            // are included in the add count.
            Package.NumberOfMaterialCatalogueSectionToAdd = _addedNotHierarchicallyBuiltSections != null ? _addedNotHierarchicallyBuiltSections.Count():0;
            Package.NumberOfMaterialCatalogueSectionToEdit = Package_ListForEdit.Count();
            Package_ListForAdd = GetHierarchicallyBuiltSections(_addedNotHierarchicallyBuiltSections);
        }

        private static List<SerializableMaterialCatalogueSection> GetHierarchicallyBuiltSections(List<SerializableMaterialCatalogueSection> sectionsToAdd)
        {
            var res = new List<SerializableMaterialCatalogueSection>();
            if (sectionsToAdd == null || sectionsToAdd.Count() == 0)
                return res;
            foreach (SerializableMaterialCatalogueSection section in sectionsToAdd)
            {
                // A parent must be in the same added list and have an IdOuter equal to the
                // section's IdParentOuter. A section with a null IdParentOuter, or whose parent is
                // not in the list, becomes a root. For example, A (IdOuter 1, no parent), B (2,
                // parent 1) and C (3, parent 9) give roots A and C, with B in A.SubSections.
                SerializableMaterialCatalogueSection parent = sectionsToAdd.Find(item => item.IdOuter == section.IdParentOuter && section.IdParentOuter != null);
                if (parent != null)
                    parent.SubSections.Add(section);
                else
                    res.Add(section);
            }
            return res;
        }
    }
}
