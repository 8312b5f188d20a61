/*
 * Builds the queries for sending each ship its emission sources. Export to a ship reads every
 * source with its change info eagerly loaded and narrows it to the target ship. Lookups by Id or
 * IDOuter use the same set, filtered by ship when one is given. Only the change info is eagerly
 * loaded in both paths, and rows become MRV_Report_EmissionSource entities, with the context when
 * looked up.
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
    /// Emission sources of a ship: the company sends each ship its own.
    /// </summary>
    internal class MRV_Report_EmissionSourceLoader : IEntityOwnedByShipLoader<MRV_Report_EmissionSource, mrv_Report_EmissionSource>
    {
        protected override IQueryable<mrv_Report_EmissionSource> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<mrv_Report_EmissionSource, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // Keeps the base loader's conditions and appends a filter on IdShip. If args.IdShip is
            // null, sources of every ship stay in the selection.
            var conds = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                conds.Add(item => item.IdShip == args.IdShip.Value);
            return conds;
        }

        private ObjectQuery<mrv_Report_EmissionSource> getForExport(MainContext context)
        {
            return context.mrv_Report_EmissionSources
                .Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<mrv_Report_EmissionSource> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<mrv_Report_EmissionSource> query = context.mrv_Report_EmissionSources;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<mrv_Report_EmissionSource, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<mrv_Report_EmissionSource, bool>>>();
            // With a null shipId the list stays empty, so the lookup is not limited to one ship.
            if (shipId != null)
                conds.Add(item => item.IdShip == shipId.Value);
            return conds;
        }

        protected override MRV_Report_EmissionSource CreateEntity(mrv_Report_EmissionSource c_entity)
        {
            return new MRV_Report_EmissionSource(c_entity);
        }

        protected override MRV_Report_EmissionSource CreateEntityLoadedByIdOrIDOuter(mrv_Report_EmissionSource c_entity, MainContext context)
        {
            return new MRV_Report_EmissionSource(c_entity, context);
        }
    }
}
