/*
 * Loads job plans for export/import and for loading by Id or IDOuter, and wraps each row in a
 * PMS_JobPlan. Plans go only from ship to company. In that direction a plan tied to an order item
 * is held back until the item's requisition reaches Created. Loading can be narrowed to one ship
 * through the plan's job. Removal by a remove command marks the plan as deleted instead of
 * deleting its row, then removes its reserves using the same context list.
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
    internal class PMS_JobPlanLoader : ILoaders.IEntityOwnedByShipLoader<PMS_JobPlan, DBServices.EDM.pms_JobPlan>
    {
        protected override IQueryable<pms_JobPlan> GetForExportToCompany(MainContext context)
        {
            // Eager-loads the change-info record and the parent job with each plan.
            return context.pms_JobPlans.Include(ChangeInfoRecord.EntityName).Include(PMS_Job.EntityName);
        }

        protected override List<Expression<Func<pms_JobPlan, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            List<Expression<Func<pms_JobPlan, bool>>> conds = base.GetConditionsForExportToCompany(args);
            // A plan tied to an order item is exported only once its requisition is Created or
            // higher; plans with no order item always pass.
            conds.Add(item => item.IdJobOrderItem == null || item.pms_JobOrderItem.pms_Requisition.Status >= (int)RequisitionStatus.Created);
            return conds;
        }

        protected override IQueryable<pms_JobPlan> GetForExportToShip(MainContext context)
        {
            // Export toward a ship is rejected with an exception.
            throw new Exception("Inner error: Job plan export to ship dont't supported!");
        }

        #region GetAllForLoadingByIdOrIDOuter
        protected override IQueryable<pms_JobPlan> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_JobPlan> objs = context.pms_JobPlans;

            if (loadWithReferences)
            {
                objs = objs.Include(ChangeInfoRecord.EntityName);
            }

            return objs;
        }

        protected override List<Expression<Func<pms_JobPlan, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            List<Expression<Func<pms_JobPlan, bool>>> conds = new List<Expression<Func<pms_JobPlan, bool>>>();
            if (shipId != null)
                conds.Add(item => item.pms_Job.IdShip == shipId.Value);
            return conds;
        } 
        #endregion

        #region CreateEntity

        protected override PMS_JobPlan CreateEntity(pms_JobPlan c_entity)
        {
            return new PMS_JobPlan(c_entity);
        }

        protected override PMS_JobPlan CreateEntityLoadedByIdOrIDOuter(pms_JobPlan c_entity, MainContext context)
        {
            return new PMS_JobPlan(c_entity, context);
        } 
        #endregion

        protected internal override void DeleteByRemoveCommandInTransact(PMS_JobPlan entity, ref List<UsedContext> listUsedContext)
        {
            // Soft delete: the plan row stays, with Result set to Deleted and saved with
            // DetectChangesBeforeSave so the modified property is picked up.
            entity.Result = JobPlanResult.Deleted;
            entity.Save(SaveOptions.DetectChangesBeforeSave);
            // Registers the entity's context in the shared list before the reserves are handled;
            // the same list is then passed by ref to DeleteJobPlanReservesInTransact.
            listUsedContext.Add(new UsedContext(entity._context, true));

            entity.DeleteJobPlanReservesInTransact(ref listUsedContext);
        }
    }
}
