/*
 * Supplies the queries and constructors for crew service periods, which are owned by a ship.
 * Export to the company takes only the periods of persons whose rank is responsible, each with its
 * change record. Lookup by Id or IDOuter can be narrowed to the persons of one ship.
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
    /// <summary>
    /// Service periods of the crew: the ship keeps them and sends them to the company with the
    /// persons they belong to.
    /// </summary>
    internal class PersonServiceTimeLoader : IEntityOwnedByShipLoader<PersonServiceTime, C_PersonServiceTime>
    {
        protected override IQueryable<C_PersonServiceTime> GetForExportToCompany(MainContext Context)
        {
            // Only the periods of people that go ashore (PersonLoader: their rank is responsible).
            return Context.C_PersonServiceTimes.Include(ChangeInfoRecord.EntityName)
                .Where(item => item.C_Person.C_Rank.IsResponsible == true);
        }

        protected override IQueryable<C_PersonServiceTime> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            // Typed as ObjectQuery so that Include, which takes a path string, can be chained;
            // without references the query is returned as is.
            var query = context.C_PersonServiceTimes as ObjectQuery<C_PersonServiceTime>;
            if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override List<Expression<Func<C_PersonServiceTime, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditionList = new List<Expression<Func<C_PersonServiceTime, bool>>>();
            // The ship is reached through the period's person. With no ship the list is returned
            // empty; with ship 5 only periods whose person has IdShip 5 match.
            if (shipId.HasValue) conditionList.Add(item => item.C_Person.IdShip == shipId.Value);
            return conditionList;
        }

        protected override PersonServiceTime CreateEntity(C_PersonServiceTime c_entity)
        {
            return new PersonServiceTime(c_entity);
        }

        protected override PersonServiceTime CreateEntityLoadedByIdOrIDOuter(C_PersonServiceTime c_entity, MainContext context)
        {
            // Unlike CreateEntity, the wrapper is also given the context the row was loaded in.
            return new PersonServiceTime(c_entity, context);
        }
    }
}
