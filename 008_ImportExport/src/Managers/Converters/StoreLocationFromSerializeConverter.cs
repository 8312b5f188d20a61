/*
 * Maps serialized store locations from an import package onto PMS_StoreLocation database rows,
 * with the shared base class driving the import. The base class reads the package's add and modify
 * lists through the two list properties. New rows get their name and the importing ship's id.
 * Existing rows have their name overwritten only when the application runs as the Company module.
 */
using System.Collections.Generic;
using DBServices;
using UIMessager.Services.Message;
using DBServices.PMS;

namespace ImportExport.Managers.Converters
{
    public class StoreLocationFromSerializeConverter : ManagedByShipEntityFromSerializeConverter<ImportExport.SerializableEntities.SerializableStoreLocation, PMS_StoreLocation>
    {
        public StoreLocationFromSerializeConverter() { }

        public StoreLocationFromSerializeConverter(SerializableEntities.SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportExport.Managers.Import.ImportArgs args) : base(package, dbImportManager, args)
        {


        }

        protected override List<SerializableEntities.SerializableStoreLocation> AddedList
        {
            get
            {
                return Package.StoreLocationsToAdd;
            }
        }

        protected override List<SerializableEntities.SerializableStoreLocation> ModifiedList
        {
            get
            {
                return Package.StoreLocationsToModify;
            }
        }
        

        protected override void SetFieldsInNewEntity(SerializableEntities.SerializableStoreLocation serializeEntity, PMS_StoreLocation entity)
        {
            entity.Name = serializeEntity.Name;
            // The ship id comes from the import arguments, not from the serialized record, so
            // every new location belongs to the ship being imported.
            entity.IdShip = ImportArgs.ShipId;
        }

        protected override PMS_StoreLocation CreateDbEntity()
        {
            return new PMS_StoreLocation();
        }

        

        protected override void ModifyFields(SerializableEntities.SerializableStoreLocation serializeEntity, PMS_StoreLocation entity)
        {
            // In any other module a modified location keeps its current name, and the incoming
            // change is ignored.
            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
            {
                entity.Name = serializeEntity.Name;
            }
        }

    }
}
