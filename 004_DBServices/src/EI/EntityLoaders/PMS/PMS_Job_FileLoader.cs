/*
 * Supplies job file rows for export in both directions and wraps each one in PMS_Job_File. Both
 * export queries use one builder that eager-loads the change record, the parent job and the ship
 * file info. Ship-bound export adds a filter on the parent job's IdShip when the arguments name a
 * ship. Loading by id or IDOuter uses the same job-based ship filter and includes the change
 * record only on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using DBServices.PMS;
using DBServices.EDM;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Transactions;
using BaseLib;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.Files;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using System.Linq.Expressions;
using DBServices.DMS.FileInfo;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_Job_FileLoader : IEntityOwnedByShipLoader<DBServices.PMS.PMS_Job_File, pms_Job_File>
    {
        protected override System.Linq.IQueryable<pms_Job_File> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override System.Linq.IQueryable<pms_Job_File> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_Job_File, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // The ship condition is appended to the list from the base rather than replacing it.
            var conditions = base.GetConditionsForExportToShip(args);

            if (args.IdShip.HasValue)
                conditions.Add(item => item.pms_Job.IdShip == args.IdShip.Value);

            return conditions;
        }

        /// <summary>
        /// Both export directions share this builder, so they eager-load the same three related
        /// entities.
        /// </summary>
        private ObjectQuery<pms_Job_File> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Job_Files
                .Include(ChangeInfoRecord.EntityName)
                .Include(DBServices.PMS.PMS_Job.EntityName)
                .Include(DBServices.PMS.PMS_FileInfo_Ship.EntityName);
        }

        protected override System.Linq.IQueryable<pms_Job_File> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Job_File> query = context.pms_Job_Files;

            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            
            return query;
        }

        protected override List<Expression<Func<pms_Job_File, bool>>> GetConditionsForLoadEntityByIDOuter(global::System.Nullable<int> shipId)
        {
            var conditions = new List<Expression<Func<pms_Job_File, bool>>>();

            // A null shipId leaves the list empty; shipId 3 gives one condition that keeps files
            // whose job has IdShip 3.
            if (shipId.HasValue)
                conditions.Add(item => item.pms_Job.IdShip == shipId.Value);

            return conditions;
        }

        protected override DBServices.PMS.PMS_Job_File CreateEntity(pms_Job_File c_entity)
        {
            return new PMS_Job_File(c_entity);
        }

        protected override DBServices.PMS.PMS_Job_File CreateEntityLoadedByIdOrIDOuter(pms_Job_File c_entity, MainContext context)
        {
            return new PMS_Job_File(c_entity, context);
        }
    }
}
