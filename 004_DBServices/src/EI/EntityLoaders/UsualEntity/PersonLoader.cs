/*
 * Exports person records ashore and finds them by id or outer id during import. The shore-bound
 * query carries change info and rank, and keeps only persons whose rank is marked responsible.
 * Outer-id lookups are limited to the given ship when one is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using System.Data.Objects;

namespace DBServices.EI.EntityLoaders.UsualEntity
{
    internal class PersonLoader: IEntityOwnedByShipLoader<Person, EDM.C_Person>
    {
        #region Переопределенные методы: для экспорта
        protected override IQueryable<C_Person> GetForExportToCompany(MainContext Context)
        {
            // Only persons whose rank has IsResponsible equal to true reach the shore, and any
            // other rank value keeps the person out of the export.
            return Context.C_Persons.Include(ChangeInfoRecord.EntityName)
                .Include(Rank.EntityName).Where(item => item.C_Rank.IsResponsible == true);            
        }
        #endregion

        #region Переопределенные методы: для загрузки см. Loader
        protected override IQueryable<C_Person> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            var query = context.C_Persons as ObjectQuery<C_Person>;
            if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }
        protected override List<Expression<Func<C_Person, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditionList = new List<Expression<Func<C_Person, bool>>>();
            // With no ship id, this method adds no condition, so the lookup is not narrowed to one
            // ship.
            if (shipId.HasValue) conditionList.Add(item => item.IdShip == shipId.Value);
            return conditionList;
        }
        #endregion

        #region Переопределенные методы: для создания сущностей из соотвествующих объектов EntityObject EDM-модели, например, Loader<Post, C_Post>. 
        protected override Person CreateEntity(C_Person c_entity)
        {
            return new Person(c_entity);
        }
        protected override Person CreateEntityLoadedByIdOrIDOuter(C_Person c_entity, MainContext context)
        {
            return new Person(c_entity, context);
        }
        #endregion
    }
}
