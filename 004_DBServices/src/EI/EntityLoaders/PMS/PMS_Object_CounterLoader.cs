/*
 * Chooses which object–counter links are exported and looks them up by outer id for import. Both
 * export directions use one query that eagerly loads change info, the counter, the object and the
 * counter type. Ship filtering, for ship-bound export and for outer-id lookup, goes through the
 * linked pms_Object's IdShip. Links are built with or without a context depending on whether they
 * came from an export query or from an id lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using DBServices.UsualEntity;
using DBServices.PMS;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using System.Data.Objects;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_Object_CounterLoader : IEntityOwnedByShipLoader<PMS_Object_Counter, EDM.pms_Object_Counter>
    {
        #region Переопределенные методы: для экспорта
        protected override IQueryable<pms_Object_Counter> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Object_Counter> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }
        protected override List<Expression<Func<pms_Object_Counter, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<pms_Object_Counter, bool>>> conditionList = base.GetConditionsForExportToShip(args);
            // The ship is matched through the owning pms_Object, so a link goes to ship 5 only
            // when its object's IdShip is 5.
            if (args.IdShip.HasValue) conditionList.Add(item => item.pms_Object.IdShip == args.IdShip.Value);
            return conditionList;
        }

        private ObjectQuery<pms_Object_Counter> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Object_Counters.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Counter.EntityName)
                .Include(PMS_Object.EntityName)
                .Include(PMS_CounterType.EntityName);
        }
        #endregion

        #region Переопределенные методы: для загрузки см. Loader
        protected override IQueryable<pms_Object_Counter> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // Change info is joined only when references are requested.
            var query = context.pms_Object_Counters as ObjectQuery<pms_Object_Counter>;
            if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }
        protected override List<Expression<Func<pms_Object_Counter, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditionList = new List<Expression<Func<pms_Object_Counter, bool>>>();
            // Unlike the counter loader, this method adds no IsActive condition, and without a
            // ship id it returns an empty list.
            if (shipId.HasValue) conditionList.Add(item => item.pms_Object.IdShip == shipId.Value);
            return conditionList;
        }
        #endregion

        #region Переопределенные методы: для создания сущностей    
        protected override PMS_Object_Counter CreateEntity(pms_Object_Counter c_entity)
        {
            return new PMS_Object_Counter(c_entity);
        }
        /// <summary>
        /// The context-taking constructor is used for links found by id or outer id, while
        /// CreateEntity builds them from the EDM object alone.
        /// </summary>
        protected override PMS_Object_Counter CreateEntityLoadedByIdOrIDOuter(pms_Object_Counter c_entity, MainContext context)
        {
            return new PMS_Object_Counter(c_entity, context);
        }
        
        #endregion

    }
}
