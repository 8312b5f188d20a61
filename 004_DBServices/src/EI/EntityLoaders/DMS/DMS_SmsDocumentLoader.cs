/*
 * Supplies the queries and the wrapper construction for DMS_SmsDocument to the base loader for
 * company-owned entities. The export query always includes the change-info record and the
 * partition, while loading by Id or IDOuter includes the change-info record only when
 * loadWithReferences is set.
 */
using System.Linq;
using System.Data.Objects;

using DBServices.Files;

using DBServices.EDM;
using DBServices.DMS;
using DBServices.DMS.FileInfo;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.EntityLoaders.DMS
{
    class DMS_SmsDocumentLoader : IEntityOwnedByCompanyLoader<DMS_SmsDocument, dms_smsDocument>
    {
        protected override IQueryable<dms_smsDocument> GetForExportToShip(MainContext context)
        {
            return context.dms_smsDocuments.Include(ChangeInfoRecord.EntityName).Include(DMS_SmsPartition.EntityName);
        }
        protected override IQueryable<dms_smsDocument> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<dms_smsDocument> query = context.dms_smsDocuments;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);

            return query;
        }
        protected override DMS_SmsDocument CreateEntity(dms_smsDocument c_entity)
        {
            return new DMS_SmsDocument(c_entity);
        }
        protected override DMS_SmsDocument CreateEntityLoadedByIdOrIDOuter(dms_smsDocument c_entity, MainContext context)
        {
            // This wrapper receives the context that loaded the entity, so it keeps working with
            // that same context.
            return new DMS_SmsDocument(c_entity, context);
        }
    }
}
