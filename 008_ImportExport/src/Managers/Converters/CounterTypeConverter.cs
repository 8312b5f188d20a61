/*
 * Converts counter types between database entities and the serializable package for export and
 * import. The export converter copies name, unit and special unit into the package's add and
 * modify lists. The import converter builds new entities from those same lists and updates
 * existing ones from them. Special unit crosses the boundary as a nullable int and is cast back to
 * its enum on import.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.EI;
using DBServices.EI.Export;
using DBServices.EI.Import;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using BaseLib;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	class CounterTypeToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_CounterType, SerializableCounterType>
	{
		public CounterTypeToSerializeConverter() { }

		public CounterTypeToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

		protected override List<SerializableCounterType> Package_ListForAdd { get { return Package.CounterTypesToAdd; } set { Package.CounterTypesToAdd = value; } }
		protected override List<SerializableCounterType> Package_ListForEdit { get { return Package.CounterTypesToModify; } set { Package.CounterTypesToModify = value; } }

		protected override void SetFields(SerializableCounterType serializableEntity, PMS_CounterType entity)
		{
			serializableEntity.Name = entity.Name;
			serializableEntity.Unit = entity.Unit;
			// The enum is stored as a nullable int, so a missing special unit stays null instead
			// of becoming the enum's zero value.
			serializableEntity.SpecialUnit = (int?)entity.SpecialUnit;
		}
	}

	public class CounterTypeFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableCounterType, PMS_CounterType>
	{
		public CounterTypeFromSerializeConverter() { }

		public CounterTypeFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }


		protected override List<SerializableCounterType> AddedList { get { return Package.CounterTypesToAdd; } }
		protected override List<SerializableCounterType> ModifiedList { get { return Package.CounterTypesToModify; } }

		protected override PMS_CounterType CreateDbEntity() { return new PMS_CounterType(); }

		protected override void SetFieldsInNewEntity(SerializableCounterType serializeEntity, PMS_CounterType entity)
		{
			entity.Name = serializeEntity.Name;
			entity.Unit = serializeEntity.Unit;
			// Casting the stored int back to the enum keeps a null as null. An int with no
			// matching enum member is kept as that raw value rather than rejected.
			entity.SpecialUnit = (SpecialUnitValue?)serializeEntity.SpecialUnit;
		}

		protected override void ModifyFields(SerializableCounterType serializeEntity, PMS_CounterType newEntity)
		{
			// Imported values are written into an existing counter type only when the Company
			// module is running; in any other module the entity is left as it is. SpecialUnit is
			// never updated here, so it only takes an imported value when the entity is first
			// created.
			switch (AppManager.CommonInfo.Module)
			{
				case CommonProgrammInfo.TypeModule.Company:
					newEntity.Name = serializeEntity.Name;
					newEntity.Unit = serializeEntity.Unit;
					break;
				default:
					break;
			}
		}
	}
}
