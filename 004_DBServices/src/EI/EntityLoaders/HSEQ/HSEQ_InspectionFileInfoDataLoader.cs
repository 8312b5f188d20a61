/*
 * Selects the pms_FileInfo rows linked to ships' inspections whose file data should go into a
 * package, wraps each as HSEQ_InspectionFileInfo, and reads the bytes by file info id. Both
 * directions start from the same getForExport query. They add the readiness rule to the base
 * condition, which keeps data changed since its last export. Export to the ship also filters to
 * the package ship when one is given.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.HSEQ;
using DBServices.PMS.FileInfo;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.HSEQ
{
    /// <summary>
    /// Contents of the files of the ships' inspections.
    /// </summary>
    internal class HSEQ_InspectionFileInfoDataLoader : IFileDataOwnedByShipLoader<HSEQ_InspectionFileInfo, pms_FileInfo>
    {
        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conds = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                conds.Add(item => item.hseq_Inspection_Files.Any(f => f.hseq_Inspection.IdShip == args.IdShip.Value));
            return addReadyForExport(conds);
        }

        protected override IQueryable<pms_FileInfo> GetForExportToCompany(MainContext context)
        {
            return getForExport(context);
        }

        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            return addReadyForExport(base.GetConditionsForExportToCompany(args));
        }

        private static List<Expression<Func<pms_FileInfo, bool>>> addReadyForExport(List<Expression<Func<pms_FileInfo, bool>>> conds)
        {
            // A file with no inspection link fails this Any and never goes. This check is separate
            // from the ship condition, so the two can be met by different links of the same file.
            conds.Add(item => item.hseq_Inspection_Files.Any(f => f.hseq_Inspection.IdShip != null && f.hseq_Inspection.InspState != (int)InspectionState.Editing));
            return conds;
        }

        private static ObjectQuery<pms_FileInfo> getForExport(MainContext context)
        {
            // Loads the file-data change record, which the base reads to select and stamp the row,
            // and the inspection through the link set.
            return context.pms_FileInfos.Include(ChangeInfoRecord.EntityName_FileData)
                                        .Include(HSEQ_InspectionFileInfo.RefEntitySetName + "." + HSEQ_Inspection.EntityName);
        }

        protected override HSEQ_InspectionFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new HSEQ_InspectionFileInfo(c_entity);
        }

        public override byte[] GetFileData(int idFileInfo)
        {
            // The bytes are read from PMS_FileInfoData by the file info id, outside the export
            // query.
            return PMS_FileInfoData.GetFileData(idFileInfo);
        }
    }
}
