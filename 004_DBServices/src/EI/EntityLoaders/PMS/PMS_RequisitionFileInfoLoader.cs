/*
 * Loads requisition file-info rows (pms_FileInfo) for exchange between company and ship, and wraps
 * each one in PMS_RequisitionFileInfo. Export queries eager-load the change record, its file data
 * and the linked requisition. The inherited condition lists gain filters that keep only files
 * whose requisition is at or above Created status and, for ship export or outer-id loading, files
 * of a given ship. Both filters judge a file by its first linked requisition alone and drop files
 * that have no requisition link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using System.Linq.Expressions;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.PMS.Requisition;
using System.Data.Objects;
using System.Data.EntityClient;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_RequisitionFileInfoLoader : IEntityOwnedByShipLoader<PMS_RequisitionFileInfo, pms_FileInfo>
    {
        #region Export

        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // The ship filter is added only when a ship id is given, and the status filter is then
            // appended to the same list.
            List<Expression<Func<pms_FileInfo, bool>>> conditionList = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                conditionList = getConditionsByShip(args.IdShip.Value, conditionList);

            return getConditionsByRequisitionStatus(conditionList);
        }
        protected override IQueryable<pms_FileInfo> GetForExportToCompany(MainContext Context)
        {
            return getForExport(Context);
        }
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            // Company export adds no ship filter, only the requisition status filter.
            List<Expression<Func<pms_FileInfo, bool>>> conditionList = base.GetConditionsForExportToCompany(args);

            return getConditionsByRequisitionStatus(conditionList);
        }
        /// <summary>
        /// Appends to the list it receives and returns that same list.
        /// </summary>
        private static List<Expression<Func<pms_FileInfo, bool>>> getConditionsByRequisitionStatus(List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            // Any() guards the FirstOrDefault navigation; comparing the int status with
            // RequisitionStatus.Created keeps every status whose value is Created or higher.
            conditionList.Add(item => item.pms_Requisition_Files.Any() && item.pms_Requisition_Files.FirstOrDefault().pms_Requisition.Status >= (int)RequisitionStatus.Created);

            return conditionList;
        }
        private static List<Expression<Func<pms_FileInfo, bool>>> getConditionsByShip(int idShip, List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            // Only the ship of the first linked requisition is checked, so a file linked to
            // requisitions of several ships is judged by that one alone.
            conditionList.Add(item => item.pms_Requisition_Files.Any() && item.pms_Requisition_Files.FirstOrDefault().pms_Requisition.IdShip == idShip);

            return conditionList;
        }
        private static IQueryable<pms_FileInfo> getForExport(MainContext context)
        {
            // The third Include path joins the requisition reference set name and the requisition
            // entity name, so each file-info row loads with its requisition.
            return context.pms_FileInfos.
                Include(ChangeInfoRecord.EntityName).
                Include(ChangeInfoRecord.EntityName_FileData).
                Include(string.Format("{0}.{1}", PMS_RequisitionFileInfo.RefEntitySetName, PMS_Requisition.EntityName));
        }
        #endregion

        #region Get by Id or IDOuter
        protected override IQueryable<pms_FileInfo> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // Typed as ObjectQuery so that Include can be chained; without references, no related
            // rows are eager-loaded.
            ObjectQuery<pms_FileInfo> items = context.pms_FileInfos;
            if (loadWithReferences)
                items = items.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData);

            return items;
        }
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            // Begins from an empty list instead of inherited conditions, so with no ship id
            // nothing filters the rows.
            List<Expression<Func<pms_FileInfo, bool>>> conditionList = new List<Expression<Func<pms_FileInfo, bool>>>();
            if (shipId != null)
                conditionList = getConditionsByShip(shipId.Value, conditionList);

            return conditionList;
        }
        #endregion
        protected override PMS_RequisitionFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new PMS_RequisitionFileInfo(c_entity);
        }
        protected override PMS_RequisitionFileInfo CreateEntityLoadedByIdOrIDOuter(pms_FileInfo c_entity, MainContext context)
        {
            // Unlike CreateEntity, this passes the context on to the wrapper.
            return new PMS_RequisitionFileInfo(c_entity, context);
        }
    }
}
