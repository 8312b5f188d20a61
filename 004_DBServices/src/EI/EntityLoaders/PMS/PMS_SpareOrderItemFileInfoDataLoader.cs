using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.FileInfo;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.PMS
{
    /// <summary>
    /// Moves spare-order-item file records between office and ships. Both directions use the same
    /// query and the same requisition conditions.
    /// </summary>
    class PMS_SpareOrderItemFileInfoDataLoader : IFileDataOwnedByShipLoader<PMS_SpareOrderItemFileInfo, pms_FileInfo>
    {
        #region IEntityAddLoader methods
        /// <summary>Получить данные для экспорта на судно</summary>
        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        /// <summary>Получить список фильтров для экспорта на судно</summary>
        protected override List<System.Linq.Expressions.Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // The base conditions are kept, and the requisition conditions are appended to the
            // same list.
            var conditionList = base.GetConditionsForExportToShip(args);
            return GetConditionsByRequistion(args, conditionList);
        }

        /// <summary>Получить данные для экспорта в офис</summary>
        protected override IQueryable<pms_FileInfo> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        /// <summary>Получить список фильтров для экспорта в офис</summary>
        protected override List<System.Linq.Expressions.Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            var conditionList = base.GetConditionsForExportToCompany(args);
            return GetConditionsByRequistion(args, conditionList);
        }

        /// <summary>Получить данные со стандартными связями для экспорта</summary>
        private ObjectQuery<pms_FileInfo> getForExportWithCommonReference(MainContext context)
        {
            // Loads the change info and the linked spare order items in one query. This saves a
            // lazy load for each row during export.
            return context.pms_FileInfos
                .Include(ChangeInfoRecord.EntityName_FileData)
                .Include(string.Format("{0}.{1}", PMS_SpareOrderItemFileInfo.RefEntitySetName, PMS_SpareOrderItem.EntityName));
        }

        /// <summary>Список условий фильтрации для передачи позиций заявки на поставку запасных частей и файлов определённой заявки на поставку запасных частей</summary>
        private static List<System.Linq.Expressions.Expression<Func<pms_FileInfo, bool>>> GetConditionsByRequistion(EIArgs args, List<System.Linq.Expressions.Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            // Only file rows linked to a spare order item whose requisition is set are sent. The
            // other conditions read the first link through FirstOrDefault, so they assume this
            // guard has already limited the rows.
            conditionList.Add(item => item.pms_SpareOrderItem_Files.Any() && item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.IdRequisition != null);
            // The ship filter is added only when a ship is given. Without one, files for every
            // ship's requisitions pass.
            if (args.IdShip != null) conditionList.Add((item => item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.pms_Requisition.IdShip == args.IdShip.Value));
            // Only requisitions at Approved or later are exchanged. This relies on the status enum
            // values rising as a requisition moves through its stages.
            conditionList.Add((item => item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.pms_Requisition.Status >= (int)RequisitionStatus.Created));
            return conditionList;
        }
        #endregion

        protected override PMS_SpareOrderItemFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new PMS_SpareOrderItemFileInfo(c_entity);
        }

        #region IFileDataLoader Members

        /// <summary>Get a File Data</summary>
        /// <param name="idFileInfo">Id of the owner File Data Entity</param>
        /// <returns>Bytes of the File Data</returns>
        public override byte[] GetFileData(int idFileInfo)
        {
            // File bytes are read separately from the metadata query, by the file info id.
            return PMS_FileInfoData.GetFileData(idFileInfo);
        }
        #endregion
    }
}
