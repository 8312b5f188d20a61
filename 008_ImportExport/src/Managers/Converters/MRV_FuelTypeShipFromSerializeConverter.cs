/*
 * Imports fuel-type-to-ship links from the package. Only the added list is read: ModifiedList is
 * always a new empty list, matching the export side, where edited links never reach the package.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.EDM;
using DBServices.MRV;
using DBServices.UsualEntity;
using ImportExport.Managers.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class MRV_FuelTypeShipFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableMRV_FuelTypeShip, MRV_FuelTypeShip>, IFromConverter
    {
		protected override List<SerializableMRV_FuelTypeShip> AddedList 
			=> Package.MRV_FuelTypeShipsToAdd.ToList();

		protected override List<SerializableMRV_FuelTypeShip> ModifiedList 
			=> new List<SerializableMRV_FuelTypeShip>();

		protected override MRV_FuelTypeShip CreateDbEntity() 
			=> new MRV_FuelTypeShip();

		protected override bool CheckRequiredComplexProperty(SerializableMRV_FuelTypeShip serializeEntity, MRV_FuelTypeShip checkedEntity)
		{
			// A stored IdFuelType of 0 counts as unset (null). The serialized IdFuelType carries
			// the fuel type's IDOuter, and IdFuelTypeOuter carries the sender's local id. If the
			// helper returns true, the record fails the check. Otherwise a changed id is written
			// back, for example 0 becoming 7.
			ComplexFieldHelper sh = new ComplexFieldHelper(DbImportManager);

			MRV_FuelTypeShip e = checkedEntity;

			{ int? _var = e.IdFuelType; int? id = (_var != 0) ? _var : null; bool isChanged; if (sh.CheckComplexField<MRV_FuelType>(ref id, out isChanged, serializeEntity.IdFuelType, serializeEntity.IdFuelTypeOuter)) { return false; } else if (isChanged) { e.IdFuelType = id.Value; } }

			return true;
		}

		/// <summary>
		/// Neither import hook copies any field, so the resolved fuel type reference is the only
		/// data this record brings.
		/// </summary>
		protected override void ImportAtCompany(SerializableMRV_FuelTypeShip serializeEntity, MRV_FuelTypeShip entity)
		{
			
		}
        protected override void ImportAtShip(SerializableMRV_FuelTypeShip serializeEntity, MRV_FuelTypeShip entity)
		{

		}
	}
}
