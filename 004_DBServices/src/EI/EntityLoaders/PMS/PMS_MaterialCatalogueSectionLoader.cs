/*
 * Loads company-owned material catalogue sections and handles their tree shape on import and on
 * removal. Import adds a section first, then walks its SectionChildren depth-first: each child is
 * pointed at its parent and catalogue before it is added. Removal loads each section's subsections
 * and deletes the children before the parent, so the deepest sections go first. Both recursions
 * pass one listUsedContext along by ref.
 */
namespace DBServices.EI.EntityLoaders.PMS
{
    using System.Collections.Generic;
    using System.Linq;
    using DBServices.EDM;
    using DBServices.PMS;
    using DBServices.UsualEntity;

    internal class PMS_MaterialCatalogueSectionLoader : EI.EntityLoaders.ILoaders.IEntityOwnedByCompanyLoader<DBServices.PMS.PMS_MaterialCatalogueSection, pms_MaterialCatalogueSection>
    {
        protected override IQueryable<pms_MaterialCatalogueSection> GetForExportToShip(MainContext context)
        {
            return context.pms_MaterialCatalogueSections.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_MaterialCatalogueSection> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            System.Data.Objects.ObjectQuery<pms_MaterialCatalogueSection> items = context.pms_MaterialCatalogueSections;
            if (loadWithReferences)
                items = items.Include(ChangeInfoRecord.EntityName);
            return items;
        }

        protected override PMS_MaterialCatalogueSection CreateEntity(pms_MaterialCatalogueSection c_entity)
        {
            return new PMS_MaterialCatalogueSection(c_entity);
        }

        protected override DBServices.PMS.PMS_MaterialCatalogueSection CreateEntityLoadedByIdOrIDOuter(pms_MaterialCatalogueSection c_entity, MainContext context)
        {
            return new PMS_MaterialCatalogueSection(c_entity, context);
        }

        protected internal override void AddByImportInTransact(DBServices.PMS.PMS_MaterialCatalogueSection entity, ref List<UsedContext> listUsedContext)
        {
            entity.AddInTransact(ref listUsedContext);
            // A section with a null SectionChildren is added alone and the recursion stops there.
            if (entity.SectionChildren != null)
                foreach (var item in entity.SectionChildren)
                {
                    // This runs after the parent's AddInTransact, so the child takes the parent's
                    // Id as it stands after adding. The child also inherits the parent's
                    // catalogue, then is added with its own children in the same way.
                    item.IdParent = entity.Id;
                    item.IdMaterialCatalogue = entity.IdMaterialCatalogue;
                    AddByImportInTransact(item, ref listUsedContext);
                }
        }

        protected internal override void DeleteByRemoveCommandInTransact(DBServices.PMS.PMS_MaterialCatalogueSection entity, ref List<UsedContext> listUsedContext)
        {
            // LoadSubSection fills SectionChildren before the loop reads it, and each child does
            // the same in turn when it recurses.
            entity.LoadSubSection();
            foreach (var item in entity.SectionChildren)
            {
                DeleteByRemoveCommandInTransact(item, ref listUsedContext);
            }
            // The parent is deleted only after all of its descendants.
            entity.DeleteInTransact(ref listUsedContext);
        }
    }
}
