/*
 * Supplies the queries, filters and wrapper construction that its loader base uses for
 * dms_FileInfo rows wrapped as DMS_SmsDocumentFileInfo. The export query eagerly loads change
 * info, file data and the linked SMS document. The export conditions extend the base list so that
 * only files linked to a document go out. Lookup by id or outer id adds the change-info includes
 * only when references are requested.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.DMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.EntityLoaders.DMS
{
    internal class DMS_SmsDocumentFileInfoLoader : IEntityOwnedByCompanyLoader<DMS_SmsDocumentFileInfo, dms_FileInfo>
    {
        #region Overrides of EntityLoader<dms_FileInfo>

        protected override IQueryable<dms_FileInfo> GetForExportToShip(MainContext context)
        {
            // Joins two names into a dotted Include path, so the third Include loads the link set
            // and then the document reached through it.
            const string connector = ".";

            return context.dms_FileInfos
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData)
                .Include(DMS_SmsDocumentFileInfo.RefEntitySetName + connector + DMS_SmsDocument.EntityName);
        }

        protected override List<Expression<Func<dms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<dms_FileInfo, bool>>> conds = base.GetConditionsForExportToShip(args);
            // Keeps every base condition and adds one more, so a file row with no entry in
            // dms_smsDocument_Files is never exported.
            conds.Add(item => item.dms_smsDocument_Files.Any());
            return conds;
        }


        protected override IQueryable<dms_FileInfo> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // The cast lets Include be chained, and the result is reassigned because each Include
            // returns a new query rather than changing this one.
            var queryRes = context.dms_FileInfos as ObjectQuery<dms_FileInfo>;
            if (loadWithReferences)
                queryRes = queryRes
                    .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                    .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData);
            return queryRes;
        }

        protected override DMS_SmsDocumentFileInfo CreateEntity(dms_FileInfo c_entity)
        {
            return new DMS_SmsDocumentFileInfo(c_entity);
        }

        /// <summary>
        /// Unlike CreateEntity, the lookup variant also hands the loading context to the wrapper.
        /// </summary>
        protected override DMS_SmsDocumentFileInfo CreateEntityLoadedByIdOrIDOuter(dms_FileInfo c_entity, MainContext context)
        {
            return new DMS_SmsDocumentFileInfo(c_entity, context); 
        }

        #endregion
    }
}
