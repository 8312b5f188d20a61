/*
 * Supplies the SMS change-document queries and wrappers that the company-owned loader base works
 * with. The export-to-ship query eagerly includes each row's change-info record and its linked SMS
 * document. The lookup query by id or outer id includes change info only when references are asked
 * for. Two factories wrap each fetched EDM row, one without a context and one with it.
 */
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;

using DBServices.DMS;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.EntityLoaders.DMS
{
    internal class DMS_SmsChangeDocumentLoader : 
        IEntityOwnedByCompanyLoader<DMS_SmsChangeDocument, dms_smsChangeDocument>
    {
        #region Методы базового класса
        protected override IQueryable<dms_smsChangeDocument> GetForExportToShip(MainContext context)
        {
            return context
                .dms_smsChangeDocuments
                .Include(ChangeInfoRecord.EntityName)
                .Include(DMS_SmsDocument.EntityName);
        }

        protected override IQueryable<dms_smsChangeDocument> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<dms_smsChangeDocument> query = context.dms_smsChangeDocuments;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override DMS_SmsChangeDocument CreateEntity(dms_smsChangeDocument c_entity)
        {
            return new DMS_SmsChangeDocument(c_entity);
        }

        protected override DMS_SmsChangeDocument CreateEntityLoadedByIdOrIDOuter(dms_smsChangeDocument c_entity, MainContext context)
        {
            // Unlike CreateEntity, this hands the wrapper the context that ran the lookup query.
            return new DMS_SmsChangeDocument(c_entity, context);
        }
        #endregion
    }
}
