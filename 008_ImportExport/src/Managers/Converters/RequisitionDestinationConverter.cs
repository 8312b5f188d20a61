/*
 * Converts requisition destinations, each carrying a name and an active flag, between database
 * entities and the package's add and modify lists. Export copies both fields out. Import copies
 * them into new entities and overwrites them on existing ones.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EI;
using DBServices.PMS.Requisition;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public class PMS_RequisitionDestinationToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_RequisitionDestination, SerializablePMS_RequisitionDestination>
	{
		public PMS_RequisitionDestinationToSerializeConverter() { }

		public PMS_RequisitionDestinationToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

		protected override List<SerializablePMS_RequisitionDestination> Package_ListForAdd { get { return Package.RequisitionDestinationsToAdd; } set { Package.RequisitionDestinationsToAdd = value; } }
		protected override List<SerializablePMS_RequisitionDestination> Package_ListForEdit { get { return Package.RequisitionDestinationsToModify; } set { Package.RequisitionDestinationsToModify = value; } }

		protected override void SetFields(SerializablePMS_RequisitionDestination serializableEntity, PMS_RequisitionDestination entity)
		{
			serializableEntity.Name = entity.Name;
			serializableEntity.IsActive = entity.IsActive;
		}
	}

	public class PMS_RequisitionDestinationFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializablePMS_RequisitionDestination, PMS_RequisitionDestination>
	{
		public PMS_RequisitionDestinationFromSerializeConverter() { }

		public PMS_RequisitionDestinationFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }

		/// <summary>
		/// ToList gives a new list on every access, so the import works on a copy, and changes to
		/// it do not reach the package.
		/// </summary>
		protected override List<SerializablePMS_RequisitionDestination> AddedList { get { return Package.RequisitionDestinationsToAdd.ToList(); } }
		protected override List<SerializablePMS_RequisitionDestination> ModifiedList { get { return Package.RequisitionDestinationsToModify.ToList(); } }

		protected override PMS_RequisitionDestination CreateDbEntity() { return new PMS_RequisitionDestination(); }
		protected override void SetFieldsInNewEntity(SerializablePMS_RequisitionDestination serializeEntity, PMS_RequisitionDestination newEntity)
		{
			newEntity.Name = serializeEntity.Name;
			newEntity.IsActive = serializeEntity.IsActive;
		}

		protected override void ModifyFields(SerializablePMS_RequisitionDestination serializeEntity, PMS_RequisitionDestination newEntity)
		{
			// Edits are applied whatever module is running, so an imported name and IsActive
			// always replace the stored values.
			newEntity.Name = serializeEntity.Name;
			newEntity.IsActive = serializeEntity.IsActive;
		}
	}
}
