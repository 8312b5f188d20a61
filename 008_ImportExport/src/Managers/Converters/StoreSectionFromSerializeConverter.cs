/*
 * Imports store sections that arrive as trees, each section carrying its children in SubSections.
 * StartActions_Added first passes the added and modified lists to OldVersionConverter. Added
 * sections are then paged by a TreeListPaginator, which StartSkipActionsForAdded must create
 * before GetPage_Added is called. Each page item is built into an entity together with its whole
 * subtree.
 */
using System.Collections.Generic;
using DBServices.EI.Import;
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.Managers.Converters.OldVersionConverter;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class StoreSectionFromSerializeConverter : ManagedByShipEntityFromSerializeConverter<SerializableStoreSection, PMS_StoreSection>
    {
        /// <summary>
        /// Null until StartSkipActionsForAdded runs. GetPage_Added depends on it.
        /// </summary>
        private TreeListPaginator<SerializableStoreSection> _TreeListPaginator;

        public StoreSectionFromSerializeConverter() { }

        public StoreSectionFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs arg)
            : base(package, dbImportManager, arg)
        {
        }

        protected override List<SerializableStoreSection> AddedList { get { return Package.StoreSectionsToAdd; } }
        protected override List<SerializableStoreSection> ModifiedList { get { return Package.StoreSectionsToModify; } }

        /// <summary>
        /// Updates copy only the name. The parent link of an existing section is not changed on
        /// import.
        /// </summary>
        protected override void ModifyFields(SerializableStoreSection serializeEntity, PMS_StoreSection entity)
        {
            entity.Name = serializeEntity.Name;
        }

        protected override void SetFieldsInNewEntity(SerializableStoreSection serializeEntity, PMS_StoreSection entity)
        {
            entity.Name = serializeEntity.Name;
        }

        protected override PMS_StoreSection CreateDbEntity()
        {
            return new PMS_StoreSection();
        }

        /// <summary>
        /// Recursion builds the subtree depth first. If the base returns null for a section, that
        /// section and all its descendants are dropped. A null child is skipped, and its siblings
        /// still get added.
        /// </summary>
        private PMS_StoreSection FormAddedEntityWithChildren(SerializableStoreSection serializeEntity, PMS_StoreSection parent)
        {
            PMS_StoreSection entity = FormAddedEntity(serializeEntity, parent);
            if (entity == null) return null;
            // Every section in the tree is stamped with the ship id from the import arguments.
            entity.IdShip = ImportArgs.ShipId;
            // Starts a fresh collection, so only the children in the package end up in the new
            // entity.
            entity.SectionChildren = new System.Collections.ObjectModel.ObservableCollection<PMS_StoreSection>();
            PMS_StoreSection child;
            foreach (SerializableStoreSection subSection in serializeEntity.SubSections)
            {
                child = FormAddedEntityWithChildren(subSection, entity);
                if (child != null) entity.SectionChildren.Add(child);
            }
            return entity;
        }

        protected override bool CheckAndSetOptionalComplexProperty(SerializableStoreSection serializeEntity, PMS_StoreSection parent, PMS_StoreSection entity)
        {
            var result = false;
            var complexFieldHelper = new ComplexFieldHelper(DbImportManager);
            // Only a root section resolves its parent through IdParentOuter. A child already has
            // its parent object, and for it the method returns false.
            if (parent == null)
            {
                int? idParent = entity.IdParent;
                bool searched;
                result = complexFieldHelper.CheckComplexField<PMS_StoreSection>(ref idParent, out searched, null, serializeEntity.IdParentOuter);
                // The entity's IdParent is overwritten only when the helper reports that it
                // searched.
                if (searched) entity.IdParent = idParent;
            }
            return result;
        }

        protected override void StartActions_Added()
        {
            OldVersionConverter<SerializableStoreSection>.ReplaceModified(AddedList, ModifiedList, GetChildren);
        }

        protected override PMS_StoreSection FormAddedEntityInListForAdding(SerializableStoreSection item)
        {
            return FormAddedEntityWithChildren(item, null);
        }

        protected override void StartSkipActionsForAdded(List<SerializableStoreSection> list, int skipNumber)
        {
            _TreeListPaginator = new TreeListPaginator<SerializableStoreSection>(list, ImportArgs.PageLength, skipNumber, GetChildren);
        }
        
        protected override List<SerializableStoreSection> GetPage_Added(int skipNumber, int number, out int actualNumberInPage)
        {
            // skipNumber and number are ignored, because the paginator keeps its own position and
            // returns the next page of the tree.
            return _TreeListPaginator.GetPage(out actualNumberInPage);
        }

        private List<SerializableStoreSection> GetChildren(SerializableStoreSection entity)
        {
            return entity.SubSections;
        }
    }
}
