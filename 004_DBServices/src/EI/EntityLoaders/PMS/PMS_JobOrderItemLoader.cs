/*
 * Loads job order items for export and import, treating each item as owned by the ship of its
 * requisition. Export queries in both directions include the change-info record and the
 * requisition. Export to a ship can be narrowed to one ship through the requisition. Export to the
 * company keeps only items that have a requisition at Created status or later. Loading by id or
 * outer id can include the change-info record and can filter by the requisition's ship.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.PMS.Job;
using DBServices.EDM;
using DBServices.UsualEntity;
using System.Linq.Expressions;
using System.Data.Objects;
using DBServices.PMS.Requisition;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_JobOrderItemLoader : IEntityOwnedByShipLoader<PMS_JobOrderItem, pms_JobOrderItem>
    {
        protected override IQueryable<pms_JobOrderItem> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_JobOrderItem, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conditions = base.GetConditionsForExportToShip(args);

            // With no ship given, only the base conditions apply; otherwise an item is matched
            // through its requisition's IdShip.
            if (args.IdShip != null)
                conditions.Add(item => item.pms_Requisition.IdShip == args.IdShip);

            return conditions;
        }

        protected override IQueryable<pms_JobOrderItem> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_JobOrderItem, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            var conditions = base.GetConditionsForExportToCompany(args);

            // Items with no requisition are excluded. Status is compared as a number, so every
            // status valued at Created or higher also passes.
            conditions.Add(item => item.IdRequisition != null);
            conditions.Add(item => item.pms_Requisition.Status >= (int)RequisitionStatus.Created);

            return conditions;
        }
        

        private ObjectQuery<pms_JobOrderItem> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_JobOrderItems
                .Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Requisition.EntityName);
        }

        protected override IQueryable<pms_JobOrderItem> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            var query = context.pms_JobOrderItems as ObjectQuery<pms_JobOrderItem>;

            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<pms_JobOrderItem, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var result = new List<Expression<Func<pms_JobOrderItem, bool>>>();
            // With no ship id, the list stays empty and no ship filter is added.
            if (shipId.HasValue)
                result.Add(item => item.pms_Requisition.IdShip == shipId);
            return result;
        }

        protected override PMS_JobOrderItem CreateEntity(pms_JobOrderItem c_entity)
        {
            return new PMS_JobOrderItem(c_entity);
        }

        /// <summary>
        /// This constructor keeps the loading context, unlike the one used in CreateEntity.
        /// </summary>
        protected override PMS_JobOrderItem CreateEntityLoadedByIdOrIDOuter(pms_JobOrderItem c_entity, MainContext context)
        {
            return new PMS_JobOrderItem(c_entity, context);
        }
    }
}
