/*
 * Provides the queries, filters and object creation that the export and import pipeline uses for
 * pms_JobPeriod rows. Export queries share getForExportWithCommonReference, which eager-loads
 * change info, the parent job and the object counter. The ship export also loads the TJobPeriod's
 * change info. Ship filtering goes through the parent pms_Job's IdShip. On import, rows are
 * wrapped into PMS_JobPeriod, the first loaded old copy is attached, and SaveByImportInTransact
 * adds a new old copy after the period is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using BaseLib;
using System.Linq.Expressions;
using System.Windows;
using DBServices.PMS;
using DBServices.UsualEntity;
using DBServices.EI;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders;
using System.Data.Objects;

namespace DBServices.EI.EntityLoaders.PMS
{
    //EFLOADERS
    internal class PMS_JobPeriodLoader : IEntityOwnedByShipLoader<PMS_JobPeriod, pms_JobPeriod>
    {
        #region Export

        protected override IQueryable<pms_JobPeriod> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_JobPeriod> GetForExportToShip(MainContext context)
        {
            // The dotted path loads the TJobPeriod together with its change info, which the
            // TJobPeriod date filter reads.
            return getForExportWithCommonReference(context).Include(string.Format("{0}.{1}",
                                                                            PMS_TJobPeriod.EntityName,
                                                                            ChangeInfoRecord.EntityName));
        }

        protected override List<Expression<Func<pms_JobPeriod, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var c_conditions = new List<Expression<Func<pms_JobPeriod, bool>>>();
            // The ship filter reads IdShip from the parent job, so a period counts as belonging to
            // its job's ship.
            if (args.IdShip.HasValue)
                c_conditions.Add(item => item.pms_Job.IdShip == args.IdShip.Value);
            // Holds back periods whose TJobPeriod changed at or after the current package date:
            // with a package date of 12:00, a TJobPeriod modified at 12:00 fails the strict
            // less-than and waits; periods without a TJobPeriod pass.
            c_conditions.Add(item => item.pms_TJobPeriod == null ||
                                            item.pms_TJobPeriod.C_ChangeInfo.ModifyDate < args.CurrentPackageDate);
            // Used only when a previous package date exists: a period qualifies if never exported,
            // modified after its last export, or its TJobPeriod changed after that previous
            // package.
            if (args.LastPackageDate.HasValue)
                c_conditions.Add(item => !item.C_ChangeInfo.ExportDate.HasValue ||
                                            (item.C_ChangeInfo.ExportDate < item.C_ChangeInfo.ModifyDate ||
                                            (item.pms_TJobPeriod != null && item.pms_TJobPeriod.C_ChangeInfo.ModifyDate >
                                                                                                args.LastPackageDate.Value)));

            return c_conditions;
        }

        private ObjectQuery<pms_JobPeriod> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_JobPeriods.Include(ChangeInfoRecord.EntityName).
                Include(PMS_Job.EntityName).
                Include(PMS_Object_Counter.EntityName);
        }

        #endregion Export

        #region ImportToComp

        #region loadEntitiesByIdOrIDOutder
        
        protected override IQueryable<pms_JobPeriod> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_JobPeriod> c_entities = context.pms_JobPeriods;

            if (loadWithReferences)
                c_entities = c_entities.Include(ChangeInfoRecord.EntityName).
                    Include(PMS_TJobPeriod.EntityName).Include(PMS_JobPeriod_OldCopy.EntitySetName);

            return c_entities;
        }

        protected override List<Expression<Func<pms_JobPeriod, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var c_conditions = new List<Expression<Func<pms_JobPeriod, bool>>>();
            if (shipId.HasValue)
                c_conditions.Add(item => item.pms_Job.IdShip == shipId.Value);

            return c_conditions;
        }

        #endregion loadEntitiesByIdOrIDOutder

        protected override PMS_JobPeriod CreateEntity(pms_JobPeriod c_entity)
        {
            return new PMS_JobPeriod(c_entity);
        }

        protected override PMS_JobPeriod CreateEntityLoadedByIdOrIDOuter(pms_JobPeriod c_entity, MainContext context)
        {
            var c_res = new PMS_JobPeriod(c_entity, context);
            // Only the first loaded old copy is wrapped and linked to the new period object.
            if (c_entity.pms_JobPeriod_OldCopies.IsLoaded)
            {
                var c_oldCopy = c_entity.pms_JobPeriod_OldCopies.FirstOrDefault();
                if (c_oldCopy != null)
                    c_res.OldCopy = new PMS_JobPeriod_OldCopy(c_oldCopy, c_res);
            }
                
            return c_res;
        }

        protected internal override void SaveByImportInTransact(PMS_JobPeriod entity, ref List<UsedContext> listUsedContext)
        {
            base.SaveByImportInTransact(entity, ref listUsedContext);
            // Old copies of any other type are skipped; a PMS_EntityOldCopy is added only while
            // its Id is 0, and only after the base save has handled the period.
            if (entity.OldCopy is PMS_EntityOldCopy)
            {
                var c_newEntityOldcopy = entity.OldCopy as PMS_EntityOldCopy;
                if (c_newEntityOldcopy.Id == 0)
                    c_newEntityOldcopy.AddInTransact(ref listUsedContext);
            }
        }

        #endregion ImportToComp
    }
}
