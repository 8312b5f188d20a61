/*
 * Serializes links between spares and files into an export package. The base converter is bound to
 * the package's SpareFilesToAdd and SpareFilesToModify lists and to each serialized file's
 * SpareFiles list. SetFields fills both id forms and the change info for each link. FinishActions
 * then replaces the add list with the result of GetRefWithoutFile over the added links and the
 * package's FilesToAdd.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows;
using DBServices.EI.Export;
using DBServices.EI.Import;
using DBServices.PMS;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using static ImportExport.Services.ModuleSettings;
using Shared;

namespace ImportExport.Managers.Converters
{
    public class SpareFileToSerializeConverter : ManagedByTwoWithParentFileEntityToSerializeConverter<PMS_Spare_File, SerializableSpareFile>
    {
        public SpareFileToSerializeConverter() { }

        public SpareFileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }



        protected override List<SerializableSpareFile> Package_ListForAdd
        {
            get { return Package.SpareFilesToAdd; }
            set { Package.SpareFilesToAdd = value; }
        }

        protected override List<SerializableSpareFile> Package_ListForEdit
        {
            get { return Package.SpareFilesToModify; }
            set { Package.SpareFilesToModify = value; }
        }

        protected override List<SerializableSpareFile> GetRefListInPackage(SerializableFile file)
        {
            return file.SpareFiles;
        }

        protected override void SetFields(SerializableSpareFile serializableEntity, PMS_Spare_File entity)
        {
            // Each link carries two ids per reference: the entity's own id goes to the *Outer
            // field, and the IDOuter of the related file or owner goes to the plain field.
            serializableEntity.IdShipFileInfoOuter = entity.IdShipFileInfo;
            serializableEntity.IdShipFileInfo = entity.FileInfo_Ship.IDOuter;

            serializableEntity.IdFileOwnerOuter = entity.IdFileOwner;
            serializableEntity.IdFileOwner = entity.Owner.IDOuter;

            // The change info is built from the spare library file. IsAdding is copied from the
            // link's own ChangeInfo so that both agree.
            serializableEntity.TSpareFileChangeInfo = ChangeInfoManager.Get(entity.SpareLib_File, false, _ShipName);
            serializableEntity.TSpareFileChangeInfo.IsAdding = serializableEntity.ChangeInfo.IsAdding;
        }

        protected override void FinishActions()
        {
            //need for checking if spare_file is deteleted, but spare is not
            Package_ListForAdd = GetRefWithoutFile(_addedSerializeEntities, Package.FilesToAdd);
        }
    }
}
