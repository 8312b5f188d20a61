/*
 * Loads company-owned requisition types and wraps each pms_RequisitionType row in
 * PMS_RequisitionType. Ship export and id loading eager-load only the change-info record, and no
 * export conditions are added.
 */
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using System.Data.Objects;

namespace DBServices.EI.EntityLoaders.PMS
{
    class PMS_RequisitionTypeLoader : IEntityOwnedByCompanyLoader<PMS_RequisitionType, pms_RequisitionType>
    {
        #region Export
        protected override IQueryable<pms_RequisitionType> GetForExportToShip(MainContext context)
        {
            return context.pms_RequisitionTypes.Include(ChangeInfoRecord.EntityName);
        }
        #endregion
        #region Get by Id or IDOuter
        protected override IQueryable<pms_RequisitionType> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_RequisitionType> items = context.pms_RequisitionTypes;
            // Here, references mean only the change-info record; without them the bare set is
            // returned.
            if (loadWithReferences)
                items = items.Include(ChangeInfoRecord.EntityName);

            return items;
        }
        #endregion
        protected override PMS_RequisitionType CreateEntity(pms_RequisitionType c_entity)
        {
            return new PMS_RequisitionType(c_entity);
        }
        protected override PMS_RequisitionType CreateEntityLoadedByIdOrIDOuter(pms_RequisitionType c_entity, MainContext context)
        {
            // The loading context is handed to the wrapper, which CreateEntity does not do.
            return new PMS_RequisitionType(c_entity, context);
        }
    }
}
