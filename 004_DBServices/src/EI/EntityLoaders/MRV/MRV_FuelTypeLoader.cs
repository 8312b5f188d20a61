/*
 * Builds the queries for exchanging fuel type rows. The query for export to ships reads every row
 * with its change info eagerly loaded. Lookups by Id or IDOuter read the same set and load the
 * change info only on request. Each row is wrapped in an MRV_FuelType, which gets the context only
 * when the row was looked up.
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
    /// Fuel types, kept by the company and sent to every ship.
    /// </summary>
    internal class MRV_FuelTypeLoader : IEntityOwnedByCompanyLoader<MRV_FuelType, mrv_FuelType>
    {
        protected override IQueryable<mrv_FuelType> GetForExportToShip(MainContext context)
        {
            return context.mrv_FuelTypes.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<mrv_FuelType> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // Typed as ObjectQuery, not IQueryable, because Include is an ObjectQuery method and
            // its result has to be assignable back to the variable.
            ObjectQuery<mrv_FuelType> query = context.mrv_FuelTypes;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override MRV_FuelType CreateEntity(mrv_FuelType c_entity)
        {
            return new MRV_FuelType(c_entity);
        }

        protected override MRV_FuelType CreateEntityLoadedByIdOrIDOuter(mrv_FuelType c_entity, MainContext context)
        {
            return new MRV_FuelType(c_entity, context);
        }
    }
}
