/*
 * Imports port records into MRV_Port entities: the base converter takes copies of the package's
 * added and modified port lists, asks for a blank entity, and has ImportAtShip copy the name and
 * the IsEC and IsActive flags onto it.
 */
using DBServices.MRV;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using System.Linq;

namespace ImportExport.Managers.Converters
{
    public class MRV_PortFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableMRV_Port, MRV_Port>,
        IFromConverter
    {
        #region implementation

        protected override List<SerializableMRV_Port> AddedList
        {
            get
            {
                // ToList gives a separate copy on each call, so the package's MRV_PortsToAdd is
                // not changed through it.
                return Package.MRV_PortsToAdd.ToList();
            }
        }

        protected override List<SerializableMRV_Port> ModifiedList
        {
            get
            {
                return Package.MRV_PortsToModify.ToList();
            }
        }

        protected override MRV_Port CreateDbEntity()
        {
            return new MRV_Port();
        }

        protected override void ImportAtShip(SerializableMRV_Port serializeEntity, MRV_Port entity)
        {
            entity.Name = serializeEntity.Name;
            entity.IsEC = serializeEntity.IsEC;
            entity.IsActive = serializeEntity.IsActive;
        }

        #endregion
    }
}
