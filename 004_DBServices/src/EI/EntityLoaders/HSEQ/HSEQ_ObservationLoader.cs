/*
 * Selects observations for packages in either direction and finds a single observation by Id or
 * IDOuter for loading. An observation has no ship or state of its own here: both the ship filter
 * and the readiness rule read its inspection. Export rows carry the inspection, rank and person;
 * lookup rows carry only the change record when references are asked for.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.HSEQ;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.HSEQ
{
    /// <summary>
    /// Observations of the ships' inspections, exchanged both ways with their inspection, responsible rank and person once the inspection is ready for export.
    /// </summary>
    internal class HSEQ_ObservationLoader : IEntityOwnedByShipLoader<HSEQ_Observation, hseq_Observation>
    {
        protected override IQueryable<hseq_Observation> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<hseq_Observation, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conds = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                conds.Add(item => item.hseq_Inspection.IdShip == args.IdShip.Value);
            // Example: an observation of an inspection with IdShip 2 in Editing fails; it passes
            // once that inspection leaves Editing.
            conds.Add(item => item.hseq_Inspection.IdShip != null && item.hseq_Inspection.InspState != (int)InspectionState.Editing);
            return conds;
        }

        protected override IQueryable<hseq_Observation> GetForExportToCompany(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<hseq_Observation, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            var conds = base.GetConditionsForExportToCompany(args);
            // The same rule as for ship export, without a ship filter, so observations of ready
            // inspections of any ship qualify.
            conds.Add(item => item.hseq_Inspection.IdShip != null && item.hseq_Inspection.InspState != (int)InspectionState.Editing);
            return conds;
        }

        private ObjectQuery<hseq_Observation> getForExport(MainContext context)
        {
            // The inspection, the rank and the person are loaded with each observation; the last
            // two are given as literal navigation names.
            return context.hseq_Observations
                .Include(ChangeInfoRecord.EntityName)
                .Include(HSEQ_Inspection.EntityName)
                .Include("C_Rank")
                .Include("C_Person");
        }

        protected override IQueryable<hseq_Observation> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<hseq_Observation> query = context.hseq_Observations;
            // Lookups load only the change record, not the inspection, rank or person.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<hseq_Observation, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<hseq_Observation, bool>>>();
            // The list stays empty when shipId is null; otherwise the observation's inspection
            // must be on that ship.
            if (shipId != null)
                conds.Add(item => item.hseq_Inspection.IdShip == shipId.Value);
            return conds;
        }

        protected override HSEQ_Observation CreateEntity(hseq_Observation c_entity)
        {
            return new HSEQ_Observation(c_entity);
        }

        protected override HSEQ_Observation CreateEntityLoadedByIdOrIDOuter(hseq_Observation c_entity, MainContext context)
        {
            return new HSEQ_Observation(c_entity, context);
        }
    }
}
