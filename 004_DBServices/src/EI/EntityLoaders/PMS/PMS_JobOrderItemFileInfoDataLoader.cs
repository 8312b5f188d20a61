/*
 * Selects file-info records attached to job order items for export in either direction and serves
 * their stored bytes. Both directions share one query that eagerly loads file change info and the
 * job order item behind each file link. They then apply the same requisition filter on top of the
 * base conditions. File contents are fetched separately by id through PMS_FileInfoData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using DBServices.UsualEntity;
using DBServices.PMS.Requisition;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using System.Data.Objects;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.PMS.FileInfo;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_JobOrderItemFileInfoDataLoader: IFileDataOwnedByShipLoader<PMS_JobOrderItemFileInfo, EDM.pms_FileInfo>
    {
        #region Переопределенные методы: для экспорта
        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<pms_FileInfo, bool>>> conditionList =  base.GetConditionsForExportToShip(args);
            
            return GetConditionsByRequistion(args, conditionList);
        }
        protected override IQueryable<pms_FileInfo> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            List<Expression<Func<pms_FileInfo, bool>>> conditionList = base.GetConditionsForExportToCompany(args);

            return GetConditionsByRequistion(args, conditionList);
        }

        private ObjectQuery<pms_FileInfo> getForExportWithCommonReference(MainContext context)
        {
            // The second include path is built as RefEntitySetName followed by
            // PMS_JobOrderItem.EntityName, so it loads the job order item reached through the link
            // set.
            return context.pms_FileInfos.Include(ChangeInfoRecord.EntityName_FileData)
                 .Include(string.Format("{0}.{1}", PMS_JobOrderItemFileInfo.RefEntitySetName, PMS_JobOrderItem.EntityName));
        }

        /// <summary>
        /// Adds three filters to the list it receives and returns that same list. Only the first
        /// job order item link of a file is examined. A file passes when it has at least one link,
        /// that link's item has an IdRequisition, the requisition belongs to the given ship if
        /// IdShip is set, and the requisition status is at least Created. A file whose first link
        /// points to an item without a requisition fails even if a later link would pass.
        /// </summary>
        private static List<Expression<Func<pms_FileInfo, bool>>> GetConditionsByRequistion(EIArgs args, List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            //pms_JobOrderItem_File property of Reference pms_FileInfo
            conditionList.Add(item => item.pms_JobOrderItem_Files.Any() && item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.IdRequisition != null);

            if (args.IdShip.HasValue) conditionList.Add(item => item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.pms_Requisition.IdShip == args.IdShip.Value);

            //Запрет экспорта заявки status = 0, которые не были показаны в дереве заявок судна
            conditionList.Add(item => item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.pms_Requisition.Status >= (int)RequisitionStatus.Created); 
            return conditionList;
        }
        #endregion
        protected override PMS_JobOrderItemFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new PMS_JobOrderItemFileInfo(c_entity);
        }
        /// <summary>
        /// Reads the bytes by file-info id through a static call, independent of the export query.
        /// </summary>
        public override byte[] GetFileData(int idFileInfo)
        {
            return PMS_FileInfoData.GetFileData(idFileInfo);
        }
    }
}
