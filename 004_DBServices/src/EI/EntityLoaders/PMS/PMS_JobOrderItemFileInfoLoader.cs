/*
 * Supplies the queries and filter conditions for file records attached to job order items, for
 * export to a ship, for export to the company, and for loading a single record by Id or IDOuter.
 * Export queries eagerly load change info, file data and the job order item link, while load
 * queries add only the first two and only on request. Each condition helper appends one predicate
 * to the list it receives and returns that same list, so the base class conditions stay in force.
 * Export adds a requisition status condition. Loading by IDOuter adds only the optional ship
 * condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.PMS.Requisition;
using DBServices.EDM;
using System.Linq.Expressions;
using DBServices.EI.Export.Exporters;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_JobOrderItemFileInfoLoader : ILoaders.IEntityOwnedByShipLoader<PMS_JobOrderItemFileInfo, pms_FileInfo>
    {

        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override System.Collections.Generic.List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // The base list comes first, so the ship and status predicates are combined with it;
            // when args.IdShip is null no ship predicate is added and files of every ship can
            // pass.
            List<Expression<Func<pms_FileInfo, bool>>> resultList = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                resultList = getConditionsByShip(args.IdShip.Value, resultList);
            return getConditionsByRequisitionStatus(resultList);
        }

        protected override IQueryable<pms_FileInfo> GetForExportToCompany(MainContext Context)
        {
            return getForExport(Context);
        }
        protected override System.Collections.Generic.List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            List<Expression<Func<pms_FileInfo, bool>>> resultList = base.GetConditionsForExportToCompany(args);
            return getConditionsByRequisitionStatus(resultList);
        }

        private static List<Expression<Func<pms_FileInfo, bool>>> getConditionsByRequisitionStatus(List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            // Only the first linked job order item is examined; a file with no link fails at
            // Any(), and one whose item has no requisition fails the null check. Status passes
            // when its numeric value is at least that of RequisitionStatus.Created.
            conditionList.Add(item => item.pms_JobOrderItem_Files.Any() && item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.IdRequisition != null && item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.pms_Requisition.Status >= (int)RequisitionStatus.Created);
            return conditionList;
        }
        private static List<Expression<Func<pms_FileInfo, bool>>> getConditionsByShip(int idShip, List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            // Like the status check, this tests only the first link, so a file linked to several
            // job order items is placed by whichever link FirstOrDefault yields.
            conditionList.Add(item => item.pms_JobOrderItem_Files.Any() && item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.IdRequisition != null && item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.pms_Requisition.IdShip == idShip);
            return conditionList;
        }

        private static IQueryable<pms_FileInfo> getForExport(MainContext context)
        {
            // Include takes string paths; the third is built as
            // "<RefEntitySetName>.<PMS_JobOrderItem.EntityName>", which loads the link rows and
            // each row's job order item in the same query.
            return context.pms_FileInfos.Include(ChangeInfoRecord.EntityName).
                                         Include(ChangeInfoRecord.EntityName_FileData).
                                         Include(string.Format("{0}.{1}", PMS_JobOrderItemFileInfo.RefEntitySetName, PMS_JobOrderItem.EntityName));
        }

        protected override IQueryable<pms_FileInfo> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            System.Data.Objects.ObjectQuery<pms_FileInfo> query = context.pms_FileInfos;
            // Without references the bare entity set is returned and the related data is left
            // unloaded.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData);
            return query;
        }

        protected override System.Collections.Generic.List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForLoadEntityByIDOuter(Nullable<int> shipId)
        {
            // The list starts empty rather than from a base call, so a null shipId yields no
            // conditions and the IDOuter lookup spans all ships.
            List<Expression<Func<pms_FileInfo, bool>>> resultList = new List<Expression<Func<pms_FileInfo, bool>>>();
            if (shipId != null)
                resultList = getConditionsByShip(shipId.Value, resultList);
            return resultList;
        }

        protected override PMS_JobOrderItemFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new PMS_JobOrderItemFileInfo(c_entity);
        }

        protected override PMS_JobOrderItemFileInfo CreateEntityLoadedByIdOrIDOuter(pms_FileInfo c_entity, MainContext context)
        {
            // The context is passed on so the wrapper works with the same context that loaded the
            // row.
            return new PMS_JobOrderItemFileInfo(c_entity, context);
        }

        
    }
}
