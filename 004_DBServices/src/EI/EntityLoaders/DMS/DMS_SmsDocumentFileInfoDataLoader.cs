/*
 * Selects the file-info rows of SMS documents for export to a ship and wraps each one in a
 * DMS_SmsDocumentFileInfo. The query eager-loads the file-data change info and the export info.
 * The conditions narrow the base filters to files attached to at least one SMS document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using DBServices.Files;
using DBServices.DMS;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using System.Data.Objects;
using System.Linq.Expressions;

namespace DBServices.EI.EntityLoaders.DMS
{
    internal class DMS_SmsDocumentFileInfoDataLoader :
        ILoaders.FileData.IDMSFileDataOwnedByCompanyLoader<DBServices.DMS.DMS_SmsDocumentFileInfo>
    {
        protected override IQueryable<dms_FileInfo> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<dms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<dms_FileInfo, bool>>> res = base.GetConditionsForExportToShip(args);
            // Keeps only file infos referenced by at least one SMS document link; files with no
            // such link stay out of the ship export.
            res.Add(item => item.dms_smsDocument_Files.Any());
            return res;
        }

        private ObjectQuery<dms_FileInfo> getForExportWithCommonReference(MainContext context)
        {
            return context.dms_FileInfos.Include(ChangeInfoRecord.EntityName_FileData)
                                        .Include(DBServices.DMS.FileInfo.DMS_FileDataExportInfo.EntitySetName);
        }

        protected override DMS_SmsDocumentFileInfo CreateEntity(dms_FileInfo c_entity)
        {
            return new DMS_SmsDocumentFileInfo(c_entity);
        }
    }
}
