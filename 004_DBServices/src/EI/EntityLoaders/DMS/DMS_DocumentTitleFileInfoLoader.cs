/*
 * Supplies a loader for title form files owned by the company. The ship export query includes
 * change info, file data and each file's title links, and its conditions keep only files of
 * vessel-documentation titles. Loading by id or outer id optionally includes change info and file
 * data, and the factories wrap each dms_FileInfo row in a DMS_DocumentTitleFileInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.DMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.EntityLoaders.DMS
{
    /// <summary>
    /// Form files of the document titles, kept by the company; those of the vessel documentation
    /// go to the ships with the link to their title.
    /// </summary>
    internal class DMS_DocumentTitleFileInfoLoader : IEntityOwnedByCompanyLoader<DMS_DocumentTitleFileInfo, dms_FileInfo>
    {
        protected override IQueryable<dms_FileInfo> GetForExportToShip(MainContext context)
        {
            // The dot joins the link set name and the title name into one Include path, so each
            // exported file brings its link rows and their titles.
            const string connector = ".";
            return context.dms_FileInfos
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData)
                .Include(DMS_DocumentTitleFileInfo.RefEntitySetName + connector + DMS_DocumentTitle.EntityName);
        }

        protected override List<Expression<Func<dms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<dms_FileInfo, bool>>> conds = base.GetConditionsForExportToShip(args);
            // The same test as in the title file-data loader, so a file's record and its contents
            // are filtered alike; a file whose titles all lie outside vessel documentation is left
            // out.
            conds.Add(item => item.dms_DocumentTitle_Files.Any(f => f.dms_DocumentTitle.dms_Partition.IsForVesselDocumentation));
            return conds;
        }

        protected override IQueryable<dms_FileInfo> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            var query = context.dms_FileInfos as ObjectQuery<dms_FileInfo>;
            if (loadWithReferences)
                query = query
                    .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                    .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData);
            return query;
        }

        protected override DMS_DocumentTitleFileInfo CreateEntity(dms_FileInfo c_entity)
        {
            return new DMS_DocumentTitleFileInfo(c_entity);
        }

        protected override DMS_DocumentTitleFileInfo CreateEntityLoadedByIdOrIDOuter(dms_FileInfo c_entity, MainContext context)
        {
            return new DMS_DocumentTitleFileInfo(c_entity, context);
        }
    }
}
