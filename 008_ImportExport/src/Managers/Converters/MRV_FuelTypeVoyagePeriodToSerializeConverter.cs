/*
 * Exports fuel consumption per voyage period into the package's add and modify lists.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices;
using DBServices.MRV;
using ImportExport.Managers.Initialization;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	public class MRV_FuelTypeVoyagePeriodToSerializeConverter : ManagedByShipEntityToSerializeConverter<MRV_FuelTypeVoyagePeriod, SerializableMRV_FuelTypeVoyagePeriod>, IToConverter
	{

		protected override List<SerializableMRV_FuelTypeVoyagePeriod> Package_ListForAdd 
		{ 
			get => Package.MRV_FuelTypeVoyagePeriodsToAdd;
			set => Package.MRV_FuelTypeVoyagePeriodsToAdd = value; 
		}

		protected override List<SerializableMRV_FuelTypeVoyagePeriod> Package_ListForEdit 
		{ 
			get => Package.MRV_FuelTypeVoyagePeriodsToModify;
			set => Package.MRV_FuelTypeVoyagePeriodsToModify = value; 
		}

		protected override void SetFields(SerializableMRV_FuelTypeVoyagePeriod serializableEntity, MRV_FuelTypeVoyagePeriod dbEntity)
		{
			// The fuel type goes out as both its local id and its IDOuter, so FuelType must be
			// non-null. The voyage period goes out only as its local id, matching the single-value
			// lookup on import.
			serializableEntity.IdFuelTypeOuter = dbEntity.IdFuelType;
			serializableEntity.IdFuelType = dbEntity.FuelType.IDOuter;
			serializableEntity.IdVoyagePeriodOuter = dbEntity.IdVoyagePeriod;
			serializableEntity.Consumption = dbEntity.Consumption;
		}

		/// <summary>
		/// Uses the same flags as PersonServiceTimeToSerializeConverter, but the project list holds
		/// only MRV.
		/// </summary>
		protected override ConverterSpecificity ConverterSpecificity { get => new ConverterSpecificity(false, true, true, new List<BaseLib.CommonProgrammInfo.ProjectName>() { BaseLib.CommonProgrammInfo.ProjectName.MRV } ); }
    }
}
