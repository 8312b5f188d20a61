/*
 * Supplies the company-owned loader base with queries over pms_MaterialCatalogues and with
 * factories that wrap rows as PMS_MaterialCatalogue. Export to ship sends every catalogue row,
 * with its change info included and no filter.
 */
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

using DBServices.PMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders.PMS;
using DBServices.UsualEntity;
using DBServices.DMS;


namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_MaterialCatalogueLoader : IEntityOwnedByCompanyLoader<DBServices.PMS.PMS_MaterialCatalogue, pms_MaterialCatalogue>
    {
        protected override IQueryable<EDM.pms_MaterialCatalogue> GetForExportToShip(MainContext context)
        {
            return context.pms_MaterialCatalogues.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<EDM.pms_MaterialCatalogue> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // Change info is included only when loadWithReferences is true; otherwise the bare set
            // is returned.
            ObjectQuery<pms_MaterialCatalogue> objs = context.pms_MaterialCatalogues;
            if (loadWithReferences)
                objs = objs.Include(ChangeInfoRecord.EntityName);
            return objs;
        }

        protected override DBServices.PMS.PMS_MaterialCatalogue CreateEntity(pms_MaterialCatalogue c_entity)
        {
            return new DBServices.PMS.PMS_MaterialCatalogue(c_entity);
        }

        /// <summary>
        /// Keeps the loading context in the wrapper, unlike CreateEntity.
        /// </summary>
        protected override DBServices.PMS.PMS_MaterialCatalogue CreateEntityLoadedByIdOrIDOuter(pms_MaterialCatalogue c_entity, MainContext context)
        {
            return new DBServices.PMS.PMS_MaterialCatalogue(c_entity, context);
        }

    }
}
