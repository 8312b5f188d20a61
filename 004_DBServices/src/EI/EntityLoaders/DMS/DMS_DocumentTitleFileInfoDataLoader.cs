/*
 * Supplies a file-data loader that exports to the ships the contents of title files. The query
 * includes the change info with its file data and the export info set, and a condition added to
 * the base ones keeps only files of vessel-documentation titles. CreateEntity wraps each row in a
 * DMS_DocumentTitleFileInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.DMS;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.DMS
{
    /// <summary>
    /// Contents of the form files of the vessel documentation titles, sent to the ships.
    /// </summary>
    internal class DMS_DocumentTitleFileInfoDataLoader :
        ILoaders.FileData.IDMSFileDataOwnedByCompanyLoader<DMS_DocumentTitleFileInfo>
    {
        protected override IQueryable<dms_FileInfo> GetForExportToShip(MainContext context)
        {
            return context.dms_FileInfos.Include(ChangeInfoRecord.EntityName_FileData)
                                        .Include(DBServices.DMS.FileInfo.DMS_FileDataExportInfo.EntitySetName);
        }

        protected override List<Expression<Func<dms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<dms_FileInfo, bool>>> res = base.GetConditionsForExportToShip(args);
            // Any over the links means a file linked to two titles passes if just one of them sits
            // in a vessel-documentation partition.
            res.Add(item => item.dms_DocumentTitle_Files.Any(f => f.dms_DocumentTitle.dms_Partition.IsForVesselDocumentation));
            return res;
        }

        protected override DMS_DocumentTitleFileInfo CreateEntity(dms_FileInfo c_entity)
        {
            return new DMS_DocumentTitleFileInfo(c_entity);
        }
    }
}
