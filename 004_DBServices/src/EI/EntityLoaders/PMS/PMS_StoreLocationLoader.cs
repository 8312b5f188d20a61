/*
 * Tells the generic ship-owned loader how to read store locations. Company export takes every
 * store location together with its change-info record. Loading by id or outer id includes that
 * record only when references are asked for, and filters by ship when a ship id is given. Wrappers
 * are created either from the row alone or bound to the context that loaded it.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.PMS;
using DBServices.UsualEntity;

#endregion

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_StoreLocationLoader : IEntityOwnedByShipLoader<PMS_StoreLocation, pms_StoreLocation>
    {
        protected override IQueryable<pms_StoreLocation> GetForExportToCompany(MainContext Context)
        {
            // No filter is applied here; every store location is returned with its change-info
            // record.
            return Context.pms_StoreLocations.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_StoreLocation> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_StoreLocation> result = context.pms_StoreLocations;
            if (loadWithReferences)
                result = result.Include(ChangeInfoRecord.EntityName);
            return result;
        }

        protected override List<Expression<Func<pms_StoreLocation, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var result = new List<Expression<Func<pms_StoreLocation, bool>>>();
            // When shipId is null the list stays empty, so no ship restriction applies.
            if (shipId != null)
                result.Add(item => item.IdShip == shipId.Value);
            return result;
        }

        protected override PMS_StoreLocation CreateEntity(pms_StoreLocation c_entity)
        {
            return new PMS_StoreLocation(c_entity);
        }

        protected override PMS_StoreLocation CreateEntityLoadedByIdOrIDOuter(pms_StoreLocation c_entity, MainContext context)
        {
            return new PMS_StoreLocation(c_entity, context);
        }
    }
}
