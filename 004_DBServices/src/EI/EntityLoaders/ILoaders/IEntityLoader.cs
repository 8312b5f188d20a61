using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.Services;

namespace DBServices.EI.EntityLoaders.ILoaders
{
    /// <summary>
    /// Loader сущностей, которые другая сторона знает по IDOuter: кроме выгрузки и загрузки они
    /// находятся по своему Id или по IDOuter (при загрузке пакета и выполнении команд удаления).
    /// </summary>
    internal abstract class IEntityLoader<ChEntity, IC_Entity> : ILogRecordLoader<ChEntity, IC_Entity>
        where ChEntity : IChangingEntity<IC_Entity>
        where IC_Entity : class, IC_EntityWithChangeInfo
    {
        ILoadByIdOrIDOuterService<ChEntity> _LoadService;

        protected IEntityLoader()
        {
            _LoadService = new LoadByIdOrIDOuterService<ChEntity, IC_Entity>(
                GetAllForLoadingByIdOrIDOuter, GetConditionsForLoadEntityByIDOuter, CreateEntityLoadedByIdOrIDOuter);
        }

        /// <summary>
        /// Запрос всех строк, среди которых ищется сущность (со ссылками, если они нужны).
        /// </summary>
        protected abstract IQueryable<IC_Entity> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences);

        /// <summary>
        /// Условия поиска по IDOuter сверх совпадения IDOuter (например, судно пакета); null - нет.
        /// </summary>
        protected virtual List<Expression<Func<IC_Entity, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            return null;
        }

        /// <summary>
        /// Создает сущность ChEntity для найденной строки; контекст остается за сущностью.
        /// </summary>
        protected abstract ChEntity CreateEntityLoadedByIdOrIDOuter(IC_Entity c_entity, MainContext context);

        public override ChEntity GetEntityById(int id, bool loadWithReferences)
        {
            return _LoadService.GetEntityById(id, loadWithReferences);
        }

        public override ChEntity GetEntityByIDOuter(int idOuter, EIArgs args, bool loadWithReferences)
        {
            return _LoadService.GetEntityByIDOuter(idOuter, args, loadWithReferences);
        }

        public override int? GetEntityIdByIDOuter(int idOuter, EIArgs args)
        {
            return _LoadService.GetEntityIdByIDOuter(idOuter, args);
        }

        public override bool IsEntityWithIdExisted(int id)
        {
            return _LoadService.IsEntityWithIdExisted(id);
        }
    }

    /// <summary>
    /// Loader сущностей, принадлежащих конкретному судну: IDOuter - это Id на судне, и у сущностей
    /// разных судов они повторяются, поэтому поиск по IDOuter ограничивается судном пакета.
    /// </summary>
    internal abstract class IEntityOwnedByShipLoader<ChEntity, IC_Entity> : IEntityLoader<ChEntity, IC_Entity>
        where ChEntity : IChangingEntity<IC_Entity>
        where IC_Entity : class, IC_EntityWithChangeInfo
    {
        protected abstract override List<Expression<Func<IC_Entity, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId);
    }

    /// <summary>
    /// Loader сущностей компании (справочников): они выгружаются на суда, а IDOuter на судне - это
    /// Id в компании, одинаковый для всех судов, поэтому поиск по IDOuter ничем не ограничен.
    /// </summary>
    internal abstract class IEntityOwnedByCompanyLoader<ChEntity, IC_Entity> : IEntityLoader<ChEntity, IC_Entity>
        where ChEntity : IChangingEntity<IC_Entity>
        where IC_Entity : class, IC_EntityWithChangeInfo
    {
        /// <summary>
        /// One record goes to many ships, so its own export date tells nothing about this ship:
        /// after an earlier package to the ship, the records changed since that package go.
        /// </summary>
        protected override List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conditions = new List<Expression<Func<IC_Entity, bool>>>();
            if (args.LastPackageDate.HasValue)
                conditions.Add(item => item.C_ChangeInfo.ModifyDate > args.LastPackageDate.Value);
            return conditions;
        }
    }

    /// <summary>
    /// Loader записей журнала судна: записи только добавляются и выгружаются в компанию один раз.
    /// </summary>
    internal abstract class ILogRecordOwnedByShipLoader<ChEntity, IC_Entity> : ILogRecordLoader<ChEntity, IC_Entity>
        where ChEntity : IChangingLogRecord<IC_Entity>
        where IC_Entity : class, IC_LogRecordWithChangeInfo
    {
        /// <summary>
        /// A journal record is not edited after it was written, so only records never exported go.
        /// </summary>
        protected override List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            return new List<Expression<Func<IC_Entity, bool>>> { item => !item.C_ChangeInfo.ExportDate.HasValue };
        }
    }
}
