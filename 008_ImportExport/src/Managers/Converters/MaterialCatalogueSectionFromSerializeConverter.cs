/*
 * Turns serialized material catalogue sections from an import package into
 * PMS_MaterialCatalogueSection database entities, plugging section-specific steps into the shared
 * ManagedByCompany import converter. Before adding, the sections listed inside catalogues being
 * added are appended to the added list, and old-version handling then runs over the added and
 * modified lists. Added sections are paged as trees through a TreeListPaginator. Each page item
 * becomes an entity together with all of its nested SubSections. A root section resolves its
 * parent and catalogue references through ComplexFieldHelper, while a child section takes its
 * catalogue id from its parent.
 */
using System.Collections.Generic;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using System.Collections.ObjectModel;
using ImportExport.Managers.Converters.OldVersionConverter;
using DBServices.EI.Export;
using ImportExport.Managers.Import.Paginators;

namespace ImportExport.Managers.Converters
{
    public class MaterialCatalogueSectionFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableMaterialCatalogueSection, PMS_MaterialCatalogueSection>
    {
        /// <summary>
        /// Created by StartSkipActionsForAdded and read by GetPage_Added, so it keeps the paging
        /// position from one page to the next; it is null until StartSkipActionsForAdded first
        /// runs.
        /// </summary>
        private TreeListPaginator<SerializableMaterialCatalogueSection> _TreeListPaginator;

        public MaterialCatalogueSectionFromSerializeConverter() { }

        public MaterialCatalogueSectionFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportExport.Managers.Import.ImportArgs args) : base(package, dbImportManager, args) { }

        #region Group 1. Overrided methods for working with specific structure's lists

        protected override List<SerializableMaterialCatalogueSection> AddedList { get { return Package.MaterialCatalogueSectionsToAdd; } }

        protected override List<SerializableMaterialCatalogueSection> ModifiedList { get { return Package.MaterialCatalogueSectionsToModify; } }

        #endregion

        protected override void SetFieldsInNewEntity(SerializableMaterialCatalogueSection serializeEntity, PMS_MaterialCatalogueSection entity)
        {
            entity.Name = serializeEntity.Name;
        }

        protected override PMS_MaterialCatalogueSection CreateDbEntity()
        {
            return new PMS_MaterialCatalogueSection();
        }

        #region Group 2. Methods FormAddedEntityWithChildrenXXX

        /// <summary>
        /// Builds the entity with FormAddedEntity, then recursively builds each SubSection with
        /// this entity as parent and collects the results in SectionChildren. For example, a root
        /// with two subsections, one of which has a child, yields three entities below the root.
        /// </summary>
        private PMS_MaterialCatalogueSection FormAddedEntityWithChildren(SerializableMaterialCatalogueSection serializeEntity, PMS_MaterialCatalogueSection parent)
        {
            var entity = FormAddedEntity(serializeEntity, parent);
            // If the base step yields no entity, the whole subtree below it is dropped as well.
            if(entity == null) return null;

            entity.SectionChildren = new ObservableCollection<PMS_MaterialCatalogueSection>();
            PMS_MaterialCatalogueSection child;
            foreach (var sub in serializeEntity.SubSections)
            {
                child = FormAddedEntityWithChildren(sub, entity);
                // A child that cannot be formed is skipped, and its siblings are still processed.
                if (child != null) entity.SectionChildren.Add(child);
            }

            return entity;
        }

        #endregion

        #region Group 3. Methods ModifyFieldsXXX

        protected override void ModifyFields(SerializableMaterialCatalogueSection serializeEntity, PMS_MaterialCatalogueSection entity)
        {
            entity.Name = serializeEntity.Name;
        }

        #endregion

        protected override bool CheckAndSetOptionalComplexProperty(SerializableMaterialCatalogueSection serializeEntity, PMS_MaterialCatalogueSection parent, PMS_MaterialCatalogueSection entity)
        {
            var complexProps = new ComplexFieldHelper(DbImportManager);

            bool checkResult = false;
            // Only root sections, which are formed without a parent entity, resolve IdParent from
            // IdParentOuter; for nested sections nothing is checked and false is returned.
            if (parent == null)
            {
                int? field = entity.IdParent;
                bool changed;
                checkResult = complexProps.CheckComplexField<PMS_MaterialCatalogueSection>
                    (ref field, out changed, complexIdOuter: serializeEntity.IdParentOuter);
                if (changed) entity.IdParent = field;
            }

            return checkResult;
        }

