/*
 * Imports document partitions from a package into DMS_Partition entities through the
 * company-managed base converter. New partitions take their names and number and are always
 * flagged IsForVesselDocumentation. Changes to existing partitions are applied only on a ship, so
 * the office keeps its own values.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.DMS;
using DBServices.EI.Import;
using BaseLib;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public class DMS_PartitionFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableDMS_Partition, DMS_Partition>
	{
		public DMS_PartitionFromSerializeConverter() { }
		public DMS_PartitionFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
			: base(package, dbImportManager, args) { }

		/// <summary>
		/// ToList copies the package collections, so the base class can change these lists without
		/// touching the package.
		/// </summary>
		protected override List<SerializableDMS_Partition> AddedList { get { return Package.DMS_PartitionsToAdd.ToList(); } }
		protected override List<SerializableDMS_Partition> ModifiedList { get { return Package.DMS_PartitionsToModify.ToList(); } }

		protected override DMS_Partition CreateDbEntity()
		{
			return new DMS_Partition();
		}

		protected override void SetFieldsInNewEntity(SerializableDMS_Partition serializeEntity, DMS_Partition entity)
		{
			entity.Name_rus = serializeEntity.Name_rus;
			entity.Name_en = serializeEntity.Name_en;
			entity.Number = serializeEntity.Number;
			// The flag is not in the package, so every imported partition gets it here.
			entity.IsForVesselDocumentation = true;
		}

		protected override void ModifyFields(SerializableDMS_Partition serializeEntity, DMS_Partition newEntity)
		{
			// At the office, modifications arrive but leave the entity unchanged.
			if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
			{
				newEntity.Name_rus = serializeEntity.Name_rus;
				newEntity.Name_en = serializeEntity.Name_en;
				newEntity.Number = serializeEntity.Number;
			}
		}
	}
}
