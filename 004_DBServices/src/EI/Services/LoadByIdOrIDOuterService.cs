/*
 * Loads a single entity by its primary Id or by IDOuter through a query source, a condition
 * builder and a constructor that are all supplied as delegates. GetEntityById and
 * GetEntityByIDOuter create a context without disposing it and hand it to the constructor along
 * with the row, so the returned entity keeps using it. The Id-only lookup and the existence check
 * dispose their contexts. The IDOuter lookups add the conditions built from args.IdShip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using System.Linq.Expressions;

namespace DBServices.EI.Services
{
    internal class LoadByIdOrIDOuterService<ChEntity, IC_Entity> : ILoadByIdOrIDOuterService<ChEntity> where ChEntity : IChangingEntity<IC_Entity>
                                                                                     where IC_Entity : class, IC_EntityWithChangeInfo
    {
        internal delegate IQueryable<IC_Entity> GetIC_EntitiesMethod(MainContext Context, bool LoadWithReferences);
        internal delegate List<Expression<Func<IC_Entity, bool>>> GetConditionsMethod(Nullable<int> shipId);
        internal delegate ChEntity EntityConstructor(IC_Entity c_entity, MainContext context);
        private GetIC_EntitiesMethod _GetEntitiesForLoad;
        private GetConditionsMethod _GetConditionsForLoad;
        private EntityConstructor _CreateEntity;
        internal LoadByIdOrIDOuterService(GetIC_EntitiesMethod getEntitiesForLoad, GetConditionsMethod getConditionsForLoad, EntityConstructor createEntity)
        {
            _GetEntitiesForLoad = getEntitiesForLoad;
            _GetConditionsForLoad = getConditionsForLoad;
            _CreateEntity = createEntity;
        }

        #region ILoadByIdOrIDOuterService Members

        public ChEntity GetEntityById(int id, bool loadWithReferences)
        {
            // The context is not wrapped in using because it is passed to _CreateEntity with the
            // row.
            MainContext context = MainEntity.CreateCurrentContext();
            IQueryable<IC_Entity> c_Entities = _GetEntitiesForLoad(context, loadWithReferences);
            IC_Entity c_Entity = c_Entities.Where(item => item.Id == id).FirstOrDefault();
            // No match returns default(ChEntity), which is null when ChEntity is a reference type.
            if (c_Entity == null)
                return default(ChEntity);
            return _CreateEntity(c_Entity, context);
        }

        public ChEntity GetEntityByIDOuter(int idOuter, EIArgs args, bool loadWithReferences)
        {
            MainContext context = MainEntity.CreateCurrentContext();
            IQueryable<IC_Entity> c_Entities = _GetEntitiesForLoad(context, loadWithReferences);
            c_Entities = c_Entities.Where(item => item.IDOuter == idOuter) ;
            List<Expression<Func<IC_Entity, bool>>> conditions = _GetConditionsForLoad(args.IdShip);
            if (conditions != null)
            {
                foreach (Expression<Func<IC_Entity, bool>> cond in conditions)
                    c_Entities = c_Entities.Where(cond);
            }
            // FirstOrDefault is used without an ordering, so if several rows share the IDOuter
            // after filtering, which one comes back is not fixed.
            IC_Entity c_Entity = c_Entities.FirstOrDefault();
            return c_Entity == null ? default(ChEntity) : _CreateEntity(c_Entity, context);
        }

        public int? GetEntityIdByIDOuter(int idOuter, EIArgs args)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // References are not loaded because only the Id column is selected.
                IQueryable<IC_Entity> c_Entities = _GetEntitiesForLoad(context, false);
                c_Entities = c_Entities.Where(item => item.IDOuter == idOuter);
                List<Expression<Func<IC_Entity, bool>>> conditions = _GetConditionsForLoad(args.IdShip);
                if (conditions != null)
                {
                    foreach (Expression<Func<IC_Entity, bool>> cond in conditions)
                        c_Entities = c_Entities.Where(cond);
                }
                // FirstOrDefault on an int sequence gives 0 when nothing matches, and the next
                // line maps 0 (and any non-positive Id) to null.
                int id = c_Entities.Select(item => item.Id).FirstOrDefault();
                return id > 0 ? (int?)id : default(int?);
            }
        }

        public bool IsEntityWithIdExisted(int id)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                IQueryable<IC_Entity> c_Entities = _GetEntitiesForLoad(context, false);
                // Existence is checked without references, since no related data is needed to
                // answer Any().
                return c_Entities.Where(item => item.Id == id).Any();
            }
        }

        #endregion
    }
}
