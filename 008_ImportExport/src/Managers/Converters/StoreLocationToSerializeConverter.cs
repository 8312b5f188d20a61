/*
 * Fills serializable store locations from PMS_StoreLocation rows for an export package, with the
 * shared base class choosing which rows go into the add list and which into the modify list. Only
 * the name is carried over. The ship binding is set again on import.
 */
using System.Collections.Generic;
using DBServices.PMS;
using UIMessager.Services.Message;

namespace ImportExport.Managers.Converters
{
    public class StoreLocationToSerializeConverter : ManagedByShipEntityToSerializeConverter<PMS_StoreLocation, ImportExport.SerializableEntities.SerializableStoreLocation>
    {
        public StoreLocationToSerializeConverter() { }

        public StoreLocationToSerializeConverter(DBServices.EI.Export.ExportManager exportManager, SerializableEntities.SerializablePackage package) : base(exportManager, package)
        {


        }

        /// <summary>
        /// The setters let the base class replace the package lists outright, not only append to
        /// them.
        /// </summary>
        protected override List<SerializableEntities.SerializableStoreLocation> Package_ListForAdd
        {
            get
            {
                return Package.StoreLocationsToAdd;
            }
            set
            {
                Package.StoreLocationsToAdd = value;
            }
        }

        protected override List<SerializableEntities.SerializableStoreLocation> Package_ListForEdit
        {
            get
            {
                return Package.StoreLocationsToModify;
            }
            set
            {
                Package.StoreLocationsToModify = value;
            }
        }

        /// <summary>
        /// Name is the only field copied, so any other column of the row is absent from the
        /// exported package.
        /// </summary>
        protected override void SetFields(SerializableEntities.SerializableStoreLocation serializableEntity, PMS_StoreLocation entity)
        {
            serializableEntity.Name = entity.Name;
        }
    }
}
