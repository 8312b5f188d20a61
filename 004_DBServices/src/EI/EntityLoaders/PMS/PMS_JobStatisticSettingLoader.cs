/*
 * Loads job statistic settings for export and import as entities owned by the company. Export to a
 * ship reads every setting together with its change-info record and adds no conditions of its own.
 * Loading by id or outer id includes the change-info record only when references are requested.
 */
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.PMS.Job;
using DBServices.EDM;
using DBServices.UsualEntity;
using System.Linq.Expressions;
using System.Data.Objects;
using DBServices.PMS.Requisition;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_JobStatisticSettingLoader : IEntityOwnedByCompanyLoader<PMS_JobStatisticSetting, pms_JobStatisticSetting>
    {
        protected override IQueryable<pms_JobStatisticSetting> GetForExportToShip(MainContext context)
        {
            return context.pms_JobStatisticSettings
                .Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_JobStatisticSetting> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            var query = context.pms_JobStatisticSettings as ObjectQuery<pms_JobStatisticSetting>;

            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override PMS_JobStatisticSetting CreateEntity(pms_JobStatisticSetting c_entity)
        {
            return new PMS_JobStatisticSetting(c_entity);
        }

        /// <summary>
        /// This constructor passes along the loading context, unlike the one used in CreateEntity.
        /// </summary>
        protected override PMS_JobStatisticSetting CreateEntityLoadedByIdOrIDOuter(pms_JobStatisticSetting c_entity, MainContext context)
        {
            return new PMS_JobStatisticSetting(c_entity, context);
        }
    }
}