        protected override bool CheckRequiredComplexProperty(SerializableMaterialCatalogueSection serializeEntity, PMS_MaterialCatalogueSection parent, PMS_MaterialCatalogueSection entity)
        {
            var complexProps = new ComplexFieldHelper(DbImportManager);
            // The catalogue reference is handled only for sections being added; for any other
            // change the method returns true without touching the entity.
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                if (parent == null)
                {
                    // An IdMaterialCatalogue of 0 is treated as not set and is passed to the
                    // helper as null.
                    int? field = (entity.IdMaterialCatalogue == 0) ? default(int?) : entity.IdMaterialCatalogue;
                    bool changed;
                    // When the helper returns true for the catalogue reference, this check returns
                    // false and IdMaterialCatalogue is left as it was.
                    if (complexProps.CheckComplexField<PMS_MaterialCatalogue>
                        (ref field, out changed, complexIdOuter: serializeEntity.IdMaterialCatalogueOuter))
                        return false;
                    if (changed) entity.IdMaterialCatalogue = field.Value;
                }
                else entity.IdMaterialCatalogue = parent.IdMaterialCatalogue;
            }
            return true;
        }

        protected override void StartActions_Added()
        {
            // Runs before ReplaceModified, so the sections appended from catalogues also take part
            // in the old-version replacement.
            ReplaceSectionsFromCatalogues();

            OldVersionConverter<SerializableMaterialCatalogueSection>.ReplaceModified(AddedList, ModifiedList,
                new OldVersionConverter<SerializableMaterialCatalogueSection>.GetChildren(GetChildren));
        }

        /// <summary>
        /// Заменяем секции добавляемыми каталогами, если в каталоге указаны секции
        /// </summary>
        private void ReplaceSectionsFromCatalogues()
        {
            // When there are no catalogues to add, nothing changes. Otherwise the Sections of each
            // catalogue being added are appended to the end of AddedList, and a catalogue with
            // null or empty Sections contributes nothing.
            if (Package.MaterialCataloguesToAdd != null)
            {
                foreach (var catalogue in Package.MaterialCataloguesToAdd)
                {
                    if (catalogue.Sections != null && catalogue.Sections.Count > 0)
                    {
                        AddedList.AddRange(catalogue.Sections);
                    }
                }
            }
        }

        #region Group 4.  Methods FormAddedEntityInListForAdding, GetPageXXX

        /// <summary>
        /// преобразует Сериализуемый объект список в объект БД
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override PMS_MaterialCatalogueSection FormAddedEntityInListForAdding(SerializableMaterialCatalogueSection item) //Specific operatons
        {
            // Each page item is formed as a root with a null parent, and its subsections are built
            // beneath it.
            return FormAddedEntityWithChildren(item, null);
        }

        /// <summary>
        /// старт возможных действий перед получением очередных объектов, с учетом того, что уже было загружено (актуально для деревьев)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="skipNumber"></param>
        protected override void StartSkipActionsForAdded(List<SerializableMaterialCatalogueSection> list, int skipNumber) //reserve method
        {
            // The paginator receives the added list, the page length from ImportArgs, the number
            // of items to skip and GetChildren, which lets it reach nested subsections.
            _TreeListPaginator = new TreeListPaginator<SerializableMaterialCatalogueSection>(list, ImportArgs.PageLength, skipNumber, new TreeListPaginator<SerializableMaterialCatalogueSection>.GetChildren(GetChildren));
        }

        /// <summary>
        /// получает новую порцию (страницу) объектов
        /// </summary>
        /// <param name="skipNumber">начиная с какого объекта скипать</param>
        /// <param name="number">сколько взять элементов</param>
        /// <param name="actualNumberInPage">количество объектов в полученной странице(по разным причинам, оно может быть меньше чем передали в параметр number)</param>
        /// <returns></returns>
        protected override List<SerializableMaterialCatalogueSection> GetPage_Added(int skipNumber, int number, out int actualNumberInPage) //reserve method
        {
            // The page comes from the paginator's own state, so StartSkipActionsForAdded must have
            // run first. The skipNumber and number arguments are not used here, and
            // actualNumberInPage is whatever the paginator reports.
            return _TreeListPaginator.GetPage(out actualNumberInPage);
        }

        #endregion

        private List<SerializableMaterialCatalogueSection> GetChildren(SerializableMaterialCatalogueSection entity) { return entity.SubSections; }
    }
}
