/*
 * Loads spare order items for export/import in both directions and for loading by Id or IDOuter,
 * and wraps each row in a PMS_SpareOrderItem. Both export directions share one eager-loading
 * query. In both, an item must belong to a requisition whose status is at least Created. The ship
 * direction also narrows the items to the requisition's ship. The item's ship is taken from its
 * requisition, both in export and in load filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using System.Data.Objects;
using System.Linq.Expressions;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_SpareOrderItemLoader : ILoaders.IEntityOwnedByShipLoader<PMS_SpareOrderItem, DBServices.EDM.pms_SpareOrderItem>
    {
        #region GetFor~

        protected override IQueryable<pms_SpareOrderItem> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_SpareOrderItem, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<pms_SpareOrderItem, bool>>> conds = base.GetConditionsForExportToShip(args);
            // With no IdShip in the arguments, items for every ship pass this filter; otherwise
            // only items whose requisition belongs to that ship pass.
            if (args.IdShip != null)
                conds.Add(item => item.pms_Requisition.IdShip == args.IdShip.Value);
            // Items with no requisition are excluded, since both the ship rule and the status rule
            // are read from the requisition.
            conds.Add(item => item.IdRequisition != null);
            // A requisition not yet Created keeps its items local in both directions.
            conds.Add(item => item.pms_Requisition.Status >= (int)RequisitionStatus.Created);
            return conds;
        }

        protected override IQueryable<pms_SpareOrderItem> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_SpareOrderItem, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            // These are the same requisition rules as in the ship direction, without a ship
            // filter. For example, an item on a requisition whose status is below Created is
            // skipped in either direction.
            List<Expression<Func<pms_SpareOrderItem, bool>>> conds = base.GetConditionsForExportToCompany(args);
            conds.Add(item => item.IdRequisition != null);
            conds.Add(item => item.pms_Requisition.Status >= (int)RequisitionStatus.Created);
            return conds;
        }

        private ObjectQuery<pms_SpareOrderItem> getForExportWithCommonReference(MainContext context)
        {
            // Shared by both directions: eager-loads the change info, the requisition, the ship
            // spare and the object with each item.
            return context.pms_SpareOrderItems.Include(ChangeInfoRecord.EntityName)
                                              .Include(PMS_Requisition.EntityName)
                                              .Include(PMS_Spare_Ship.EntityName)
                                              .Include(PMS_Object.EntityName);
        }

        #endregion GetFor~

        #region GetAllForLoadingByIdOrIDOuter
        protected override IQueryable<pms_SpareOrderItem> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_SpareOrderItem> objs = context.pms_SpareOrderItems;

            if (loadWithReferences)
            {
                objs = objs.Include(ChangeInfoRecord.EntityName);
            }

            return objs;
        }

        protected override List<Expression<Func<pms_SpareOrderItem, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            List<Expression<Func<pms_SpareOrderItem, bool>>> conds = new List<Expression<Func<pms_SpareOrderItem, bool>>>();
            if (shipId != null)
                conds.Add(item => item.pms_Requisition.IdShip == shipId.Value);
            return conds;
        }
        #endregion

        #region CreateEntity

        protected override PMS_SpareOrderItem CreateEntity(pms_SpareOrderItem c_entity)
        {
            return new PMS_SpareOrderItem(c_entity);
        }

        protected override PMS_SpareOrderItem CreateEntityLoadedByIdOrIDOuter(pms_SpareOrderItem c_entity, MainContext context)
        {
            return new PMS_SpareOrderItem(c_entity, context);
        }
        #endregion
    }
}
