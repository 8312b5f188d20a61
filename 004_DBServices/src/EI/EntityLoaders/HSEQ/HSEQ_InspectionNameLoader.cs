/*
 * Sends inspection names to ships and finds a name by Id or IDOuter. Only the ship direction is
 * overridden here. Its conditions come from the company-owned base, which, after an earlier
 * package, keeps names modified since that package.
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
    /// Inspection names, kept by the company and sent to every ship.
    /// </summary>
    internal class HSEQ_InspectionNameLoader : IEntityOwnedByCompanyLoader<HSEQ_InspectionName, hseq_InspectionName>
    {
        protected override IQueryable<hseq_InspectionName> GetForExportToShip(MainContext context)
        {
            // The change record is loaded with each name; the base condition reads its ModifyDate.
            return context.hseq_InspectionNames.Include(ChangeInfoRecord.EntityName);
        }

        /// <summary>
        /// No IDOuter conditions are overridden, so the base's null applies and the lookup is not
        /// limited to a ship.
        /// </summary>
        protected override IQueryable<hseq_InspectionName> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<hseq_InspectionName> query = context.hseq_InspectionNames;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override HSEQ_InspectionName CreateEntity(hseq_InspectionName c_entity)
        {
            return new HSEQ_InspectionName(c_entity);
        }

        protected override HSEQ_InspectionName CreateEntityLoadedByIdOrIDOuter(hseq_InspectionName c_entity, MainContext context)
        {
            // The row found by Id or IDOuter is wrapped with its context; export rows use
            // CreateEntity without one.
            return new HSEQ_InspectionName(c_entity, context);
        }
    }
}
