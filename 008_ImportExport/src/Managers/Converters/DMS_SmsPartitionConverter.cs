/*
 * Converts SMS partitions, each with a Russian name, an English name and a number, between
 * database entities and the serializable package. Export writes them to the package's add and
 * modify lists. Import reads those lists back and creates new entities with all three fields. For
 * existing partitions it overwrites the same fields, but only in the Company module.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BaseLib;
using DBServices.DMS;
using DBServices.EI;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public class DMS_SmsPartitionToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<DMS_SmsPartition, SerializableDMS_SmsPartition>
	{
		public DMS_SmsPartitionToSerializeConverter() { }
		public DMS_SmsPartitionToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

		protected override List<SerializableDMS_SmsPartition> Package_ListForAdd { get { return Package.DMS_SmsPartitionsToAdd; } set { Package.DMS_SmsPartitionsToAdd = value; } }
		protected override List<SerializableDMS_SmsPartition> Package_ListForEdit { get { return Package.DMS_SmsPartitionsToModify; } set { Package.DMS_SmsPartitionsToModify = value; } }

		protected override void SetFields(SerializableDMS_SmsPartition serializableEntity, DMS_SmsPartition entity)
		{
			serializableEntity.Name_rus = entity.Name_rus;
			serializableEntity.Name_en = entity.Name_en;
			// All three fields are copied as they are, with no lookups, because a partition refers
			// to no other entity.
			serializableEntity.Number = entity.Number;
		}
	}

	public class DMS_SmsPartitionFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableDMS_SmsPartition, DMS_SmsPartition>
	{
		public DMS_SmsPartitionFromSerializeConverter() { }
		public DMS_SmsPartitionFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }


		/// <summary>
		/// ToList returns a new list on each access, so the import sees a snapshot, and adding to
		/// or removing from the returned list leaves the package list unchanged. If the package
		/// list is null, ToList throws.
		/// </summary>
		protected override List<SerializableDMS_SmsPartition> AddedList { get { return Package.DMS_SmsPartitionsToAdd.ToList(); } }
		protected override List<SerializableDMS_SmsPartition> ModifiedList { get { return Package.DMS_SmsPartitionsToModify.ToList(); } }

		protected override DMS_SmsPartition CreateDbEntity() { return new DMS_SmsPartition(); }

		protected override void SetFieldsInNewEntity(SerializableDMS_SmsPartition serializeEntity, DMS_SmsPartition entity)
		{
			entity.Name_rus = serializeEntity.Name_rus;
			entity.Name_en = serializeEntity.Name_en;
			entity.Number = serializeEntity.Number;
		}

		protected override void ModifyFields(SerializableDMS_SmsPartition serializeEntity, DMS_SmsPartition newEntity)
		{
			// Only the Company module writes imported values into an existing partition. Any other
			// module ignores edits, so the stored names and number stay as they were.
			switch (AppManager.CommonInfo.Module)
			{
				case CommonProgrammInfo.TypeModule.Company:
					newEntity.Name_rus = serializeEntity.Name_rus;
					newEntity.Name_en = serializeEntity.Name_en;
					newEntity.Number = serializeEntity.Number;
					break;
				default:
					break;
			}
		}
	}
}
