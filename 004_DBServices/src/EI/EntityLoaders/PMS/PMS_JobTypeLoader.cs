/*
 * Supplies the queries and wrappers that the company-owned loader uses for job types. One query
 * feeds export to ships and one feeds lookup by Id or IDOuter. A raw pms_JobType row is wrapped
 * either alone or together with the context it was read through.
 */
namespace DBServices.EI.EntityLoaders.PMS
{
    using System.Linq;
    using DBServices.EDM;
    using DBServices.PMS;
    using DBServices.UsualEntity;

    internal class PMS_JobTypeLoader : EI.EntityLoaders.ILoaders.IEntityOwnedByCompanyLoader<DBServices.PMS.PMS_JobType, pms_JobType>
    {
        protected override IQueryable<pms_JobType> GetForExportToShip(MainContext context)
        {
            return context.pms_JobTypes.Include(ChangeInfoRecord.EntityName);
        }
        protected override IQueryable<pms_JobType> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            System.Data.Objects.ObjectQuery<pms_JobType> items = context.pms_JobTypes;
            // The change-info record is eager-loaded only when references are asked for; otherwise
            // the plain set is returned unchanged.
            if (loadWithReferences)
                items = items.Include(ChangeInfoRecord.EntityName);
            return items;
        }

        protected override PMS_JobType CreateEntity(pms_JobType c_entity)
        {
            return new PMS_JobType(c_entity);
        }

        /// <summary>
        /// Unlike CreateEntity, this hands the wrapper the context the row was loaded through.
        /// </summary>
        protected override DBServices.PMS.PMS_JobType CreateEntityLoadedByIdOrIDOuter(pms_JobType c_entity, MainContext context)
        {
            return new DBServices.PMS.PMS_JobType(c_entity, context);
        }
    }
}
