/*
 * Builds the queries for exchanging a ship's fuel type assignments. Export to a ship reads every
 * assignment with its change info and fuel type eagerly loaded, then narrows it to the target ship
 * by an extra condition. Lookups by Id or IDOuter read the same set, filtered to one ship when a
 * ship id is given. Rows become MRV_FuelTypeShip entities, tied to the context only when they were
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
    /// Fuel types assigned to a ship: the company sends each ship its own, with the fuel type.
    /// </summary>
    internal class MRV_FuelTypeShipLoader : IEntityOwnedByShipLoader<MRV_FuelTypeShip, mrv_FuelType_Ship>
    {
        protected override IQueryable<mrv_FuelType_Ship> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<mrv_FuelType_Ship, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // Starts from the base loader's conditions and appends the ship filter. When
            // args.IdShip is null no filter is added, and rows of all ships remain.
            var conds = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                conds.Add(item => item.IdShip == args.IdShip.Value);
            return conds;
        }

        private ObjectQuery<mrv_FuelType_Ship> getForExport(MainContext context)
        {
            return context.mrv_FuelType_Ships
                .Include(ChangeInfoRecord.EntityName)
                .Include(MRV_FuelType.EntityName);
        }

        protected override IQueryable<mrv_FuelType_Ship> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<mrv_FuelType_Ship> query = context.mrv_FuelType_Ships;
            // Lookups include only the change info, not the fuel type that export brings along.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<mrv_FuelType_Ship, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<mrv_FuelType_Ship, bool>>>();
            if (shipId != null)
                conds.Add(item => item.IdShip == shipId.Value);
            return conds;
        }

        protected override MRV_FuelTypeShip CreateEntity(mrv_FuelType_Ship c_entity)
        {
            return new MRV_FuelTypeShip(c_entity);
        }

        protected override MRV_FuelTypeShip CreateEntityLoadedByIdOrIDOuter(mrv_FuelType_Ship c_entity, MainContext context)
        {
            return new MRV_FuelTypeShip(c_entity, context);
        }
    }
}
