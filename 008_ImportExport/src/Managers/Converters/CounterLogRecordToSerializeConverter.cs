/*
 * Exports ship journal rows, here counter log records, into a package as additions only.
 * ConvertAndProcessEntity forms a serializable item for each row and lets ReplaceToParent swap or
 * drop it. It then hands the remaining items to MoveAddedEntityLists, and SetIsAdded flags each as
 * adding. The edit side is stubbed: GetCount_Edit returns 0 and CreateEditedList does nothing. The
 * counter log subclass only maps the package list and copies fields.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.Managers.Converters;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
	public abstract class ShipJournalToSerializeConverter<DbE, SerializeE>
		: ChangedEntityToSerializeConverter<DbE, SerializeE>, IToConverter
			where DbE : IChangingEntity
			where SerializeE : ChangedEnt, new()
	{
		protected ShipJournalToSerializeConverter() { }

		/// <summary>
		/// Journals of the ship go to the company only, and have no edit list.
		/// </summary>
		protected override ConverterSpecificity ConverterSpecificity
		{
			get { return new ConverterSpecificity(false, true, true, DefaultProjects); }
		}

		public int GetCount_Edit(SerializablePackage package) { return 0; }

		public void CreateEditedList(SerializablePackage package) { }
		public ShipJournalToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package) { }

		protected override void ConvertAndProcessEntity(List<DbE> entitiesForExport)
		{
			// A null input still reaches MoveAddedEntityLists, as an empty list.
			List<SerializeE> temp = new List<SerializeE>();

			if (entitiesForExport != null)
			{
				SerializeE serializeEntity;
				SerializeE convert;
				foreach (DbE entity in entitiesForExport)
				{
					serializeEntity = FormSerializeEntity(entity);
					convert = ReplaceToParent(serializeEntity, entity);

					// A null from ReplaceToParent drops that row from the export.
					if (convert != null)
						temp.Add(convert);
				}
			}

			MoveAddedEntityLists(temp);
		}

		#region Overrides
		protected override void SetIsAdded(SerializeE serializeEntity, DbE entity)
		{
			serializeEntity.ChangeInfo.IsAdding = true;
		}
		#endregion

		protected virtual SerializeE ReplaceToParent(SerializeE serilizEntity, DbE entity)
		{
			return serilizEntity;
		}
	}

	public class CounterLogRecordToSerializeConverter : ShipJournalToSerializeConverter<PMS_CounterLogRecord, SerializableCounterLogRecord>
	{
		public CounterLogRecordToSerializeConverter() { }

		public CounterLogRecordToSerializeConverter(ExportManager exportManager, SerializablePackage package)
			: base(exportManager, package) { }

		#region Overrides
		protected override List<SerializableCounterLogRecord> Package_ListForAdd
		{
			get { return Package.CounterLogRecordsToAdd; }
			set { Package.CounterLogRecordsToAdd = value; }
		}

		protected override void SetFields(SerializableCounterLogRecord serializableEntity, PMS_CounterLogRecord entity)
		{
			// The Outer fields carry this database's own keys, while IdCounter carries the
			// counter's IDOuter. The import side turns IdCounterLogRecordOuter into RecordNumber.
			// entity.Counter is dereferenced, so it must be loaded.
			serializableEntity.IdCounterLogRecordOuter = entity.Id;
			serializableEntity.IdCounterOuter = entity.IdCounter;
			serializableEntity.IdCounter = entity.Counter.IDOuter;

			serializableEntity.Value = entity.Value;
			serializableEntity.ReadoutDate = entity.ReadoutDate;
			serializableEntity.IsReset = entity.IsReset;
		}
		#endregion
	}
}
