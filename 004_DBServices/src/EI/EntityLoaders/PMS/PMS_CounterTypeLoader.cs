/*
 * Supplies counter-type rows to the IEntityOwnedByCompanyLoader base and wraps each one in
 * PMS_CounterType. Export queries always eager-load the change record. Load-by-id queries include
 * it only when loadWithReferences is true.
 */
using System.Linq;
using System.Data.Objects;
using DBServices.UsualEntity;
using DBServices.PMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_CounterTypeLoader : IEntityOwnedByCompanyLoader<DBServices.PMS.PMS_CounterType, pms_CounterType>
    {
        protected override System.Linq.IQueryable<pms_CounterType> GetForExportToShip(MainContext context)
        {
            return context.pms_CounterTypes.Include(ChangeInfoRecord.EntityName);
        }

        protected override System.Linq.IQueryable<pms_CounterType> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_CounterType> query = context.pms_CounterTypes;

            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);

            return query;
        }

        protected override DBServices.PMS.PMS_CounterType CreateEntity(pms_CounterType c_entity)
        {
            return new PMS_CounterType(c_entity);
        }

        /// <summary>
        /// When loading by id or IDOuter, the entity gets the context along with the row, whereas
        /// CreateEntity passes only the row.
        /// </summary>
        protected override DBServices.PMS.PMS_CounterType CreateEntityLoadedByIdOrIDOuter(pms_CounterType c_entity, MainContext context)
        {
            return new PMS_CounterType(c_entity, context);
        }
    }
}
