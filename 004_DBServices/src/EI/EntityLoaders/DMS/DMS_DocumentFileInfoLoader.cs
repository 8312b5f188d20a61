/*
 * Supplies an entity loader for document files that exports only toward the company: the export
 * query includes change info, file data and each file's document links, and the conditions keep
 * only files attached to at least one document. Loading by id or outer id optionally includes
 * change info and file data, and a ship id narrows the search to that ship's documents. The
 * factory methods wrap each dms_FileInfo row in a DMS_DocumentFileInfo, passing the context when
 * loading by id.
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
    /// Files of the ship documents: kept by the ship and sent one way to the company, each with
    /// the link to its document.
    /// </summary>
    internal class DMS_DocumentFileInfoLoader : IEntityOwnedByShipLoader<DMS_DocumentFileInfo, dms_FileInfo>
    {
        protected override IQueryable<dms_FileInfo> GetForExportToShip(MainContext context)
        {
            throw new NotSupportedException();
        }

        protected override IQueryable<dms_FileInfo> GetForExportToCompany(MainContext context)
        {
            // Joining the two names with a dot forms a two-step Include path: the file's link rows
            // and, through each of them, its document.
            const string connector = ".";
            return context.dms_FileInfos
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData)
                .Include(DMS_DocumentFileInfo.RefEntitySetName + connector + DMS_Document.EntityName);
        }

        protected override List<Expression<Func<dms_FileInfo, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            List<Expression<Func<dms_FileInfo, bool>>> conds = base.GetConditionsForExportToCompany(args);
            // Added after the base conditions, so a file with no row in dms_Document_Files is not
            // exported even when it changed.
            conds.Add(item => item.dms_Document_Files.Any());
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

        /// <summary>
        /// A file is found by its outer id only among the files of the documents of that ship.
        /// </summary>
        protected override List<Expression<Func<dms_FileInfo, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<dms_FileInfo, bool>>>();
            // With a null ship id no condition is added and any file may match; with shipId 5 a
            // file passes when one of its links points to a document whose IdShip is 5.
            if (shipId != null)
                conds.Add(item => item.dms_Document_Files.Any(f => f.dms_Document.IdShip == shipId.Value));
            return conds;
        }

        protected override DMS_DocumentFileInfo CreateEntity(dms_FileInfo c_entity)
        {
            return new DMS_DocumentFileInfo(c_entity);
        }

        protected override DMS_DocumentFileInfo CreateEntityLoadedByIdOrIDOuter(dms_FileInfo c_entity, MainContext context)
        {
            return new DMS_DocumentFileInfo(c_entity, context);
        }
    }
}
