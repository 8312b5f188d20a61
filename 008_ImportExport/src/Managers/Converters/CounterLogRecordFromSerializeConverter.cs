/*
 * Turns counter log records from an import package into new database rows.
 * ShipJournalFromSerializeConverter only joins the base converter with IFromConverter.
 * CounterLogRecordFromSerializeConverter supplies the base with the added list, the row factory,
 * the field copy and the counter check. The counter link is resolved apart from the plain field
 * copy, so SetFieldsInNewEntity never touches IdCounter.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.PMS;
using DBServices.EI.Import;
using ImportExport.Managers.Converters;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public abstract class ShipJournalFromSerializeConverter<SerializeE, DbE>
		: ShipJournalFromSerializeConverter1<SerializeE, DbE>, IFromConverter
			where SerializeE : ChangedEnt
			where DbE : IChangingEntity
	{
		protected ShipJournalFromSerializeConverter() { }
		public ShipJournalFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs arg)
			: base(package, dbImportManager, arg) { }
	}

	public class CounterLogRecordFromSerializeConverter : ShipJournalFromSerializeConverter<SerializableCounterLogRecord, PMS_CounterLogRecord>
	{
		public CounterLogRecordFromSerializeConverter() { }

		public CounterLogRecordFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
			: base(package, dbImportManager, args) { }

		#region Overrides
		protected override List<SerializableCounterLogRecord> AddedList
		{
			get { return Package.CounterLogRecordsToAdd; }
		}

		protected override void SetFieldsInNewEntity(SerializableCounterLogRecord serializeEntity, PMS_CounterLogRecord newEntity)
		{
			newEntity.ReadoutDate = serializeEntity.ReadoutDate;
			newEntity.IsReset = serializeEntity.IsReset;
			newEntity.Value = serializeEntity.Value;
			// An outer id of 0 becomes a null RecordNumber, and 57 is kept as 57.
			newEntity.RecordNumber = serializeEntity.IdCounterLogRecordOuter == 0 ? null : (int?)serializeEntity.IdCounterLogRecordOuter;
		}

		protected override PMS_CounterLogRecord CreateDbEntity()
		{
			return new PMS_CounterLogRecord();
		}

		protected override bool CheckRequiredComplexProperty(SerializableCounterLogRecord serializeEntity, PMS_CounterLogRecord entity)
		{
			ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);
			// An IdCounter of 0 is passed to the helper as null, and the helper may fill idCounter
			// back through ref.
			int? idCounter = entity.IdCounter == 0 ? null : (int?)entity.IdCounter;
			bool isFoundInCurrentWorkContext;
			PMS_Counter counter;
			// When the helper returns true, the record is rejected at once.
			if (helper.CheckComplexField(ref idCounter, out isFoundInCurrentWorkContext, serializeEntity.IdCounter, serializeEntity.IdCounterOuter, out counter))
				return false;

			// The else belongs to the inner if. A counter found in the current work context is
			// linked only when it is active, and an inactive one rejects the record. A counter not
			// found there falls through to true with IdCounter left as it was.
			if (isFoundInCurrentWorkContext)
				if (counter.IsActive)
					entity.IdCounter = idCounter.Value;
				else
					return false;

			return true;
		}
		#endregion
	}
}
