namespace DBServices
{
    using System.Collections.Generic;
    using System.Data.Objects;
    using DBServices.EDM;
    using DBServices.UsualEntity;

    /// <summary>
    /// Adds or deletes a list of entities of one type in one context of the list, inside the
    /// transaction of listUsedContext.
    /// </summary>
    internal abstract class EntityManager<TContext, E> where TContext : ObjectContext where E : Entity<TContext>
    {
        public abstract TContext CreateContext();

        public void AddEntityListInTransact(List<E> entities, ref List<UsedContext> listUsedContext)
        {
            if (entities == null || entities.Count == 0) return;
            TContext context = CreateContext();
            foreach (E entity in entities)
            {
                entity._listContext = context;
                context.AddObject(entity.EntitySetName, entity._entityObj);
            }
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }

        /// <summary>
        /// Each entity is deleted through an imitator attached to the list's context.
        /// </summary>
        public void DeleteEntityListInTransact(List<E> entities, ref List<UsedContext> listUsedContext)
        {
            if (entities == null || entities.Count == 0) return;
            TContext context = CreateContext();
            foreach (E entity in entities)
                entity.CreateSelfImitator().CheckForDelete(context);
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }
    }

    internal class CEntityManager<E> : EntityManager<C_Context, E> where E : C_Entity
    {
        public override C_Context CreateContext()
        {
            return C_Entity.CreateCurrentContext();
        }
    }
}
