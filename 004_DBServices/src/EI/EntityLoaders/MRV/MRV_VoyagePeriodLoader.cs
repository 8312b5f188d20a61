/*
 * Builds the queries for exchanging voyage periods in both directions. Both export paths read
 * every period with its change info, voyage, start port and end port eagerly loaded, and lookups
 * by Id or IDOuter read the plain set. Every ship filter here goes through the period's voyage.
 * Rows become MRV_VoyagePeriod entities, with the context when looked up.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.MRV;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.MRV
{
    /// <summary>
    /// Voyage periods of the ships, exchanged both ways with their voyage and ports.
    /// </summary>
    internal class MRV_VoyagePeriodLoader : IEntityOwnedByShipLoader<MRV_VoyagePeriod, mrv_VoyagePeriod>
    {
        protected override IQueryable<mrv_VoyagePeriod> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<mrv_VoyagePeriod, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conds = base.GetConditionsForExportToShip(args);
            // Matches the ship through mrv_Voyage and is added to the base loader's conditions
            // only when args.IdShip has a value.
            if (args.IdShip != null)
                conds.Add(item => item.mrv_Voyage.IdShip == args.IdShip.Value);
            return conds;
        }

        protected override IQueryable<mrv_VoyagePeriod> GetForExportToCompany(MainContext context)
        {
            return getForExport(context);
        }

        private ObjectQuery<mrv_VoyagePeriod> getForExport(MainContext context)
        {
            // All four paths are loaded in the same query for both directions; the lookup query
            // below loads only the change info.
            return context.mrv_VoyagePeriods
                .Include(ChangeInfoRecord.EntityName)
                .Include(MRV_Voyage.EntityName)
                .Include("mrv_PortStart")
                .Include("mrv_PortEnd");
        }

        protected override IQueryable<mrv_VoyagePeriod> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<mrv_VoyagePeriod> query = context.mrv_VoyagePeriods;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<mrv_VoyagePeriod, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<mrv_VoyagePeriod, bool>>>();
            // A null shipId adds nothing, so a period of any ship can be found.
            if (shipId != null)
                conds.Add(item => item.mrv_Voyage.IdShip == shipId.Value);
            return conds;
        }

        protected override MRV_VoyagePeriod CreateEntity(mrv_VoyagePeriod c_entity)
        {
            return new MRV_VoyagePeriod(c_entity);
        }

        protected override MRV_VoyagePeriod CreateEntityLoadedByIdOrIDOuter(mrv_VoyagePeriod c_entity, MainContext context)
        {
            return new MRV_VoyagePeriod(c_entity, context);
        }
    }
}
