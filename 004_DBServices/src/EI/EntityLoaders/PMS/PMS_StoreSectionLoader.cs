/*
 * Supplies queries and object creation for pms_StoreSection rows and treats sections as a tree
 * during import and removal. Export goes to the company only: the company query includes change
 * info, and the ship export throws NotSupportedException. AddByImportInTransact adds a section and
 * then recurses into its children. DeleteByRemoveCommandInTransact loads the children and deletes
 * them before the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using System.Linq.Expressions;
using System.Data.Objects;
using BaseLib;
using DBServices.PMS;
using DBServices.UsualEntity;
using DBServices.EI;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_StoreSectionLoader : IEntityOwnedByShipLoader<PMS_StoreSection, pms_StoreSection>
    {
        #region Export

        protected override IQueryable<pms_StoreSection> GetForExportToShip(MainContext context)
        {
            throw new NotSupportedException("Inner error: Store section export to ship isn't supported!");
        }

        protected override IQueryable<pms_StoreSection> GetForExportToCompany(MainContext Context)
        {
            return Context.pms_StoreSections.Include(ChangeInfoRecord.EntityName);
        }

        #endregion Export

        #region ImportToComp

        #region loadEntitiesByIdOrIDOutder
        
        protected override IQueryable<pms_StoreSection> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_StoreSection> c_entities = context.pms_StoreSections;

            if (loadWithReferences)
                c_entities = c_entities.Include(ChangeInfoRecord.EntityName);

            return c_entities;
        }

        protected override List<Expression<Func<pms_StoreSection, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var c_conditions = new List<Expression<Func<pms_StoreSection, bool>>>();
            if (shipId.HasValue)
                c_conditions.Add(item => item.IdShip == shipId.Value);

            return c_conditions;
        }

        #endregion loadEntitiesByIdOrIDOutder

        protected override PMS_StoreSection CreateEntity(pms_StoreSection c_entity)
        {
            return new PMS_StoreSection(c_entity);
        }

        protected override PMS_StoreSection CreateEntityLoadedByIdOrIDOuter(pms_StoreSection c_entity, MainContext context)
        {
            return new PMS_StoreSection(c_entity, context);
        }

        protected internal override void AddByImportInTransact(PMS_StoreSection entity, ref List<UsedContext> listUsedContext)
        {
            // The parent is added before the loop, so the entity.Id copied into each child's
            // IdParent is read after the add rather than before it.
            entity.AddInTransact(ref listUsedContext);

            // A null SectionChildren means nothing to add, and the recursion ends at sections
            // without children.
            if (entity.SectionChildren != null)
            {
                foreach (var child in entity.SectionChildren)
                {
                    child.IdParent = entity.Id;
                    AddByImportInTransact(child, ref listUsedContext);
                }
            }
        }

        protected internal override void DeleteByRemoveCommandInTransact(PMS_StoreSection entity, ref List<UsedContext> listUsedContext)
        {
            // Children are loaded first and deleted recursively, depth-first, so every descendant
            // is removed before its own parent row is deleted.
            entity.LoadSubSection();
            foreach (var child in entity.SectionChildren)
            {
                DeleteByRemoveCommandInTransact(child, ref listUsedContext);
            }

            entity.DeleteInTransact(ref listUsedContext);
        }


        #endregion ImportToComp
    }
}
