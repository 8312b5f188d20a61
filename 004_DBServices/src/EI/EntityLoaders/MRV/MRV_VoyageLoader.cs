/*
 * Builds the queries for exchanging voyages in both directions. Both export paths share one query
 * that eager-loads the change info and the end port. Export to a ship is narrowed to the target
 * ship, while export to the company takes its conditions unchanged from the base loader. Lookups
 * by Id or IDOuter read all voyages, filtered by ship when one is given, and rows become
 * MRV_Voyage entities, with the context when looked up.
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
    /// Voyages of the ships, exchanged both ways with their port of destination.
    /// </summary>
    internal class MRV_VoyageLoader : IEntityOwnedByShipLoader<MRV_Voyage, mrv_Voyage>
    {
        protected override IQueryable<mrv_Voyage> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<mrv_Voyage, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conds = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                conds.Add(item => item.IdShip == args.IdShip.Value);
            return conds;
        }

        protected override IQueryable<mrv_Voyage> GetForExportToCompany(MainContext context)
        {
            return getForExport(context);
        }

        /// <summary>
        /// Shared by both directions, so ship and company receive voyages with the same related
        /// rows. The end port is named by a literal navigation path.
        /// </summary>
        private ObjectQuery<mrv_Voyage> getForExport(MainContext context)
        {
            return context.mrv_Voyages
                .Include(ChangeInfoRecord.EntityName)
                .Include("mrv_PortEnd");
        }

        protected override IQueryable<mrv_Voyage> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<mrv_Voyage> query = context.mrv_Voyages;
            // Only the change info is eagerly loaded for a lookup; the end port is not.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<mrv_Voyage, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<mrv_Voyage, bool>>>();
            if (shipId != null)
                conds.Add(item => item.IdShip == shipId.Value);
            return conds;
        }

        protected override MRV_Voyage CreateEntity(mrv_Voyage c_entity)
        {
            return new MRV_Voyage(c_entity);
        }

        protected override MRV_Voyage CreateEntityLoadedByIdOrIDOuter(mrv_Voyage c_entity, MainContext context)
        {
            return new MRV_Voyage(c_entity, context);
        }
    }
}
