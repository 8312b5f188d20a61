/*
 * Applies fuel type records from a package to the database, reading the added and modified lists
 * that MRV_FuelTypeToSerializeConverter fills. ToList gives each read its own list.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.EDM;
using DBServices.MRV;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class MRV_FuelTypeFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableMRV_FuelType, MRV_FuelType>, IFromConverter
    {
		protected override List<SerializableMRV_FuelType> AddedList 
			=> Package.MRV_FuelTypesToAdd.ToList();

		protected override List<SerializableMRV_FuelType> ModifiedList 
			=> Package.MRV_FuelTypesToModify.ToList();

		protected override MRV_FuelType CreateDbEntity() 
			=> new MRV_FuelType();

		/// <summary>
		/// Copies the same four fields that the export side's SetFields writes, so a field added on
		/// one side must also be added on the other.
		/// </summary>
		protected override void ImportAtShip(SerializableMRV_FuelType serializeEntity, MRV_FuelType entity)
		{
			entity.Name = serializeEntity.Name;
			entity.ShortName = serializeEntity.ShortName;
			entity.EmissionFactor = serializeEntity.EmissionFactor;
			entity.IsActive = serializeEntity.IsActive;
		}
	}
}
