/*
 * Moves job history records from ship to company; ship-bound export throws. The export query
 * eager-loads change info, attached files and the parent job. Loading by id or IDOuter can be
 * limited to one ship through the parent job's IdShip. On import, the record is added first, then
 * its files, follow-up postponed record and inventory records are pointed at its Id and added, and
 * every context used is collected in listUsedContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using DBServices.PMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using System.Data.Objects;
using System.Transactions;
using System.Linq.Expressions;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_JobHistoryRecordLoader : IEntityOwnedByShipLoader<DBServices.PMS.PMS_JobHistoryRecord, pms_JobHistoryRecord>
    {
        protected override System.Linq.IQueryable<pms_JobHistoryRecord> GetForExportToCompany(MainContext context)
        {
            return context.pms_JobHistoryRecords
                .Include(ChangeInfoRecord.EntityName)
                .Include(DBServices.PMS.PMS_JobHistoryRecord_File.EntitySetName)
                .Include(DBServices.PMS.PMS_Job.EntityName);
        }

        protected override System.Linq.IQueryable<pms_JobHistoryRecord> GetForExportToShip(MainContext Context)
        {
            throw new Exception("Inner error: JobHistoryRecord export to ship dont't supported!");
        }

        protected override System.Linq.IQueryable<pms_JobHistoryRecord> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_JobHistoryRecord> query = context.pms_JobHistoryRecords;

            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);

            return query;
        }

        /// <summary>
        /// A null shipId leaves the list empty, so no ship filter is added; shipId 5 adds one
        /// condition that keeps records whose job has IdShip 5.
        /// </summary>
        protected override List<Expression<Func<pms_JobHistoryRecord, bool>>> GetConditionsForLoadEntityByIDOuter(global::System.Nullable<int> shipId)
        {
            var conditions = new List<Expression<Func<pms_JobHistoryRecord, bool>>>();

            if (shipId.HasValue)
                conditions.Add(item => item.pms_Job.IdShip == shipId.Value);

            return conditions;
        }

        protected override DBServices.PMS.PMS_JobHistoryRecord CreateEntity(pms_JobHistoryRecord c_entity)
        {
            var entity = new PMS_JobHistoryRecord(c_entity);

            // Counter records, including their values and types, are loaded right after
            // construction so that the exported record carries them.
            entity.HistoryCounterRecords =
                PMS_JobHistoryCounterRecord.GetForJobHistoryRecord(entity, loadCounterValues: true, loadCounterTypes: true);

            return entity;
        }

        protected override DBServices.PMS.PMS_JobHistoryRecord CreateEntityLoadedByIdOrIDOuter(pms_JobHistoryRecord c_entity, MainContext context)
        {
            return new PMS_JobHistoryRecord(c_entity, context);
        }

        protected internal override void AddByImportInTransact(DBServices.PMS.PMS_JobHistoryRecord entity, ref List<UsedContext> listUsedContext)
        {
            // The record is added first because its Id must exist before it is copied into each
            // child below.
            entity.AddInTransact(ref listUsedContext);

            if (entity.JobHistoryRecord_Files != null)
            {
                foreach (var item in entity.JobHistoryRecord_Files)
                {
                    item.IdJobHistoryRecord = entity.Id;

                    item.Add(SaveOptions.DetectChangesBeforeSave);

                    // Each file is saved through item.Add on its own context, and that context is
                    // added to listUsedContext so it is tracked with the others.
                    listUsedContext.Add(new UsedContext(item._context, true));
                }
            }

            if (entity.JobHistoryRecordAfterPostponed != null)
            {
                entity.JobHistoryRecordAfterPostponed.IdJobHistoryRecordPreviousPostponed = entity.Id;

                // The recursion follows a chain of postponed records: each follow-up is linked to
                // its predecessor's Id and then imported the same way, with its own files and
                // inventory records.
                AddByImportInTransact(entity.JobHistoryRecordAfterPostponed, ref listUsedContext);
            }

            if (entity.StoreInventoryRecords != null)
            {
                foreach (var item in entity.StoreInventoryRecords)
                {
                    item.IdJobHistoryRecord = entity.Id;

                    item.AddInTransact(ref listUsedContext);
                }
            }
        }
    }
}
