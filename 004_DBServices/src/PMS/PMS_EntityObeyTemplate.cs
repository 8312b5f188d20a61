/*
 * Abstract base for PMS changing entities that may follow a template entity.
 * IsUsingChangeInfoCommon simply mirrors IsUseTemplate. The template exposed by TEntity is offered
 * as the only secondary entity for merging. The four constructors forward the entity set name,
 * plus an optional id, entity or context, to PMS_ChangingEntity.
 */
using System;
using System.Collections.Generic;
using DBServices.EDM;
using System.Data.Objects.DataClasses;

namespace DBServices.PMS
{
    public abstract class PMS_EntityObeyTemplate<IC_Entity> : PMS_ChangingEntity<IC_Entity>,
        IPMS_EntityObeyTemplate, PMS_IIsOwnedByShip, PMS_IHasTransformerChangeInfo
     where IC_Entity : EntityObject, IC_EntityWithChangeInfo
    {
        /// <summary>Применяется ли слой "Образцы" для сущности </summary>
        public abstract bool IsUseTemplate { get; }

        /// <summary>
        /// Both accessors throw unless a subclass overrides them.
        /// </summary>
        public virtual int? IdShip { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool IsUsingChangeInfoCommon { get { return IsUseTemplate; } }
        public abstract PMS_TEntity TEntity { get; }

        /// <summary>
        /// A new list is built on each read, so edits to it are not kept, and TEntity is added even
        /// when it is null.
        /// </summary>
        public List<PMS_ChangingEntity> SecondaryChangingEntitiesForMerging 
        { 
            get 
            {
                // Supplies the template entity as the one secondary entity to merge with this one.
                return new List<PMS_ChangingEntity>() { TEntity };
            } 
        }

        protected PMS_EntityObeyTemplate(string EntitySetName) : base(EntitySetName)
        { }

        protected PMS_EntityObeyTemplate(string EntitySetName, int id) : base(EntitySetName, id)
        { }

        protected PMS_EntityObeyTemplate(string EntitySetName, IC_Entity entity) : base(EntitySetName, entity)
        { }

        protected PMS_EntityObeyTemplate(string EntitySetName, IC_Entity entity, MainContext context) : base(EntitySetName, entity, context)
        { }
    }
}
