/*
 * Turns job history records into serializable entries for an export package, then links records
 * that were postponed into chains before the package is written. SetFields copies each record's
 * fields and converts its counter records and files with child converters. MoveAddedEntityLists
 * gathers every non-empty batch of added records into one private list. FinishActions then stores
 * the flat count on the package and replaces the package's add list with only the top-level
 * records, so it has to run after all batches have been moved.
 */
using System.Collections.Generic;
using ImportExport.SerializableEntities;
using DBServices.PMS;
using System.Linq;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
    public class JobHistoryRecordToSerializeConverter : ShipJournalToSerializeConverter<PMS_JobHistoryRecord, SerializableJobHistoryRecord>
    {
        public JobHistoryRecordToSerializeConverter() { }

        public JobHistoryRecordToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializableJobHistoryRecord> Package_ListForAdd
        {
            get
            {
                return Package.JobHistoryRecordsToAdd;
            }
            set
            {
                Package.JobHistoryRecordsToAdd = value;
            }
        }

        /// <summary>
        /// Stays null until the first non-empty batch arrives. That first list is kept by
        /// reference, and later batches are appended to it.
        /// </summary>
        private List<SerializableJobHistoryRecord> _addedNotHierarchicallyBuiltRecords;
        protected override void MoveAddedEntityLists(List<SerializableJobHistoryRecord> listForAdd)
        {
            // A null or empty batch is ignored, so if nothing is added the field stays null and
            // FinishActions reports a count of 0.
            if (listForAdd != null && 0 < listForAdd.Count)
            {
                if (_addedNotHierarchicallyBuiltRecords == null)
                    _addedNotHierarchicallyBuiltRecords = listForAdd;
                else
                    _addedNotHierarchicallyBuiltRecords.AddRange(listForAdd);
            }
        }

        protected override void SetFields(SerializableJobHistoryRecord serializableEntity, PMS_JobHistoryRecord entity)
        {
            // The names cross over: IdJobOuter takes the local job id, while IdJob takes the job's
            // IDOuter. entity.Job must be loaded, or the next line throws a
            // NullReferenceException.
            serializableEntity.IdJobOuter = entity.IdJob;
            serializableEntity.IdJob = entity.Job.IDOuter;
            serializableEntity.IdJobPlanOuter = entity.IdJobPlan;
            serializableEntity.IdResponsibleOuter = entity.IdResponsible;
            serializableEntity.ControlState = entity.ControlState;
            serializableEntity.ExecuteDate = entity.ExecuteDate;
            serializableEntity.JobDoneInfo = entity.JobDoneInfo;
            serializableEntity.RecordType = entity.RecordType;

            serializableEntity.IdJobHistoryRecordPreviousPostponedOuter = entity.IdJobHistoryRecordPreviousPostponed;

            serializableEntity.IsNotOnTime_Do = entity.IsNotOnTime_Do;

            // IdOuter holds the local record id. GetHierarchicallyBuiltRecords matches
            // IdJobHistoryRecordPreviousPostponedOuter against it, so both must come from the same
            // id space.
            serializableEntity.IdOuter = entity.Id;
            serializableEntity.JobHistoryCounterRecords = new JobHistoryCounterRecordToSerializeConverter().ConvertList(entity.HistoryCounterRecords);
            serializableEntity.Files = new JobHistoryRecordFileToSerializeConverter().ConvertList(entity.JobHistoryRecord_Files);

            // These start as empty lists rather than null, and nothing in this converter fills
            // them.
            serializableEntity.StoreInventoryRecords = new List<SerializableStoreInventory>();
            serializableEntity.AttachedFiles = new List<SerializableJobHistoryAttachedFile>();
        }

        protected override void FinishActions()
        {
            // The count is taken before chaining, so it includes the records that end up nested.
            // With three chained records the count is 3 but the top-level list holds 1.
            Package.NumberOfJobHistoryRecordsToAdd = _addedNotHierarchicallyBuiltRecords != null ? _addedNotHierarchicallyBuiltRecords.Count() : 0;
            Package_ListForAdd = GetHierarchicallyBuiltRecords(_addedNotHierarchicallyBuiltRecords);
        }

        /// <summary>
        /// Example: A(id 1), B(id 2, previous 1) and C(id 3, previous 2) give A→B→C, and the result
        /// is [A]. B and C are reached only through JobHistoryRecordAfterPostponed.
        /// </summary>
        private List<SerializableJobHistoryRecord> GetHierarchicallyBuiltRecords(List<SerializableJobHistoryRecord> notHierarchicallyBuiltRecords)
        {
            List<SerializableJobHistoryRecord> hierarchicallyBuiltRecords = new List<SerializableJobHistoryRecord>();
            if (notHierarchicallyBuiltRecords == null || notHierarchicallyBuiltRecords.Count() == 0)
                return hierarchicallyBuiltRecords;

            // A record whose previous postponed record is in the same batch is attached to it and
            // left out of the top level. Records with no link, or with a link outside the batch,
            // stay top-level. If two records name the same predecessor, the later one stays
            // top-level.
            foreach (SerializableJobHistoryRecord record in notHierarchicallyBuiltRecords)
            {
                SerializableJobHistoryRecord previousPostponed = null;
                // Find scans the whole batch for every record, so the cost grows with the square
                // of the batch size.
                if (record.IdJobHistoryRecordPreviousPostponedOuter.HasValue)
                    previousPostponed = notHierarchicallyBuiltRecords.Find(item => item.IdOuter == record.IdJobHistoryRecordPreviousPostponedOuter && record.IdJobHistoryRecordPreviousPostponedOuter != null);
                // The null check keeps the first record that claimed this predecessor, so a later
                // record naming the same predecessor is not overwritten onto it.
                if (previousPostponed != null && previousPostponed.JobHistoryRecordAfterPostponed == null)
                    previousPostponed.JobHistoryRecordAfterPostponed = record;
                else
                    hierarchicallyBuiltRecords.Add(record);
            }
            return hierarchicallyBuiltRecords;
        }
    }
}
