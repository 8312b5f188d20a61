/*
 * Exports PMS_Object_File links into the package's object-file add and modify lists. The base
 * class is specialised for entities that reference files. SetFields copies the two
 * cross-referenced ids, FinishActions rebuilds the add list at the end, and GetRefListInPackage
 * tells the base where a SerializableFile keeps its object links.
 */
using System.Collections.Generic;
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class ObjectFileToSerializeConverter : ManagedByTwoWithParentFileEntityToSerializeConverter<PMS_Object_File, SerializableObjectFile>
    {
        public ObjectFileToSerializeConverter() { }

        public ObjectFileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override List<SerializableObjectFile> Package_ListForAdd
        {
            get { return Package.ObjectFilesToAdd; }
            set { Package.ObjectFilesToAdd = value; }
        }

        protected override List<SerializableObjectFile> Package_ListForEdit
        {
            get { return Package.ObjectFilesToModify; }
            set { Package.ObjectFilesToModify = value; }
        }

        protected override void SetFields(SerializableObjectFile serializableEntity, PMS_Object_File entity)
        {
            // Each pair holds this database's own key in the Outer field and the linked entity's
            // IDOuter in the plain field. FileInfo_Ship and Owner must be loaded.
            serializableEntity.IdShipFileInfoOuter = entity.IdShipFileInfo;
            serializableEntity.IdShipFileInfo = entity.FileInfo_Ship.IDOuter;

            serializableEntity.IdFileOwnerOuter = entity.IdFileOwner;
            serializableEntity.IdFileOwner = entity.Owner.IDOuter;
        }

        protected override void FinishActions()
        {
            // The add list is replaced with the result of GetRefWithoutFile, computed from the
            // entities added during this export and the package's FilesToAdd. Whatever was in the
            // add list before is dropped.
            Package_ListForAdd = GetRefWithoutFile(_addedSerializeEntities, Package.FilesToAdd);
        }

        protected override List<SerializableObjectFile> GetRefListInPackage(SerializableFile file)
        {
            // For a given file, the base reads its ObjectFiles collection as the list of links
            // stored with that file in the package.
            return file.ObjectFiles;
        }
    }
}
