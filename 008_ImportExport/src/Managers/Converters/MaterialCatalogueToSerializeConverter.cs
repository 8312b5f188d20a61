/*
 * Exports PMS_MaterialCatalogue rows to serializable catalogues and places them in the package's
 * add and modify lists. Only the name and description are copied, the same two fields the import
 * converter reads back.
 */
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class MaterialCatalogueToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_MaterialCatalogue, SerializableMaterialCatalogue>
    {
        public MaterialCatalogueToSerializeConverter() { }

        public MaterialCatalogueToSerializeConverter(DBServices.EI.Export.ExportManager exportManager,
            SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override System.Collections.Generic.List<SerializableMaterialCatalogue> Package_ListForAdd
        {
            get { return Package.MaterialCataloguesToAdd; }
            set { Package.MaterialCataloguesToAdd = value; }
        }

        protected override System.Collections.Generic.List<SerializableMaterialCatalogue> Package_ListForEdit
        {
            get { return Package.MaterialCataloguesToModify; }
            set { Package.MaterialCataloguesToModify = value; }
        }

        protected override void SetFields(SerializableMaterialCatalogue serializableEntity, PMS_MaterialCatalogue entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.Description = entity.Description;
        }
    }
}
