/*
 * Builds the queries and filter lists used to export file-info records linked to spare order
 * items, and to load them back by Id or IDOuter. Export to the ship and to the company both start
 * from one query that includes change info, file data and the linked order item. The base
 * condition list is then narrowed to files whose first linked order item sits in a requisition at
 * Created status or above. For ship export, and for loading by IDOuter when a ship id is given, it
 * is also narrowed to requisitions of that ship.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using System.Linq.Expressions;
using DBServices.Files;
using DBServices.UsualEntity;
using DBServices.PMS.Requisition;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_SpareOrderItemFileInfoLoader : IEntityOwnedByShipLoader<PMS_SpareOrderItemFileInfo, pms_FileInfo>
    {
        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        /// <summary>
        /// The base list is extended in place, ship filter first and status filter second; with
        /// IdShip null no ship condition is added, so records of every ship pass that step.
        /// </summary>
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<pms_FileInfo, bool>>> conditionList = base.GetConditionsForExportToShip(args);
            if (args.IdShip.HasValue)
            {
                conditionList = getConditionsByShip(args.IdShip.Value, conditionList);
            }

            return getConditionsByRequisitionStatus(conditionList);
            
        }

        protected override IQueryable<pms_FileInfo> GetForExportToCompany(MainContext Context)
        {
            return getForExport(Context);
        }

        /// <summary>
        /// Company export differs from ship export only in skipping the ship filter; the status
        /// filter is still applied.
        /// </summary>
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            List<Expression<Func<pms_FileInfo, bool>>> conditionList = base.GetConditionsForExportToCompany(args);

            return getConditionsByRequisitionStatus(conditionList);
        }

        /// <summary>
        /// Only the first linked order-item row is checked, and a file with no links fails Any()
        /// and is never exported. The list passed in is changed and returned, so callers keep the
        /// same instance.
        /// </summary>
        private static List<Expression<Func<pms_FileInfo, bool>>> getConditionsByRequisitionStatus(List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            //Экспортируем файлы только для заявок со статусом > NotFormed (зашли в закупку)
            conditionList.Add(item => item.pms_SpareOrderItem_Files.Any()
                && item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.IdRequisition != null
                && item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.pms_Requisition.Status >= (int)RequisitionStatus.Created);
            return conditionList;
        }

        /// <summary>
        /// Same shape as the status filter: the order item must have a requisition and that
        /// requisition's IdShip must equal idShip, so with idShip 5 a file whose first order item
        /// is in a ship 7 requisition is left out.
        /// </summary>
        private static List<Expression<Func<pms_FileInfo, bool>>> getConditionsByShip(int idShip, List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            //Заявки для экспорта - только для текущего корпуса
            conditionList.Add(item => item.pms_SpareOrderItem_Files.Any()
                                        && item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.IdRequisition != null
                                        && item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.pms_Requisition.IdShip == idShip);
            return conditionList;
        }

        /// <summary>
        /// The last include path joins the link set name and the order item entity name, so each
        /// link row comes with its order item; file data is included along with change info.
        /// </summary>
        private static IQueryable<pms_FileInfo> getForExport(MainContext context)
        {
            return context.pms_FileInfos
                .Include(ChangeInfoRecord.EntityName)
                .Include(ChangeInfoRecord.EntityName_FileData)
                .Include(PMS_SpareOrderItemFileInfo.RefEntitySetName + "." + PMS_SpareOrderItem.EntityName);
        }

        protected override IQueryable<pms_FileInfo> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            System.Data.Objects.ObjectQuery<pms_FileInfo> query = context.pms_FileInfos;
            // Without references only the bare file-info rows are queried, and the order-item link
            // is not included.
            if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData);
            return query;
        }

        //Для загрузки по IDOuter необходимо проверить, что запись загружается для текущего корпуса
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            // Starts from an empty list rather than the base one; with shipId null nothing is
            // added, so any record matches.
            List<Expression<Func<pms_FileInfo, bool>>> conditionList = new List<Expression<Func<pms_FileInfo, bool>>>();
            if (shipId.HasValue)
            {
                conditionList = getConditionsByShip(shipId.Value, conditionList);
            }

            return conditionList;
        }

        #region create entity instance

        protected override PMS_SpareOrderItemFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new PMS_SpareOrderItemFileInfo(c_entity);
        }

        /// <summary>
        /// The context-taking constructor is used for loading by Id or IDOuter; unlike the
        /// job-spare loader, no old copy is set on the entity.
        /// </summary>
        protected override PMS_SpareOrderItemFileInfo CreateEntityLoadedByIdOrIDOuter(pms_FileInfo c_entity, MainContext context)
        {
            return new PMS_SpareOrderItemFileInfo(c_entity, context);
        }

        #endregion
    }
}
