/*
 * Builds the queries for fuel use per voyage period, which travels from ship to company only.
 * Export to the company reads every row with its change info and fuel type eagerly loaded, and a
 * request for ship export throws. Lookups by Id or IDOuter read the same set, limited to one ship
 * through the period's voyage. Rows become MRV_FuelTypeVoyagePeriod entities, with the context
 * when looked up.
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
    /// Fuel used in the voyage periods: the ship keeps it and sends it to the company with the fuel type.
    /// </summary>
    internal class MRV_FuelTypeVoyagePeriodLoader : IEntityOwnedByShipLoader<MRV_FuelTypeVoyagePeriod, mrv_FuelType_VoyagePeriod>
    {
        /// <summary>
        /// Throws NotSupportedException, with no message, for any attempt to select these rows for
        /// a ship.
        /// </summary>
        protected override IQueryable<mrv_FuelType_VoyagePeriod> GetForExportToShip(MainContext context)
        {
            throw new NotSupportedException();
        }

        protected override IQueryable<mrv_FuelType_VoyagePeriod> GetForExportToCompany(MainContext context)
        {
            return getForExport(context);
        }

        private ObjectQuery<mrv_FuelType_VoyagePeriod> getForExport(MainContext context)
        {
            return context.mrv_FuelType_VoyagePeriods
                .Include(ChangeInfoRecord.EntityName)
                .Include(MRV_FuelType.EntityName);
        }

        protected override IQueryable<mrv_FuelType_VoyagePeriod> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<mrv_FuelType_VoyagePeriod> query = context.mrv_FuelType_VoyagePeriods;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<mrv_FuelType_VoyagePeriod, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<mrv_FuelType_VoyagePeriod, bool>>>();
            // The filter follows the row to its voyage period and then to the voyage, and compares
            // the voyage's IdShip. A null shipId leaves the list empty, so rows of every ship can
            // be found.
            if (shipId != null)
                conds.Add(item => item.mrv_VoyagePeriod.mrv_Voyage.IdShip == shipId.Value);
            return conds;
        }

        protected override MRV_FuelTypeVoyagePeriod CreateEntity(mrv_FuelType_VoyagePeriod c_entity)
        {
            return new MRV_FuelTypeVoyagePeriod(c_entity);
        }

        protected override MRV_FuelTypeVoyagePeriod CreateEntityLoadedByIdOrIDOuter(mrv_FuelType_VoyagePeriod c_entity, MainContext context)
        {
            return new MRV_FuelTypeVoyagePeriod(c_entity, context);
        }
    }
}
