/*
 * Supplies spare file rows for export in both directions and wraps each one in PMS_Spare_File. The
 * queries eager-load the linked spare-library file together with its own change record. Ship
 * filters go through pms_Spare_Ship.IdShip. When the running module is Ship, the change info
 * collected for an exported entity also gets an imitator record for its spare-library file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using DBServices.UsualEntity;
using DBServices.PMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using BaseLib;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.Files;
using System.Linq.Expressions;
using DBServices.DMS.FileInfo;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_Spare_FileLoader : IEntityOwnedByShipLoader<DBServices.PMS.PMS_Spare_File, pms_Spare_File>
    {
        protected override IQueryable<pms_Spare_File> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Spare_File> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_Spare_File, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conditions = base.GetConditionsForExportToShip(args);

            if (args.IdShip.HasValue)
                conditions.Add(item => item.pms_Spare_Ship.IdShip == args.IdShip.Value);

            return conditions;
        }

        private ObjectQuery<pms_Spare_File> getForExportWithCommonReference(MainContext context)
        {
            // The dotted Include path loads the spare-library file and, through it, that file's
            // change record in the same query; both export directions use this builder.
            return context.pms_Spare_Files
                .Include(ChangeInfoRecord.EntityName)
                .Include(string.Format("{0}.{1}", DBServices.PMS.PMS_SpareLib_File.EntityName, ChangeInfoRecord.EntityName))
                .Include(DBServices.PMS.PMS_Spare_Ship.EntityName)
                .Include(DBServices.PMS.PMS_FileInfo_Ship.EntityName);
        }
        
        protected override IQueryable<pms_Spare_File> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Spare_File> query = context.pms_Spare_Files;

            // When references are requested, the load query also pulls the spare-library file's
            // change record, as the export query does; otherwise the bare set is returned.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName)
                    .Include(string.Format("{0}.{1}", DBServices.PMS.PMS_SpareLib_File.EntityName, ChangeInfoRecord.EntityName));

            return query;
        }

        protected override List<Expression<Func<pms_Spare_File, bool>>> GetConditionsForLoadEntityByIDOuter(global::System.Nullable<int> shipId)
        {
            var conditions = new List<Expression<Func<pms_Spare_File, bool>>>();

            // A null shipId gives an empty list; shipId 4 gives one condition that matches files
            // whose spare-ship link has IdShip 4.
            if (shipId.HasValue)
                conditions.Add(item => item.pms_Spare_Ship.IdShip == shipId.Value);

            return conditions;
        }

        protected override DBServices.PMS.PMS_Spare_File CreateEntity(pms_Spare_File c_entity)
        {
            return new PMS_Spare_File(c_entity);
        }

        protected override DBServices.PMS.PMS_Spare_File CreateEntityLoadedByIdOrIDOuter(pms_Spare_File c_entity, MainContext context)
        {
            return new PMS_Spare_File(c_entity, context);
        }

        public override List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(DBServices.PMS.PMS_Spare_File exportedEntity)
        {
            // The list from the base is extended in place, so
            // base.CollectChangeInfoOfExportedEntity must return a non-null list here.
            var changeInfoList = base.CollectChangeInfoOfExportedEntity(exportedEntity);

            // Only the Ship module adds the imitator for SpareLib_File; in other modules the base
            // list is returned unchanged.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
                changeInfoList.Add(ChangingEntityManager.CreateChangeInfoImitator(exportedEntity.SpareLib_File));
            
            return changeInfoList;
        }
    }
}
