/*
 * Exchanges the file records of ships' inspections and finds a single record by Id or IDOuter.
 * Export in both directions uses one query that loads the file info's change record, the file-data
 * change record and the inspection through the link set. Export to the ship may filter to the
 * package ship, and both directions keep only files of ready inspections. Lookups by Id or IDOuter
 * go through the base load service, which calls GetAllForLoadingByIdOrIDOuter,
 * GetConditionsForLoadEntityByIDOuter and CreateEntityLoadedByIdOrIDOuter.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.HSEQ;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.HSEQ
{
    /// <summary>
    /// Files of the ships' inspections, exchanged both ways with the link to their inspection.
    /// </summary>
    internal class HSEQ_InspectionFileInfoLoader : IEntityOwnedByShipLoader<HSEQ_InspectionFileInfo, pms_FileInfo>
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

        /// <summary>
        /// Only the files of inspections that are ready for export, like the inspections.
        /// </summary>
        private static List<Expression<Func<pms_FileInfo, bool>>> addReadyForExport(List<Expression<Func<pms_FileInfo, bool>>> conds)
        {
            // A file without any inspection link never passes. The ship and readiness conditions
            // are separate Any calls, so different links of one file may meet them.
            conds.Add(item => item.hseq_Inspection_Files.Any(f => f.hseq_Inspection.IdShip != null && f.hseq_Inspection.InspState != (int)InspectionState.Editing));
            return conds;
        }

        private static ObjectQuery<pms_FileInfo> getForExport(MainContext context)
        {
            // Both change records are loaded here, while the data loader for the same rows loads
            // only the file-data one.
            return context.pms_FileInfos.Include(ChangeInfoRecord.EntityName)
                                        .Include(ChangeInfoRecord.EntityName_FileData)
                                        .Include(HSEQ_InspectionFileInfo.RefEntitySetName + "." + HSEQ_Inspection.EntityName);
        }

        protected override IQueryable<pms_FileInfo> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // Without references the plain set is searched; with them, both change records come
            // along with the row found.
            ObjectQuery<pms_FileInfo> query = context.pms_FileInfos;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData);
            return query;
        }

        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<pms_FileInfo, bool>>>();
            // With a null shipId the list stays empty, not null, and the IDOuter match is not
            // limited by ship; otherwise the file must be linked to an inspection of that ship.
            if (shipId != null)
                conds.Add(item => item.hseq_Inspection_Files.Any(f => f.hseq_Inspection.IdShip == shipId.Value));
            return conds;
        }

        protected override HSEQ_InspectionFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new HSEQ_InspectionFileInfo(c_entity);
        }

        protected override HSEQ_InspectionFileInfo CreateEntityLoadedByIdOrIDOuter(pms_FileInfo c_entity, MainContext context)
        {
            // The row found by Id or IDOuter is wrapped together with its context, while export
            // rows are wrapped without one.
            return new HSEQ_InspectionFileInfo(c_entity, context);
        }
    }
}
