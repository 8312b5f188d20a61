/*
 * Works out which requisition-related wrapper type fits one pms_FileInfo row. The single static
 * method opens and disposes its own context. It finds the row by id, or by outer id when id is
 * null, and optionally keeps it only if it leads to a requisition of the given ship. It then tests
 * the three link collections in a fixed order.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.PMS.Requisition;

namespace DBServices.EI.EntityLoaders.PMS.EntityOwnedByShip
{
    public class OldEntityLoader
    {
        #region Methods

        public static Type GetFileTypeForRequsitionFiles(int? id, int? idOuter, int? idShip)
        {
            using (var context = MainEntity.CreateCurrentContext())
            {
                var q = context.pms_FileInfos
                    .Include(PMS_RequisitionFileInfo.RefEntitySetName)
                    .Include(PMS_SpareOrderItemFileInfo.RefEntitySetName)
                    .Include(PMS_JobOrderItemFileInfo.RefEntitySetName);

                // When both id and idOuter are given, id wins and idOuter is ignored.
                var allFiles = (id != null) ?
                    q.Where(i => i.Id == id.Value) : q.Where(i => i.IDOuter == idOuter.Value);

                // A row passes if its first requisition link points to the ship, or if its first
                // job-order or spare-order item link has a requisition on that ship; only the
                // first link of each collection is checked.
                if (idShip != null)
                    allFiles = allFiles.Where(item => item.pms_Requisition_Files.Any() && item.pms_Requisition_Files.FirstOrDefault().pms_Requisition.IdShip == idShip ||
                        item.pms_JobOrderItem_Files.Any() && item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.IdRequisition != null && item.pms_JobOrderItem_Files.FirstOrDefault().pms_JobOrderItem.pms_Requisition.IdShip == idShip ||
                        item.pms_SpareOrderItem_Files.Any() && item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.IdRequisition != null && item.pms_SpareOrderItem_Files.FirstOrDefault().pms_SpareOrderItem.pms_Requisition.IdShip == idShip);

                // SingleOrDefault returns null when nothing matches and throws when more than one
                // row matches.
                var f = allFiles.SingleOrDefault();
                if (f == null) return null;

                // The order decides ties: a row linked both to a requisition and to a spare order
                // item yields PMS_RequisitionFileInfo, and a row with no links yields null.
                if (f.pms_Requisition_Files.Count() > 0)
                    return typeof(PMS_RequisitionFileInfo);
                else if (f.pms_SpareOrderItem_Files.Count() > 0)
                    return typeof(PMS_SpareOrderItemFileInfo);
                else if (f.pms_JobOrderItem_Files.Count() > 0)
                    return typeof(PMS_JobOrderItemFileInfo);
                else
                    return null;
            }
        }

        #endregion

    }
}
