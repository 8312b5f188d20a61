/*
 * Decides which dms_FileInfo rows a company sends to a given ship, and keeps a per-ship record of
 * file-data exports. Selection compares that ship's export record with the file data's modify
 * date. After export, the existing record for the file and ship is returned, or a new one is
 * built. Bytes are read from DMS_FileInfoData by file info id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using DBServices.EDM;
using DBServices.Files;
using DBServices.DMS.FileInfo;

namespace DBServices.EI.EntityLoaders.ILoaders.FileData
{
    abstract class IDMSFileDataOwnedByCompanyLoader<ChEntity> : IFileDataOwnedByCompanyLoader<ChEntity, dms_FileInfo>
        where ChEntity : IChangingEntityFileInfo<dms_FileInfo>
    {
        /// <summary>
        /// Example: a file with no export row for ship 3 goes; with a row for ship 3 whose
        /// LastExportDate is before the data's ModifyDate it goes; a row only for ship 7 does not
        /// stop it going to ship 3.
        /// </summary>
        protected override List<Expression<Func<dms_FileInfo, bool>>> GetConditionsForExport(EIArgs args)
        {
            return new List<Expression<Func<DBServices.EDM.dms_FileInfo, bool>>>()
            {
                item => (!item.dms_FileDataExportInfos.Any(i => i.IdShip == args.IdShip)) || 
                    ((item.dms_FileDataExportInfos.FirstOrDefault(i => i.IdShip == args.IdShip).LastExportDate < item.C_ChangeInfoFileData.ModifyDate))
            };
        }

        public override byte[] GetFileData(int idFileInfo)
        {
            return DMS_FileInfoData.GetFileData(idFileInfo);
        }

        public override DBServices.Files.IFileDataExportInfo CollectExportInfoOfExportedEntity(EIArgs args, ChEntity exportedEntity)
        {
            // IdShip.Value requires a ship in the package; on a null IdShip it throws
            // InvalidOperationException.
            var exportInfo = DMS_FileDataExportInfo.GetExportInfo(exportedEntity.Id, args.IdShip.Value);

            if (exportInfo != null)
                return exportInfo;

            // No record exists yet for this file and ship, so a new one is built with only the
            // file id and ship id set.
            return new DMS_FileDataExportInfo()
            {
                IdFileInfo = exportedEntity.Id,
                IdShip = args.IdShip.Value,
            };
        }
    }
}
