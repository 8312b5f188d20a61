/*
 * Writes fuel-type-to-ship links into the package for export. Only the added list is bound to the
 * package. Package_ListForEdit is a plain auto-property, so edited links never travel, which is
 * why the import side reads an empty modified list.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices;
using DBServices.MRV;
using ImportExport.Managers.Initialization;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Export;

namespace ImportExport.Managers.Converters
{
	public class MRV_FuelTypeShipToSerializeConverter : ManagedByTwoEntityToSerializeConverter<MRV_FuelTypeShip, SerializableMRV_FuelTypeShip>, IToConverter
	{
		protected override List<SerializableMRV_FuelTypeShip> Package_ListForAdd 
		{ 
			get => Package.MRV_FuelTypeShipsToAdd;
			set => Package.MRV_FuelTypeShipsToAdd = value; 
		}

		protected override List<SerializableMRV_FuelTypeShip> Package_ListForEdit { get; set; }

		protected override void SetFields(SerializableMRV_FuelTypeShip serializableEntity, MRV_FuelTypeShip entity)
		{
			// Sends the local fuel type id alongside its IDOuter. FuelType must be loaded and
			// non-null here.
			serializableEntity.IdFuelTypeOuter = entity.IdFuelType;
			serializableEntity.IdFuelType = entity.FuelType.IDOuter;
		}

		protected override ConverterSpecificity ConverterSpecificity { get => new ConverterSpecificity(true, false, true, new List<BaseLib.CommonProgrammInfo.ProjectName>() { BaseLib.CommonProgrammInfo.ProjectName.MRV } ); }
    }
}
