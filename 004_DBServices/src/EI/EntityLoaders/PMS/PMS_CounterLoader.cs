/*
 * Picks which counter records travel between ship and shore, and writes imported counters together
 * with their object links. Both export directions share one query that eagerly loads change info,
 * partition and counter type. Ship-bound export narrows that query to one ship, and shore-bound
 * export drops unlinked counters in the NormalOnlyEdit state. Import adds the counter first and
 * then stores each of its object links against the counter's Id. A remove command only deactivates
 * the counter, and the IsActive condition on outer-id lookup then skips it.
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
    internal class PMS_CounterLoader: IEntityOwnedByShipLoader<PMS_Counter, EDM.pms_Counter>
    {
        #region Переопределенные методы: для экспорта
        protected override IQueryable<pms_Counter> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Counter> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }
        protected override List<Expression<Func<pms_Counter, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<pms_Counter, bool>>> conditionList = base.GetConditionsForExportToShip(args);
            // Without an IdShip, this method adds no ship condition; with IdShip 5, only rows
            // whose IdShip is 5 pass.
            if(args.IdShip.HasValue) conditionList.Add(item => item.IdShip == args.IdShip.Value);
            return conditionList;
        }
        protected override List<Expression<Func<pms_Counter, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            var conditionList = base.GetConditionsForExportToCompany(args);
            // NormalOnlyEdit records are sent ashore only while some object still links to them; a
            // counter in that state with no links is held back.
            conditionList.Add(item => item.C_ChangeInfo.State != (int)EntityState.NormalOnlyEdit || item.pms_Object_Counters.Any()); //ships eliminate records that have counter without any  reference
            return conditionList;
        }

        /// <summary>
        /// Eager-loads change info, partition and counter type so that exported counters carry
        /// those references without further queries.
        /// </summary>
        private ObjectQuery<pms_Counter> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Counters.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Partition.EntityName)
                .Include(PMS_CounterType.EntityName);
        }
        #endregion

        #region Переопределенные методы: для загрузки см. Loader
        protected override IQueryable<pms_Counter> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // The cast to ObjectQuery gives access to Include, and change info is joined only when
            // the caller asks for references.
            var query = context.pms_Counters as ObjectQuery<pms_Counter>;
            if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }
        protected override List<Expression<Func<pms_Counter, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditionList = new List<Expression<Func<pms_Counter, bool>>>();
            // Outer-id lookups are scoped to the ship when one is given and always limited to
            // active counters, so a counter deactivated by a remove command is not matched again.
            if (shipId.HasValue) conditionList.Add(item => item.IdShip == shipId.Value);
            conditionList.Add(item => item.IsActive);

            return conditionList;
        }
        #endregion

        #region Переопределенные методы: для создания сущностей    
        protected override PMS_Counter CreateEntity(pms_Counter c_entity)
        {
            return new PMS_Counter(c_entity);
        }
        protected override PMS_Counter CreateEntityLoadedByIdOrIDOuter(pms_Counter c_entity, MainContext context)
        {
            return new PMS_Counter(c_entity, context);
        }
        #endregion

        #region Сохранение состава счетчика при его импорте
        protected internal override void AddByImportInTransact(PMS_Counter entity, ref List<UsedContext> listUsedContext)
        {
            // The counter is written before its links because each link takes entity.Id as its
            // IdCounter.
            entity.AddInTransact(ref listUsedContext);          
            if (entity.ObjectCounterList != null)
            {                
                foreach (PMS_Object_Counter objectCounter in entity.ObjectCounterList)
                {
                    if (objectCounter.Id > 0) //ссылка уже импортирована
                    {     
                        // A link with a positive Id already exists, so it is reattached to a
                        // context if it has none, repointed at this counter and saved through Save
                        // rather than through listUsedContext.
                        if(objectCounter._context == null) objectCounter.AttachEntityToNewContext();

                        objectCounter.IdCounter = entity.Id;
                        objectCounter.Save();
                    }
                    else //ссылка еще не импортирована
                    {
                        // A link with Id 0 or below is new, so it is added in the same transaction
                        // and shares listUsedContext with the counter.
                        objectCounter.IdCounter = entity.Id;
                        objectCounter.AddInTransact(ref listUsedContext);
                    }
                }
            }
        }
        #endregion

        #region Удаление счетчика при его импорте
        protected internal override void DeleteByRemoveCommandInTransact(PMS_Counter entity, ref List<UsedContext> listUsedContext)
        {
            entity.SetUnActiveAndDeleteLog(ref listUsedContext);//не удаляем, а помечаем как неактивный
        } 
        #endregion
    }
}
