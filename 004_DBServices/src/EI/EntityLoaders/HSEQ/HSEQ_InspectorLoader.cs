/*
 * Sends inspectors to ships and finds an inspector by Id or IDOuter. Only the ship direction is
 * overridden. Its conditions come from the company-owned base, which, after an earlier package,
 * keeps inspectors modified since that package.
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
    /// Inspectors, kept by the company and sent to every ship.
    /// </summary>
    internal class HSEQ_InspectorLoader : IEntityOwnedByCompanyLoader<HSEQ_Inspector, hseq_Inspector>
    {
        protected override IQueryable<hseq_Inspector> GetForExportToShip(MainContext context)
        {
            // The change record is loaded with each inspector because the base condition compares
            // its ModifyDate with the last package date.
            return context.hseq_Inspectors.Include(ChangeInfoRecord.EntityName);
        }

        /// <summary>
        /// There is no IDOuter conditions override, so the base returns null and the lookup is not
        /// narrowed by ship.
        /// </summary>
        protected override IQueryable<hseq_Inspector> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<hseq_Inspector> query = context.hseq_Inspectors;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override HSEQ_Inspector CreateEntity(hseq_Inspector c_entity)
        {
            return new HSEQ_Inspector(c_entity);
        }

        protected override HSEQ_Inspector CreateEntityLoadedByIdOrIDOuter(hseq_Inspector c_entity, MainContext context)
        {
            return new HSEQ_Inspector(c_entity, context);
        }
    }
}
