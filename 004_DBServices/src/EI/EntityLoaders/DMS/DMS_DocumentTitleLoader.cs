/*
 * Supplies a loader for document titles owned by the company. The ship export query includes each
 * title's change info and partition, and a condition added to the base ones keeps only titles
 * whose partition is for vessel documentation. Loading by id or outer id includes change info only
 * when asked, and the factories wrap each row in a DMS_DocumentTitle.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.DMS
{
    /// <summary>
    /// Document titles, kept by the company. The titles of the vessel documentation go to the
    /// ships together with their partition.
    /// </summary>
    internal class DMS_DocumentTitleLoader : IEntityOwnedByCompanyLoader<DBServices.DMS.DMS_DocumentTitle, dms_DocumentTitle>
    {
        protected override IQueryable<dms_DocumentTitle> GetForExportToShip(MainContext context)
        {
            // Including the partition makes each exported title carry the partition it belongs to.
            return context.dms_DocumentTitles.Include(ChangeInfoRecord.EntityName).Include(DBServices.DMS.DMS_Partition.EntityName);
        }

        protected override List<Expression<Func<dms_DocumentTitle, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<dms_DocumentTitle, bool>>> conds = base.GetConditionsForExportToShip(args);
            conds.Add(item => item.dms_Partition.IsForVesselDocumentation);
            return conds;
        }

        protected override IQueryable<dms_DocumentTitle> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<dms_DocumentTitle> query = context.dms_DocumentTitles;
            // Without loadWithReferences the bare set is queried and the change info is not
            // fetched.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override DBServices.DMS.DMS_DocumentTitle CreateEntity(dms_DocumentTitle c_entity)
        {
            return new DBServices.DMS.DMS_DocumentTitle(c_entity);
        }

        protected override DBServices.DMS.DMS_DocumentTitle CreateEntityLoadedByIdOrIDOuter(dms_DocumentTitle c_entity, MainContext context)
        {
            return new DBServices.DMS.DMS_DocumentTitle(c_entity, context);
        }
    }
}
