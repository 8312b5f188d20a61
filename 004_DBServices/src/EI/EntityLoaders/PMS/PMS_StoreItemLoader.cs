/*
 * Supplies queries and ship filters for pms_StoreItem rows in the export and import pipeline, and
 * wraps rows into PMS_StoreItem. Store items are exported to the company only. The company export
 * eager-loads change info, the ship spare, the store location and the store section, while
 * GetForExportToShip throws. Import loading can also include change info and the ship spare, and
 * the ship filter reads IdShip through that spare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using System.Linq.Expressions;
using BaseLib;
using DBServices.PMS;
using DBServices.UsualEntity;
using DBServices.EI;
using DBServices.EI.EntityLoaders.ILoaders;
using System.Data.Objects;
using DBServices.EI.EntityLoaders;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_StoreItemLoader : IEntityOwnedByShipLoader<PMS_StoreItem, pms_StoreItem>
    {
        #region Export

        protected override IQueryable<pms_StoreItem> GetForExportToCompany(MainContext context)
        {
            return context.pms_StoreItems.
                Include(ChangeInfoRecord.EntityName).Include(PMS_Spare_Ship.EntityName).
                Include(PMS_StoreLocation.EntityName).Include(PMS_StoreSection.EntityName);
        }

        protected override IQueryable<pms_StoreItem> GetForExportToShip(MainContext context)
        {
            // A ship export request for store items gets a plain Exception here instead of a
            // query.
            throw new Exception("Inner error: Store item export to ship dont't supported!");
        }

        #endregion Export

        #region ImportToComp

        #region loadByIdOrIDOutter
        
        protected override IQueryable<pms_StoreItem> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_StoreItem> c_entities = context.pms_StoreItems;
            if (loadWithReferences)
                c_entities = c_entities.Include(ChangeInfoRecord.EntityName).Include(PMS_Spare_Ship.EntityName);

            return c_entities;
        }

        protected override List<Expression<Func<pms_StoreItem, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var c_conditions = new List<Expression<Func<pms_StoreItem, bool>>>();
            if (shipId.HasValue)
                c_conditions.Add(item => item.pms_Spare_Ship.IdShip == shipId.Value);

            return c_conditions;
        }

        #endregion loadByIdOrIDOutter

        protected override PMS_StoreItem CreateEntity(pms_StoreItem c_entity)
        {
            return new PMS_StoreItem(c_entity);
        }

        protected override PMS_StoreItem CreateEntityLoadedByIdOrIDOuter(pms_StoreItem c_entity, MainContext context)
        {
            // Unlike the job loaders, no old copy is attached here.
            return new PMS_StoreItem(c_entity,context);
        }

        #endregion ImportToComp
    }
}
