/*
 * Supplies the company-owned loader base with rank queries and with factories that wrap C_Rank
 * rows as Rank. Export to ship sends only ranks whose IsResponsible is true. Loading by id or
 * outer id reads all ranks, with change info included only on request.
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
using DBServices.EI.EntityLoaders.UsualEntity;
using DBServices.DMS;


namespace DBServices.EI.EntityLoaders.UsualEntity
{
    class RankLoader : IEntityOwnedByCompanyLoader<Rank, C_Rank>
    {
        protected override IQueryable<C_Rank> GetForExportToShip(MainContext context)
        {
            // Includes the change info and keeps only rows with IsResponsible true.
            return context.C_Ranks.Include(ChangeInfoRecord.EntityName)
                                              .Where(item=>item.IsResponsible == true);
        }

        protected override IQueryable<EDM.C_Rank> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // No filter here, unlike export: every rank can be loaded.
            ObjectQuery<C_Rank> objs = context.C_Ranks;
            if (loadWithReferences)
                objs = objs.Include(ChangeInfoRecord.EntityName);
            return objs;
        }

        protected override Rank CreateEntity(C_Rank c_entity)
        {
            return new Rank(c_entity);
        }

        protected override Rank CreateEntityLoadedByIdOrIDOuter(C_Rank c_entity, MainContext context)
        {
            // Keeps the loading context in the wrapper, unlike CreateEntity.
            return new Rank(c_entity, context);
        }

    }

}
