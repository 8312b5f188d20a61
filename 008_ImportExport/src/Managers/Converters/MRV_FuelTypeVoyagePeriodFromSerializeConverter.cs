/*
 * Imports per-voyage-period fuel consumption from the added and modified lists filled by
 * MRV_FuelTypeVoyagePeriodToSerializeConverter. References are resolved only for new records, and
 * only Consumption is copied.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.MRV;
using ImportExport.Managers.Export;
using ImportExport.SerializableEntities;
using DBServices;
using UIMessager;

namespace ImportExport.Managers.Converters
{
    public class MRV_FuelTypeVoyagePeriodFromSerializeConverter : ManagedByShipEntityFromSerializeConverter<SerializableMRV_FuelTypeVoyagePeriod, MRV_FuelTypeVoyagePeriod>, IFromConverter
    {
		public MRV_FuelTypeVoyagePeriodFromSerializeConverter()
			: base()
		{
			// Switches on the inherited change notification flag for this converter.
			UseChangeNotification = true;
		}

		protected override List<SerializableMRV_FuelTypeVoyagePeriod> AddedList 
			=> Package.MRV_FuelTypeVoyagePeriodsToAdd.ToList();

		protected override List<SerializableMRV_FuelTypeVoyagePeriod> ModifiedList 
			=> Package.MRV_FuelTypeVoyagePeriodsToModify.ToList();

		protected override MRV_FuelTypeVoyagePeriod CreateDbEntity()
			=> new MRV_FuelTypeVoyagePeriod();

		protected override bool CheckRequiredComplexProperty(SerializableMRV_FuelTypeVoyagePeriod serializeEntity, MRV_FuelTypeVoyagePeriod entity)
		{
			// Modified records skip resolution, keep the references they already hold, and return
			// true.
			if (serializeEntity.ChangeInfo.IsAdding)
			{
				// The voyage period is matched by the sender's local id alone, with null as the
				// other lookup value, and it is checked first. If that check fails, the fuel type
				// is never checked. A stored id of 0 counts as unset.
				ComplexFieldHelper cfh = new ComplexFieldHelper(DbImportManager);

				{ int? _var = entity.IdVoyagePeriod; int? id = (_var != 0) ? _var : null; bool isChanged; if (cfh.CheckComplexField<MRV_VoyagePeriod>(ref id, out isChanged, null, serializeEntity.IdVoyagePeriodOuter)) { return false; } else if (isChanged) { entity.IdVoyagePeriod = id.Value; } }

				{ int? _var = entity.IdFuelType; int? id = (_var != 0) ? _var : null; bool isChanged; if (cfh.CheckComplexField<MRV_FuelType>(ref id, out isChanged, serializeEntity.IdFuelType, serializeEntity.IdFuelTypeOuter)) { return false; } else if (isChanged) { entity.IdFuelType = id.Value; } }
			}
			return true;
		}

		protected override void ImportAtCompany(SerializableMRV_FuelTypeVoyagePeriod serializeEntity, MRV_FuelTypeVoyagePeriod entity)
		{
			// Consumption is the only value taken from the incoming record.
			entity.Consumption = serializeEntity.Consumption;
		}
	}
}
