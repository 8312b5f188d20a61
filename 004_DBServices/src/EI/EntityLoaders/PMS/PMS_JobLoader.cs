/*
 * Builds the Entity Framework queries and filters that the export and import pipeline uses for
 * pms_Job rows, and turns loaded rows into PMS_Job objects. Both export queries start from
 * getForExportWithCommonReference, and the ship export adds nested includes under the TJob
 * navigation. GetConditionsForExportToShip returns separate predicates for the caller to apply.
 * Import loading either reads the bare set or also eager-loads change info, the TJob and the
 * old-copy collection. CreateEntityLoadedByIdOrIDOuter relies on that collection being loaded to
 * attach an old copy, which SaveByImportInTransact stores after the job itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using BaseLib;
using System.Linq.Expressions;
using DBServices.PMS;
using DBServices.UsualEntity;
using DBServices.EI;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders;
using System.Data.Objects;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_JobLoader : IEntityOwnedByShipLoader<PMS_Job, pms_Job>
    {
        #region Export

        protected override IQueryable<pms_Job> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Job> GetForExportToShip(MainContext context)
        {
            // Each Format call joins two entity names with a dot, giving a nested include path so
            // the TJob's change info, job type and rank arrive in the same query.
            var c_query = getForExportWithCommonReference(context);
            c_query = c_query.Include(string.Format("{0}.{1}", PMS_TJob.EntityName, ChangeInfoRecord.EntityName));
            c_query = c_query.Include(string.Format("{0}.{1}", PMS_TJob.EntityName, PMS_JobType.EntityName));
            c_query = c_query.Include(string.Format("{0}.{1}", PMS_TJob.EntityName, Rank.EntityName));

            return c_query;
        }

        protected override List<Expression<Func<pms_Job, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var c_conditions = new List<Expression<Func<pms_Job, bool>>>();
            // Without a ship id no ship filter is added, so jobs of every ship remain.
            if (args.IdShip.HasValue)
                c_conditions.Add(item => item.IdShip == args.IdShip.Value);

            // Holds back jobs whose TJob was modified at or after the current package date: with
            // the package at 10:00, a TJob changed at 10:05 fails the test and its job waits for a
            // later package, while jobs without a TJob pass.
            c_conditions.Add(item => item.pms_TJob == null ||
                                     item.pms_TJob.C_ChangeInfo.ModifyDate < args.CurrentPackageDate);

            // A job qualifies if it was never exported, changed since its last export, or its TJob
            // changed after the previous package; with no previous package date this filter is
            // skipped entirely.
            if (args.LastPackageDate.HasValue)
                c_conditions.Add(item => !item.C_ChangeInfo.ExportDate.HasValue ||
                                         item.C_ChangeInfo.ExportDate < item.C_ChangeInfo.ModifyDate ||
                                         (item.pms_TJob != null &&
                                          item.pms_TJob.C_ChangeInfo.ModifyDate > args.LastPackageDate.Value));

            return c_conditions;
        }

        /// <summary>
        /// Returns ObjectQuery rather than IQueryable so the ship export can keep chaining Include
        /// calls.
        /// </summary>
        private ObjectQuery<pms_Job> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Jobs.Include(ChangeInfoRecord.EntityName).
                Include(PMS_JobType.EntityName).
                Include(Rank.EntityName).
                Include(Person.EntityName).
                Include(PMS_Object.EntityName);
        }

        #endregion Export

        #region ImportToComp

        #region loadEntitiesByIdOrIDOutder

        protected override IQueryable<pms_Job> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Job> c_entities = context.pms_Jobs;

            if (loadWithReferences)
                c_entities = c_entities.Include(ChangeInfoRecord.EntityName).
                    Include(PMS_TJob.EntityName).Include(PMS_Job_OldCopy.EntitySetName);

            return c_entities;
        }

        protected override List<Expression<Func<pms_Job, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var c_conditions = new List<Expression<Func<pms_Job, bool>>>();
            if (shipId.HasValue)
                c_conditions.Add(item => item.IdShip == shipId.Value);

            return c_conditions;
        }

        #endregion loadEntitiesByIdOrIDOutder

        protected override PMS_Job CreateEntity(pms_Job c_entity)
        {
            return new PMS_Job(c_entity);
        }

        protected override PMS_Job CreateEntityLoadedByIdOrIDOuter(pms_Job c_entity, MainContext context)
        {
            var c_job = new PMS_Job(c_entity, context);
            // The old-copy collection is loaded only when references were requested, and only its
            // first item is wrapped.
            if (c_entity.pms_Job_OldCopies.IsLoaded)
            {
                var c_firstOldCopy = c_entity.pms_Job_OldCopies.FirstOrDefault();
                if (c_firstOldCopy != null)
                    c_job.OldCopy = new PMS_Job_OldCopy(c_firstOldCopy, c_job);
            }

            return c_job;
        }

        protected internal override void SaveByImportInTransact(PMS_Job entity, ref List<UsedContext> listUsedContext)
        {
            base.SaveByImportInTransact(entity, ref listUsedContext);
            var c_oldCopy = entity.OldCopy as PMS_EntityOldCopy;
            // The as cast yields null for any other old-copy type, which is then skipped; an old
            // copy whose Id is still 0 is added within the same used-context list, after the job
            // has been saved.
            if (c_oldCopy != null && c_oldCopy.Id == 0)
                c_oldCopy.AddInTransact(ref listUsedContext);
        }

        #endregion ImportToComp
    }
}
