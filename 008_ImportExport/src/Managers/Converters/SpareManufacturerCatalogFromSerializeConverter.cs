/*
 * Maps serialized spare manufacturer catalogs from an import package onto
 * PMS_SpareManufacturerCatalog entities, reading the package's to-add and to-modify lists. New
 * entities always receive Name and IsActive, while modified entities take these values only when
 * the program runs as the Company module.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;

namespace ImportExport.Managers.Converters
{
    public class SpareManufacturerCatalogFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableSpareManufacturerCatalog, PMS_SpareManufacturerCatalog>
    {
        public SpareManufacturerCatalogFromSerializeConverter() { }

        public SpareManufacturerCatalogFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportExport.Managers.Import.ImportArgs args) : base(package, dbImportManager, args) { }

        #region Group 1. Overrided methods for working with specific structure's lists

        protected override List<SerializableSpareManufacturerCatalog> AddedList { get { return Package.SpareManufacturerCatalogsToAdd; } }

        protected override List<SerializableSpareManufacturerCatalog> ModifiedList { get { return Package.SpareManufacturerCatalogsToModify; } }

        #endregion

        protected override PMS_SpareManufacturerCatalog CreateDbEntity()
        {
            return new PMS_SpareManufacturerCatalog();
        }

        /// <summary>
        /// Both fields are copied into new entities whatever the current module is.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableSpareManufacturerCatalog serializeEntity, PMS_SpareManufacturerCatalog entity)
        {
            entity.Name = serializeEntity.Name;
            entity.IsActive = serializeEntity.IsActive;
        }

        protected override void ModifyFields(SerializableSpareManufacturerCatalog serializeEntity, PMS_SpareManufacturerCatalog newEntity)
        {
            // In any other module an incoming modification leaves the existing Name and IsActive
            // untouched, so only the Company module changes a catalog this way.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                newEntity.Name = serializeEntity.Name;
                newEntity.IsActive = serializeEntity.IsActive;
            }
        }
    }
}
