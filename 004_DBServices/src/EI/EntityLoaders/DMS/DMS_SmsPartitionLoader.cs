/*
 * Supplies SMS partition rows to the IEntityOwnedByCompanyLoader base and wraps each one in
 * DMS_SmsPartition. The export query always eager-loads the change record, but the load-by-id
 * query includes it only on request. Of the two factories, only the one used when loading by id or
 * IDOuter also receives the context.
 */
using System.Linq;
using System.Data.Objects;
using DBServices.UsualEntity;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.EntityLoaders.DMS
{
    class DMS_SmsPartitionLoader : IEntityOwnedByCompanyLoader<DBServices.DMS.DMS_SmsPartition, dms_smsPartition>
    {
        protected override System.Linq.IQueryable<dms_smsPartition> GetForExportToShip(MainContext context)
        {
            return context.dms_smsPartitions.Include(ChangeInfoRecord.EntityName);
        }

        protected override System.Linq.IQueryable<dms_smsPartition> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<dms_smsPartition> query = context.dms_smsPartitions;

            // The result of Include is assigned back to query because Include returns a new
            // ObjectQuery and leaves the original unchanged; without the assignment the include
            // would be dropped.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            
            return query;
        }

        protected override DBServices.DMS.DMS_SmsPartition CreateEntity(dms_smsPartition c_entity)
        {
            return new DBServices.DMS.DMS_SmsPartition(c_entity);
        }

        protected override DBServices.DMS.DMS_SmsPartition CreateEntityLoadedByIdOrIDOuter(dms_smsPartition c_entity, MainContext context)
        {
            return new DBServices.DMS.DMS_SmsPartition(c_entity, context);
        }
    }
}
