/*
 * Imports serialized material catalogues into PMS_MaterialCatalogue entities. The added and
 * modified lists come from the package, new entities start empty, and both creation and
 * modification copy only the name and description. Unlike the counter and file converters, it sets
 * no ship id and resolves no references.
 */
using System.Collections.Generic;
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class MaterialCatalogueFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableMaterialCatalogue, PMS_MaterialCatalogue>
    {
        public MaterialCatalogueFromSerializeConverter() { }

        public MaterialCatalogueFromSerializeConverter(
            SerializablePackage package,
            DBServices.EI.Import.ImportManager dbImportManager, 
            ImportExport.Managers.Import.ImportArgs args)
            : base(package, dbImportManager, args)
        {
            
        }
        protected override List<SerializableMaterialCatalogue> AddedList
        {
            get { return Package.MaterialCataloguesToAdd; }
        }

        protected override List<SerializableMaterialCatalogue> ModifiedList
        {
            get { return Package.MaterialCataloguesToModify; }
        }

        protected override void SetFieldsInNewEntity(SerializableMaterialCatalogue serializeEntity, PMS_MaterialCatalogue entity)
        {
            entity.Name = serializeEntity.Name;
            entity.Description = serializeEntity.Description;
        }

        protected override PMS_MaterialCatalogue CreateDbEntity()
        {
            return new PMS_MaterialCatalogue();
        }

        /// <summary>
        /// Modification overwrites the same two fields as creation, so a null Description in the
        /// package sets the stored one to null.
        /// </summary>
        protected override void ModifyFields(SerializableMaterialCatalogue serializeEntity, PMS_MaterialCatalogue entity)
        {
            entity.Name = serializeEntity.Name;
            entity.Description = serializeEntity.Description;
        }
    }
}
