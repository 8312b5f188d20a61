/*
 * Exports fuel type records, with both the added and modified lists bound directly to the package
 * fields that MRV_FuelTypeFromSerializeConverter reads back.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.MRV;
using ImportExport.Managers.Initialization;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	public class MRV_FuelTypeToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<MRV_FuelType, SerializableMRV_FuelType>, IToConverter
	{
		protected override List<SerializableMRV_FuelType> Package_ListForAdd
		{
			get => Package.MRV_FuelTypesToAdd;
		    set => Package.MRV_FuelTypesToAdd = value;
		}

		protected override List<SerializableMRV_FuelType> Package_ListForEdit
		{
			get => Package.MRV_FuelTypesToModify;
		    set => Package.MRV_FuelTypesToModify = value;
		}

		protected override void SetFields(SerializableMRV_FuelType serializableEntity, MRV_FuelType entity) 
		{
			// These four fields are exactly the ones the import side copies back in ImportAtShip.
			serializableEntity.Name = entity.Name;
			serializableEntity.ShortName = entity.ShortName;
			serializableEntity.EmissionFactor = entity.EmissionFactor;
			serializableEntity.IsActive = entity.IsActive;
        }

		/// <summary>
		/// Uses the same project list as the fuel-type-ship converter; only the third flag differs,
		/// being false here.
		/// </summary>
		protected override ConverterSpecificity ConverterSpecificity { get => new ConverterSpecificity(true, false, false, new List<BaseLib.CommonProgrammInfo.ProjectName>() { BaseLib.CommonProgrammInfo.ProjectName.MRV } ); }
    }
}
