/*
 * Loads pms_FileInfo_Ship rows for export in both directions and for lookup, and writes them back
 * on import. Both export directions share one query that eagerly loads change info and file data
 * for the row and for its linked file library entry. Export to ship is filtered by ship and by
 * package dates. On import the library file is added first and its id is stored on the row. The
 * row is then added, and the object, job and spare link lists are pointed at the new row. On the
 * ship module, export change info also gets an imitator record for the file.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.PMS;
using BaseLib;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_FileInfo_ShipLoader : IEntityOwnedByShipLoader<PMS_FileInfo_Ship, pms_FileInfo_Ship>
    {
        protected override IQueryable<pms_FileInfo_Ship> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_FileInfo_Ship> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_FileInfo_Ship, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conds = new List<Expression<Func<pms_FileInfo_Ship, bool>>>();
            // With no ship id, rows from every ship qualify.
            if (args.IdShip != null) conds.Add(item => item.IdShip == args.IdShip);
            // A row whose library entry changed at or after the current package date is held back
            // for a later package.
            conds.Add(item => item.pms_FileLibInfo.C_ChangeInfo.ModifyDate < args.CurrentPackageDate);

            // Only with a previous package is there a change filter: a row goes out if it was
            // never exported, was changed after its last export, or its library entry changed
            // since the last package. Example: ExportDate 5 and ModifyDate 7 is included;
            // ExportDate 7 and ModifyDate 5 is included only if the library entry changed after
            // LastPackageDate.
            if (args.LastPackageDate != null)
                conds.Add(item => item.C_ChangeInfo.ExportDate == null ||
                                  item.C_ChangeInfo.ExportDate < item.C_ChangeInfo.ModifyDate ||
                                  item.pms_FileLibInfo.C_ChangeInfo.ModifyDate > args.LastPackageDate);

            return conds;
        }

        /// <summary>
        /// Shared by both export directions so they load the same graph; the dotted paths reach the
        /// change info and file data of the library entry as well as the row's own.
        /// </summary>
        private ObjectQuery<pms_FileInfo_Ship> getForExportWithCommonReference(MainContext context)
        {
            const string connector = ".";

            return context.pms_FileInfo_Ships
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData)
                .Include(PMS_FileLibInfo.EntityName + connector + DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                .Include(PMS_FileLibInfo.EntityName + connector + DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData);
        }

        /// <summary>
        /// Adds the same four includes as the export query, but only when loadWithReferences is
        /// true.
        /// </summary>
        protected override IQueryable<pms_FileInfo_Ship> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            const string connector = ".";
            var queryRes = context.pms_FileInfo_Ships as ObjectQuery<pms_FileInfo_Ship>;
            if (loadWithReferences)
                queryRes = queryRes
                    .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                    .Include(DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData)
                    .Include(PMS_FileLibInfo.EntityName + connector + DBServices.UsualEntity.ChangeInfoRecord.EntityName)
                    .Include(PMS_FileLibInfo.EntityName + connector + DBServices.UsualEntity.ChangeInfoRecord.EntityName_FileData);
            return queryRes;
        }

        protected override List<Expression<Func<pms_FileInfo_Ship, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conds = new List<Expression<Func<pms_FileInfo_Ship, bool>>>();
            // Restricts lookup by outer id to one ship when a ship id is given; otherwise no
            // condition is added.
            if (shipId != null) conds.Add(item => item.IdShip == shipId.Value);
            return conds;
        }

        protected override PMS_FileInfo_Ship CreateEntity(pms_FileInfo_Ship c_entity)
        {
            return new PMS_FileInfo_Ship(c_entity);
        }

        protected override PMS_FileInfo_Ship CreateEntityLoadedByIdOrIDOuter(pms_FileInfo_Ship c_entity, MainContext context)
        {
            return new PMS_FileInfo_Ship(c_entity, context);
        }

        public override List<DBServices.UsualEntity.ChangeInfoRecord> CollectChangeInfoOfExportedEntity(PMS_FileInfo_Ship exportedEntity)
        {
            var res = base.CollectChangeInfoOfExportedEntity(exportedEntity);

            // On the ship module only, a record made from the linked File by
            // ChangingEntityManager.CreateChangeInfoImitator is appended to the base change info.
            if (AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Ship)
                res.Add(ChangingEntityManager.CreateChangeInfoImitator(exportedEntity.File));
            return res;
        }

        protected internal override void AddByImportInTransact(PMS_FileInfo_Ship entity, ref List<UsedContext> listUsedContext)
        {
            // The library file must be added first, because its Id is read right after and copied
            // into IdFileInfo before the row itself is added.
            entity.File.AddInTransact(ref listUsedContext);
            entity.IdFileInfo = entity.File.Id;

            // The row is added before the link loops because each link is given entity.Id.
            entity.AddInTransact(ref listUsedContext);

            if (entity.ObjectFileList != null)
            {
                foreach (var objFile in entity.ObjectFileList)
                {
                    // A positive Id marks an existing link: it is attached to a new context if it
                    // has none, repointed and saved at once with Save instead of being added
                    // through listUsedContext. Any other Id is added as a new link in the shared
                    // context list.
                    if (objFile.Id > 0)
                    {
                        if (objFile._context == null) objFile.AttachEntityToNewContext();
                        objFile.IdShipFileInfo = entity.Id;
                        objFile.Save(SaveOptions.DetectChangesBeforeSave);
                    }
                    else
                    {
                        objFile.IdShipFileInfo = entity.Id;
                        objFile.AddInTransact(ref listUsedContext);
                    }
                }
            }

            // Same update-or-add rule as the object links, for job links.
            if (entity.JobFileList != null)
            {
                foreach (var jobFile in entity.JobFileList)
                {
                    if (jobFile.Id > 0)
                    {
                        if (jobFile._context == null) jobFile.AttachEntityToNewContext();
                        jobFile.IdShipFileInfo = entity.Id;
                        jobFile.Save(SaveOptions.DetectChangesBeforeSave);
                    }
                    else
                    {
                        jobFile.IdShipFileInfo = entity.Id;
                        jobFile.AddInTransact(ref listUsedContext);
                    }
                }
            }

            if (entity.SpareFileList != null)
            {
                foreach (var spareFile in entity.SpareFileList)
                {
                    if (spareFile.Id > 0)
                    {
                        if (spareFile._context == null) spareFile.AttachEntityToNewContext();
                        spareFile.IdShipFileInfo = entity.Id;
                        spareFile.Save(SaveOptions.DetectChangesBeforeSave);
                    }
                    else
                    {
                        spareFile.IdShipFileInfo = entity.Id;
                        // A new spare link also points its SpareLib_File at the library file id
                        // copied above.
                        spareFile.SpareLib_File.IdFileLib = entity.IdFileInfo;
                        spareFile.AddInTransact(ref listUsedContext);
                    }
                }
            }
        }
    }
}
