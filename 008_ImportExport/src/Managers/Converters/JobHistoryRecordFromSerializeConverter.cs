/*
 * Converts serialized job history records from an import package into PMS_JobHistoryRecord
 * entities, with their counter records, store inventory records and files built by separate
 * converters. Before the added list is processed, attached files are turned into file entries. For
 * packages older than 2.1.6, records of the same job are also linked into postponement chains, so
 * each chain is imported from its head. Pages are cut by a ChainListPaginator that follows the
 * JobHistoryRecordAfterPostponed links and weighs each record by its child entity count. For old
 * packages, each converted record also gets derived plan and entry values, computed from the
 * previous record of the same job held in a LastJobHistoryKeeper that is recreated for every page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;
using BaseLib;

namespace ImportExport.Managers.Converters
{

    public class JobHistoryRecordFromSerializeConverter : ShipJournalFromSerializeConverter<SerializableJobHistoryRecord, PMS_JobHistoryRecord>
    {
        /// <summary>
        /// Package version that gates the 2.1.6 conversions. The full constructor sets it, and
        /// StartActions_Added fills it from ImportArgs when it is still null.
        /// </summary>
        protected VersionInfoManager VersionManager;
        /// <summary>
        /// Created in StartSkipActionsForAdded, so that call must come before GetPage_Added.
        /// </summary>
        private ChainListPaginator<SerializableJobHistoryRecord> _ChainListPaginator;
        /// <summary>
        /// Recreated on each GetPage_Added, so the statistic conversion never sees records from an
        /// earlier page.
        /// </summary>
        private LastJobHistoryKeeper _LastJobHistoryKeeper;

        /// <summary>
        /// Leaves VersionManager null. StartActions_Added later falls back to
        /// ImportArgs.VersionManager.
        /// </summary>
        public JobHistoryRecordFromSerializeConverter() { }

        public JobHistoryRecordFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportArgs args, VersionInfoManager versionManager)
            :  base(package, dbImportManager, args)
        {
            VersionManager = versionManager;
        }

        protected override List<SerializableJobHistoryRecord> AddedList
        {
            get { return Package.JobHistoryRecordsToAdd; }
        }

        protected override void SetFieldsInNewEntity(SerializableJobHistoryRecord serializeEntity, PMS_JobHistoryRecord newEntity)
        {
            newEntity.ExecuteDate = serializeEntity.ExecuteDate;
            newEntity.ControlState = serializeEntity.ControlState;
            newEntity.JobDoneInfo = serializeEntity.JobDoneInfo;
            newEntity.RecordType = serializeEntity.RecordType;
            // An outer id of 0 is stored as null rather than as 0.
            newEntity.IDOuter = serializeEntity.IdOuter == 0 ? (int?)null : serializeEntity.IdOuter;
            newEntity.IdJobHistoryRecordPreviousPostponed = serializeEntity.IdJobHistoryRecordPreviousPostponedOuter;
            newEntity.IsNotOnTime_Do = serializeEntity.IsNotOnTime_Do;
        }

        protected override PMS_JobHistoryRecord CreateDbEntity()
        {
            return new PMS_JobHistoryRecord();
        }

        protected override PMS_JobHistoryRecord FormAddedEntityAdditionalActions(SerializableJobHistoryRecord serializeEntity, PMS_JobHistoryRecord newEntity)
        {
            // Each child collection is built fresh. Counter records take the version manager,
            // while inventory records are converted through the added-list path with the package
            // and import args.
            newEntity.HistoryCounterRecords = new System.Collections.ObjectModel.ObservableCollection<PMS_JobHistoryCounterRecord>();
            JobHistoryCounterRecordFromSerializeConverter counterRecordFromSerializeConverter = new JobHistoryCounterRecordFromSerializeConverter(DbImportManager);
            List<PMS_JobHistoryCounterRecord> counterRecords = counterRecordFromSerializeConverter.ConvertList(serializeEntity.JobHistoryCounterRecords, VersionManager);
            foreach (PMS_JobHistoryCounterRecord counterRecord in counterRecords)
                newEntity.HistoryCounterRecords.Add(counterRecord);

            newEntity.StoreInventoryRecords = new System.Collections.ObjectModel.ObservableCollection<PMS_StoreInventoryRecord>();

            StoreInventoryFromSerializeConverter inventoryRecordFromSerializeConverter = new StoreInventoryFromSerializeConverter(Package, DbImportManager, ImportArgs);
            List<PMS_StoreInventoryRecord> inventoryRecords = inventoryRecordFromSerializeConverter.ConvertAddedList(serializeEntity.StoreInventoryRecords);
            foreach (PMS_StoreInventoryRecord inventoryRecord in inventoryRecords)
                newEntity.StoreInventoryRecords.Add(inventoryRecord);

            List<PMS_JobHistoryRecord_File> fileRecords = new JobHistoryRecordFileFromSerializeConverter(DbImportManager).ConvertList(serializeEntity.Files);

            newEntity.JobHistoryRecord_Files = new System.Collections.ObjectModel.ObservableCollection<PMS_JobHistoryRecord_File>(fileRecords);
            return newEntity;
        }

        /// <summary>
        /// Forms a record, then recursively forms its chained follow-up with this record as parent.
        /// For a chain A(Postponed) to B(Postponed) to C(Executed), A is formed with a null parent,
        /// B with parent A, and C with parent B. The statistic conversion therefore runs in chain
        /// order, and the keeper sees A before B.
        /// </summary>
        private PMS_JobHistoryRecord FormAddedEntityWithChildren(SerializableJobHistoryRecord serializeEntity, PMS_JobHistoryRecord parent)
        {
            PMS_JobHistoryRecord entity;
            entity = FormAddedEntity(serializeEntity, parent);
            // When FormAddedEntity yields null, the whole rest of the chain below this record is
            // skipped.
            if (entity == null) return null;

            if (VersionManager.IsVersionLessThen(new ProgramVersion(2, 1, 6)))
            {
                // hasParent is true for every chained record. This keeps ConvertationForStatistic
                // from overwriting the previous postponed link that the chain already expresses.
                ConvertationForStatistic(serializeEntity, entity, parent != null);
            }

            if (serializeEntity.JobHistoryRecordAfterPostponed != null)
            {
                PMS_JobHistoryRecord postponedRecord = FormAddedEntityWithChildren(serializeEntity.JobHistoryRecordAfterPostponed, entity);
                if (postponedRecord != null)
                    entity.JobHistoryRecordAfterPostponed = postponedRecord;
            }


            return entity;
        }

        protected override bool CheckAndSetOptionalComplexProperty(SerializableJobHistoryRecord serializeEntity, PMS_JobHistoryRecord entity)
        {
            bool result = true;

            // The responsible person is optional. IdResponsible is only overwritten when the
            // helper reports that it set a value.
            ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);

            int? id = entity.IdResponsible;
            bool isSet;
            result = helper.CheckComplexField<Person>(ref id, out isSet, null, serializeEntity.IdResponsibleOuter);
            if (isSet)
                entity.IdResponsible = id;

            return result;
        }

        protected override bool CheckRequiredComplexProperty(SerializableJobHistoryRecord serializeEntity, PMS_JobHistoryRecord parent, PMS_JobHistoryRecord entity)
        {
            ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);

            // Only a chain head resolves its job and its previous postponed record from the
            // package ids. A chained record simply copies IdJob from its parent.
            if (parent == null)
            {
                //Не существует родительской записи, которая содержала бы в себе IdJob.
                int? id = entity.IdJob == 0 ? (int?)null : entity.IdJob;
                bool isSet;
                if (helper.CheckComplexField<PMS_Job>(ref id, out isSet, serializeEntity.IdJob, serializeEntity.IdJobOuter))
                    return false;
                if (isSet)
                    entity.IdJob = id.Value;

                // id is reset to null so that the lookup of the previous postponed record starts
                // only from the outer id.
                id = null;
                if (helper.CheckComplexField<PMS_JobHistoryRecord>(ref id, out isSet, null, serializeEntity.IdJobHistoryRecordPreviousPostponedOuter))
                    return false;
                if (isSet)
                    entity.IdJobHistoryRecordPreviousPostponed = id.Value;
            }
            else entity.IdJob = parent.IdJob;

            {
                // The job plan is resolved for every record, whether it is a chain head or
                // chained.
                int? id = entity.IdJobPlan;
                bool isSet;
                if (helper.CheckComplexField<PMS_JobPlan>(ref id, out isSet, null, serializeEntity.IdJobPlanOuter))
                    return false;
                if (isSet)
                    entity.IdJobPlan = id.Value;
            }

            return true;
        }

        protected override PMS_JobHistoryRecord FormAddedEntityInListForAdding(SerializableJobHistoryRecord item)
        {
            return FormAddedEntityWithChildren(item, null);
        }

        protected override void StartSkipActionsForAdded(List<SerializableJobHistoryRecord> list, int skipNumber)
        {
            // The three callbacks let the paginator walk a chain, cut it at a page boundary and
            // weigh each node. ImportArgs.PageLength sets the page budget.
            _ChainListPaginator = new ChainListPaginator<SerializableJobHistoryRecord>(list, ImportArgs.PageLength, skipNumber,
                GetChild, RemoveChild, GetCountOfIncludedEntities);
        }

        protected override List<SerializableJobHistoryRecord> GetPage_Added(int skipNumber, int number, out int actualNumberInPage)
        {
            _LastJobHistoryKeeper = new LastJobHistoryKeeper();
            return _ChainListPaginator.GetPage(out actualNumberInPage);
        }

        private SerializableJobHistoryRecord GetChild(SerializableJobHistoryRecord node)
        {
            return node.JobHistoryRecordAfterPostponed;
        }

        private void RemoveChild(SerializableJobHistoryRecord node)
        {
            node.JobHistoryRecordAfterPostponed = null;
        }

        /// <summary>
        /// Weight of one record for paging. For example, 2 counter records, 1 inventory record and
        /// 0 files give 3.
        /// </summary>
        private int GetCountOfIncludedEntities(SerializableJobHistoryRecord entity)
        {
            return entity.JobHistoryCounterRecords.Count() + entity.StoreInventoryRecords.Count() + entity.Files.Count();
        }

        /// <summary>
        /// The version manager is resolved first because the version check below needs it. Attached
        /// files are converted before chains are built, so chained records already carry their file
        /// entries.
        /// </summary>
        protected override void StartActions_Added()
        {
            VersionManager = VersionManager ?? ImportArgs.VersionManager;
            ConvertAttachedFilesToFiles();
            if (VersionManager.IsVersionLessThen(new ProgramVersion(2, 1, 6)))
            {
                BuildChains(AddedList);
            }
        }

        /// <summary>
        /// Each attached file becomes a file entry with the same outer id. Records whose
        /// AttachedFiles is null are left unchanged.
        /// </summary>
        private void ConvertAttachedFilesToFiles()
        {
            foreach (SerializableJobHistoryRecord item in AddedList)
            {
                if (item.AttachedFiles != null)
                {
                    foreach (var attachedFile in item.AttachedFiles)
                        item.Files.Add(new SerializableJobHistoryRecordFile()
                        {
                            IdFileOuter = attachedFile.IdOuter
                        });
                }
            }
        }

        /// <summary>
        /// Groups records by IdJob and orders each group by IdOuter. An Executed or Postponed
        /// record is then hung under the record just before it when that record is Postponed. For
        /// ids 1 Postponed, 2 Postponed, 3 Executed, 4 Executed, the links are 1 to 2 and 2 to 3.
        /// Record 4 stays top level because record 3 is Executed.
        /// </summary>
        private void BuildChains(List<SerializableJobHistoryRecord> list)
        {
            var groups = list.GroupBy(i => i.IdJob);
            foreach (var group in groups)
            {
                List<SerializableJobHistoryRecord> specList = group.OrderBy(i => i.IdOuter).ToList();
                // specList still holds records already removed from list. A removed child can
                // therefore still act as predecessor of the next record, which is how chains
                // longer than two are formed.
                for (int i = 1; i < specList.Count; i++)
                {
                    var record = specList[i];
                    var prec = specList[i - 1];
                    if ((record.RecordType == JobHistRecordType.Executed || record.RecordType == JobHistRecordType.Postponed) 
                        && prec.RecordType == JobHistRecordType.Postponed)
                    {
                        prec.JobHistoryRecordAfterPostponed = record;
                        // Folds the follow-up record into its predecessor's chain and drops it
                        // from the top-level list, so it is imported once, as a child.
                        list.Remove(record);
                    }
                }
            }

            // Groups were handled one job at a time, so the remaining top-level records are
            // re-sorted by IdOuter across all jobs, in place.
            List<SerializableJobHistoryRecord> sortedList = list.OrderBy(i => i.IdOuter).ToList();
            list.Clear();
            list.AddRange(sortedList);
        }

        /// <summary>
        /// Only Postponed and Executed records use the previous record of the job, while Restart
        /// records only get their counter types. Every record then refreshes the keeper, so the
        /// next record of the same job reads this one. For chained records the lookup goes by the
        /// IdJob copied from the parent.
        /// </summary>
        private void ConvertationForStatistic(SerializableJobHistoryRecord serializeEntity, PMS_JobHistoryRecord entity, bool hasParent)
        {
            if (entity.RecordType == JobHistRecordType.Postponed || entity.RecordType == JobHistRecordType.Executed)
            {
                LastJobHistoryKeeper.LastJobHistory lastJobHistRecord = _LastJobHistoryKeeper.GetLast(entity.IdJob);
                if (entity.RecordType == JobHistRecordType.Postponed)
                {
                    LastJobHistoryKeeper.LastJobHistory lastJobHistRecordExecuted = _LastJobHistoryKeeper.GetLastExecuted(entity.IdJob);
                    ConvertationOfHistoryCounterRecordsForPostponed(entity, serializeEntity, lastJobHistRecord, lastJobHistRecordExecuted);
                }
                if (entity.RecordType == JobHistRecordType.Executed)
                {
                    ConvertationOfHistoryCounterRecordsForExecuted(entity, serializeEntity, lastJobHistRecord);

                    // A record is marked not on time when any counter exceeded its plan. A missing
                    // value or plan never triggers this, because a lifted comparison with null is
                    // false.
                    bool isNotOnTime = false;
                    foreach (var record in entity.HistoryCounterRecords)
                    {
                        if (record.CounterValue > record.CounterValue_Plan || record.DateValue > record.DateValue_Plan)
                        {
                            isNotOnTime = true;
                            break;
                        }
                    }
                    entity.IsNotOnTime_Do = isNotOnTime;
                }

                // Only chain heads take the previous postponed link from the keeper. Chained
                // records are linked through their parent instead.
                if (!hasParent)
                {
                    if (lastJobHistRecord != null && lastJobHistRecord.RecordType == JobHistRecordType.Postponed)
                        entity.IdJobHistoryRecordPreviousPostponed = lastJobHistRecord.Id;
                }
            }
            if (entity.RecordType == JobHistRecordType.Restart)
            {
                ConvertationOfHistoryCounterRecordsForRestarted(entity);
            }
            // Refreshing after all derivation lets the next record of this job read the final plan
            // values.
            _LastJobHistoryKeeper.Refresh(entity);
        }

        /// <summary>
        /// Entry values are copied from the recorded values. For a counter, the plan is the
        /// previous postponed-to value when the previous record was Postponed, and otherwise the
        /// previous value plus the period. For example, 1000 plus 250 gives 1250. If either operand
        /// is null, the plan is null.
        /// </summary>
        private void ConvertationOfHistoryCounterRecordsForExecuted(PMS_JobHistoryRecord entity, SerializableJobHistoryRecord serializeJobHistoryRecord, LastJobHistoryKeeper.LastJobHistory lastJobHistRecord)
        {
            foreach (PMS_JobHistoryCounterRecord counterRecord in entity.HistoryCounterRecords)
            {
                if (counterRecord.IdCounter != null)
                {
                    // The counter type is resolved from the counter, and IdCounterType is left
                    // unchanged when no type is found.
                    var counterType = PMS_CounterType.GetByCounter(counterRecord.IdCounter.Value);
                    if (counterType != null)
                        counterRecord.IdCounterType = counterType.Id;
                    counterRecord.CounterValue_OnEnter = counterRecord.CounterValue;

                    LastJobHistoryKeeper.CounterValueRecord counterValueRec = lastJobHistRecord?.GetCounterValue(counterRecord.IdCounter);
                    if (counterValueRec != null)
                    {
                        if (lastJobHistRecord.RecordType == JobHistRecordType.Postponed)
                            counterRecord.CounterValue_Plan = counterValueRec.CounterValue_PostponedTo;
                        else
                            counterRecord.CounterValue_Plan = counterValueRec.CounterValue == null || counterValueRec.CounterPeriod == null
                                                                  ? (decimal?)null
                                                                  : counterValueRec.CounterValue.Value +
                                                                    counterValueRec.CounterPeriod.Value;
                    }
                }
                else
                {
                    // A record without a counter is the calendar counter. Its entry date is the
                    // record's creation date; with no earlier record of the job the plan stays
                    // empty.
                    counterRecord.DateValue_OnEnter = serializeJobHistoryRecord.ChangeInfo.CreateDate;
                    if (lastJobHistRecord != null && lastJobHistRecord.RecordType == JobHistRecordType.Postponed)
                    {
                        DateTime? realPostponedTo = lastJobHistRecord.GetDateCounterValue().DateValue_PostponedTo;
                        counterRecord.DateValue_Plan = realPostponedTo;
                    }
                    else if (lastJobHistRecord != null)
                    {
                        DateTime? createDate = lastJobHistRecord.GetDateCounterValue().DateValue;
                        if (createDate != null)
                        {
                            // The period is applied as years, then months, then days. For example,
                            // 10 Jan plus 1 year, 2 months and 5 days gives 15 Mar of the next
                            // year. Applying months before days matters near month ends.
                            if (counterRecord.CalendarPeriod.Value_inYears != null)
                                createDate = createDate.Value.AddYears(counterRecord.CalendarPeriod.Value_inYears.Value);
                            if (counterRecord.CalendarPeriod.Value_inMonths != null)
                                createDate = createDate.Value.AddMonths(counterRecord.CalendarPeriod.Value_inMonths.Value);
                            if (counterRecord.CalendarPeriod.Value_inDays != null)
                                createDate = createDate.Value.AddDays(counterRecord.CalendarPeriod.Value_inDays.Value);
                            counterRecord.DateValue_Plan = createDate;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A Postponed record gets one new calendar counter record holding its postponed-to date
        /// and creation date. Its period is copied from the date counter of the job's last Executed
        /// record. When the previous record was Executed or Restart, the plan is that record's date
        /// plus the period.
        /// </summary>
        private void ConvertationOfHistoryCounterRecordsForPostponed(PMS_JobHistoryRecord entity, SerializableJobHistoryRecord serializeJobHistoryRecord, LastJobHistoryKeeper.LastJobHistory lastJobHistRecord, LastJobHistoryKeeper.LastJobHistory lastJobHistRecordExecuted)
        {
            PMS_JobHistoryCounterRecord dateCounterRecord_Postponed = new PMS_JobHistoryCounterRecord();
            dateCounterRecord_Postponed.DateValue_PostponedTo = serializeJobHistoryRecord.PostponedDate;
            dateCounterRecord_Postponed.DateValue_OnEnter = serializeJobHistoryRecord.ChangeInfo.CreateDate;

            LastJobHistoryKeeper.CounterValueRecord lastCounterValueRec = lastJobHistRecordExecuted?.GetDateCounterValue();
            if (lastCounterValueRec != null)
            {
                dateCounterRecord_Postponed.CalendarPeriod.Value_inYears = lastCounterValueRec.Period_Year;
                dateCounterRecord_Postponed.CalendarPeriod.Value_inMonths = lastCounterValueRec.Period_Month;
                dateCounterRecord_Postponed.CalendarPeriod.Value_inDays = lastCounterValueRec.Period_Day;
                if (lastJobHistRecord.RecordType == JobHistRecordType.Executed || lastJobHistRecord.RecordType == JobHistRecordType.Restart)
                {
                    DateTime? newValDate = lastJobHistRecord.GetDateCounterValue().DateValue;
                    if (newValDate != null)
                    {
                        if (lastCounterValueRec.Period_Year != null) newValDate = newValDate.Value.AddYears(lastCounterValueRec.Period_Year.Value);
                        if (lastCounterValueRec.Period_Month != null) newValDate = newValDate.Value.AddMonths(lastCounterValueRec.Period_Month.Value);
                        if (lastCounterValueRec.Period_Day != null) newValDate = newValDate.Value.AddDays(lastCounterValueRec.Period_Day.Value);
                        dateCounterRecord_Postponed.DateValue_Plan = newValDate;
                    }
                }
            }
            // This runs last, so a previous Postponed record's postponed-to date replaces any plan
            // derived from the period above.
            if (lastJobHistRecord != null && lastJobHistRecord.RecordType == JobHistRecordType.Postponed)
            {
                DateTime? oldPostponedTo = lastJobHistRecord.GetDateCounterValue().DateValue_PostponedTo;
                dateCounterRecord_Postponed.DateValue_Plan = oldPostponedTo;
            }

            entity.HistoryCounterRecords.Add(dateCounterRecord_Postponed);
        }

        /// <summary>
        /// Restart records only receive counter types, and no plan or entry values are derived for
        /// them.
        /// </summary>
        private void ConvertationOfHistoryCounterRecordsForRestarted(PMS_JobHistoryRecord entity)
        {
            foreach (PMS_JobHistoryCounterRecord counterRecord in entity.HistoryCounterRecords)
            {
                if (counterRecord.IdCounter != null)
                {
                    var counterType = PMS_CounterType.GetByCounter(counterRecord.IdCounter.Value);
                    if (counterType != null)
                        counterRecord.IdCounterType = counterType.Id;
                }
            }
        }

    }
}
