/*
 * Supplies the ship-setting queries and wrappers that the ship-owned loader base works with.
 * Export to the company is refused with an exception, so these rows are only exported toward
 * ships. Export to a ship reads settings with their change-info records, filtered by the base
 * conditions plus the target ship when one is named. Lookup by id or outer id optionally includes
 * change info and filters by ship only when a ship id is given.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;

using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.EntityLoaders.UsualEntity
{
    internal class ShipSettingLoader :
        IEntityOwnedByShipLoader<ShipSetting, EDM.C_ShipSetting>
    {
        #region Методы базового класса
        protected override IQueryable<C_ShipSetting> GetForExportToCompany(MainContext context)
        {
            // Every call ends here, so no query is ever built for company export.
            throw new Exception("Forbidden action!");
        }
        protected override IQueryable<C_ShipSetting> GetForExportToShip(MainContext context)
        {
            return context.C_ShipSettings.Include(ChangeInfoRecord.EntityName);
        }

        protected override List<Expression<Func<C_ShipSetting, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // The base conditions are kept and extended; when IdShip is null no ship filter is
            // added and settings of all ships pass.
            var result = base.GetConditionsForExportToShip(args);

            if (args.IdShip.HasValue)
                result.Add(item => item.IdShip == args.IdShip.Value);

            return result;
        }

        protected override IQueryable<C_ShipSetting> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<C_ShipSetting> query = context.C_ShipSettings;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }
        protected override ShipSetting CreateEntity(C_ShipSetting c_entity)
        {
            return new ShipSetting(c_entity);
        }
        protected override ShipSetting CreateEntityLoadedByIdOrIDOuter(C_ShipSetting c_entity, MainContext context)
        {
            return new ShipSetting(c_entity, context);
        }
        protected override List<Expression<Func<C_ShipSetting, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            // Starts from an empty list, not from base conditions; with shipId null it stays empty
            // and the lookup is not narrowed by ship.
            List<Expression<Func<C_ShipSetting, bool>>> result = new List<Expression<Func<EDM.C_ShipSetting, bool>>>();
            if (shipId.HasValue)
            {
                result.Add(item => item.IdShip == shipId.Value);
            }

            return result;
        }
        #endregion
    }
}
