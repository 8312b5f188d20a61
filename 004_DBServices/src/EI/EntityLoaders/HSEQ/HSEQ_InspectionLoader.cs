/*
 * Selects ships' inspections for packages in either direction and finds a single inspection by Id
 * or IDOuter for loading. Both export directions share getForExport and add the rule that an
 * inspection must belong to a ship and be out of the Editing state. Export to the ship also limits
 * the rows to the package ship when one is given. The file and observation loaders repeat this
 * readiness rule through their links, so inspections, their files and their observations are
 * selected alike.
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
    /// Inspections of the ships, exchanged both ways with their name and inspector once they are ready for export (out of editing); the company's own audits stay at the company.
    /// </summary>
    internal class HSEQ_InspectionLoader : IEntityOwnedByShipLoader<HSEQ_Inspection, hseq_Inspection>
    {
        protected override IQueryable<hseq_Inspection> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<hseq_Inspection, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conds = base.GetConditionsForExportToShip(args);
            // Compared only when the package names a ship, so IdShip.Value is never read on null.
            if (args.IdShip != null)
                conds.Add(item => item.IdShip == args.IdShip.Value);
            // Example: IdShip 4 in Editing fails; IdShip 4 in any other state passes; IdShip null
            // fails whatever its state.
            conds.Add(item => item.IdShip != null && item.InspState != (int)InspectionState.Editing);
            return conds;
        }

        protected override IQueryable<hseq_Inspection> GetForExportToCompany(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<hseq_Inspection, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            var conds = base.GetConditionsForExportToCompany(args);
            // The same readiness rule as for ship export, with no ship filter, so ready
            // inspections of every ship qualify.
            conds.Add(item => item.IdShip != null && item.InspState != (int)InspectionState.Editing);
            return conds;
        }

        private ObjectQuery<hseq_Inspection> getForExport(MainContext context)
        {
            // The name and the inspector are loaded with each inspection so that the exported row
            // carries them.
            return context.hseq_Inspections
                .Include(ChangeInfoRecord.EntityName)
                .Include(HSEQ_InspectionName.EntityName)
                .Include(HSEQ_Inspector.EntityName);
        }

        protected override IQueryable<hseq_Inspection> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<hseq_Inspection> query = context.hseq_Inspections;
            // Only the change record is loaded for lookups; the name and the inspector are not.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<hseq_Inspection, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<hseq_Inspection, bool>>>();
            // Matches the inspection's own IdShip column; the list stays empty when shipId is
            // null.
            if (shipId != null)
                conds.Add(item => item.IdShip == shipId.Value);
            return conds;
        }

        protected override HSEQ_Inspection CreateEntity(hseq_Inspection c_entity)
        {
            return new HSEQ_Inspection(c_entity);
        }

        protected override HSEQ_Inspection CreateEntityLoadedByIdOrIDOuter(hseq_Inspection c_entity, MainContext context)
        {
            return new HSEQ_Inspection(c_entity, context);
        }
    }
}
