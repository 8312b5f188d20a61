/*
 * Supplies requisition destinations for export to ships and for lookup during import. The
 * ship-bound export query loads change info and adds no filter of its own. Id and outer-id lookups
 * join change info only on request, and entities from a lookup are built with the context.
 */
using System.Linq;
using System.Linq.Expressions;

using DBServices.UsualEntity;
using DBServices.PMS.Requisition;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using System.Data.Objects;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_RequisitionDestinationLoader: IEntityOwnedByCompanyLoader<PMS_RequisitionDestination, EDM.pms_RequisitionDestination>
    {
        #region Переопределенные методы: для экспорта
        protected override IQueryable<pms_RequisitionDestination> GetForExportToShip(MainContext context)
        {
            return context.pms_RequisitionDestinations.Include(ChangeInfoRecord.EntityName);
        }
        #endregion

        #region Переопределенные методы: для загрузки см. Loader
        protected override IQueryable<pms_RequisitionDestination> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
          // The cast to ObjectQuery exposes Include, so change info can be joined only when
          // loadWithReferences is true.
          var query =  context.pms_RequisitionDestinations as ObjectQuery<pms_RequisitionDestination>;
          if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName);
          return query;
        }
        #endregion

        #region Переопределенные методы: для создания сущностей    
        protected override PMS_RequisitionDestination CreateEntity(pms_RequisitionDestination c_entity)
        {
            return new PMS_RequisitionDestination(c_entity);
        }
        protected override PMS_RequisitionDestination CreateEntityLoadedByIdOrIDOuter(pms_RequisitionDestination c_entity, MainContext context)
        {
            return new PMS_RequisitionDestination(c_entity, context);
        }
        #endregion
    }
}
