/*
 * Loader for requisition file records whose file data is owned by a ship. Export to ship and
 * export to company use the same base query, which includes the file-data change info and the
 * linked requisition. Both then extend the base conditions with GetConditionsByRequistion, which
 * appends to the list it receives and returns that same list. Rows are wrapped as
 * PMS_RequisitionFileInfo, and file bytes are read through PMS_FileInfoData.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

using DBServices.PMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders.PMS;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using DBServices.PMS.FileInfo;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.DMS;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_RequisitionFileInfoDataLoader : IFileDataOwnedByShipLoader<PMS_RequisitionFileInfo, pms_FileInfo>
    {

        #region GetForExport

        #region For export to ship

        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EI.EIArgs args)
        {
            // Starts from the base conditions and appends the requisition rules to them.
            var conditionList = base.GetConditionsForExportToShip(args);
            return GetConditionsByRequistion(args, conditionList);
        }

        #endregion // For export to ship

        #region For export to company

        protected override IQueryable<pms_FileInfo> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToCompany(EI.EIArgs args)
        {
            // Same requisition rules as for export to ship, added to the company-side base
            // conditions.
            var conditionList = base.GetConditionsForExportToCompany(args);
            return GetConditionsByRequistion(args, conditionList);
        }

        #endregion // For export to company

        #region Additional functions

        private ObjectQuery<pms_FileInfo> getForExportWithCommonReference(MainContext context)
        {
            // The second include path is built as the requisition link set name, a dot, and the
            // requisition entity name, so each link's requisition is loaded with the file.
            return context.pms_FileInfos.Include(ChangeInfoRecord.EntityName_FileData)
                .Include(string.Format("{0}.{1}", PMS_RequisitionFileInfo.RefEntitySetName, PMS_Requisition.EntityName));
        }

        /// <summary>
        /// Limits conditions when selecting pms_FileInfo tied with pms_Requisition.
        /// Конкретно, обеспечивает, что ФАЙЛ закреплен за заявкой, и заявка уже отправлена на судно.
        /// args - проверяется только IdShip.
        /// </summary>
        /// <param name="args">Parameters</param>
        /// <param name="conditionList">Условия для выбора. Не может равняться null.</param>
        /// <returns>Возвращает добавленный обработанный conditionList (не новый объект)</returns>
        private static List<Expression<Func<pms_FileInfo, bool>>> GetConditionsByRequistion(EIArgs args,
            List<Expression<Func<pms_FileInfo, bool>>> conditionList)
        {
            // Drops files without any requisition link. The ship and status rules below read only
            // the first link, so a file linked to several requisitions is judged by that link
            // alone.
            conditionList.Add(item => item.pms_Requisition_Files.Any());
            // With no IdShip, no ship condition is added and files for every ship pass.
            if (args.IdShip != null)
                conditionList.Add(item => item.pms_Requisition_Files.FirstOrDefault().pms_Requisition.IdShip == args.IdShip.Value);
            // Compares the status as an integer, so any status whose enum value is at least
            // Created passes.
            conditionList.Add(item => item.pms_Requisition_Files.FirstOrDefault().pms_Requisition.Status >=
                                                (int)RequisitionStatus.Created);
            return conditionList;
        }

        #endregion // Additional functions

        #endregion // GetForExport

        #region CreateEntity

        /// <summary>
        /// Wraps the row without keeping its context.
        /// </summary>
        protected override PMS_RequisitionFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new PMS_RequisitionFileInfo(c_entity);
        }

        #endregion // CreateEntity

        #region GetRangeEntityFilesData

        #region GetFileData

        public override byte[] GetFileData(int idFileInfo)
        {
            // Reads the bytes by file-info id through PMS_FileInfoData rather than through a
            // context of this loader.
            return PMS_FileInfoData.GetFileData(idFileInfo);
        }

        #endregion
        #endregion
    }
}
