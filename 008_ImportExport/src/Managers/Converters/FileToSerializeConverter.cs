/*
 * Exports PMS_FileInfo_Ship rows as serializable files into the package's add and modify lists. It
 * copies the library file's fields along with the change info of the library file and of the ship
 * link. The link lists are left empty.
 */
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class FileToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_FileInfo_Ship, SerializableFile>
    {
        public FileToSerializeConverter() { }

        public FileToSerializeConverter(DBServices.EI.Export.ExportManager exportManager,
            SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override System.Collections.Generic.List<SerializableFile> Package_ListForAdd
        {
            get { return Package.FilesToAdd; }
            set { Package.FilesToAdd = value; }
        }

        protected override System.Collections.Generic.List<SerializableFile> Package_ListForEdit
        {
            get { return Package.FilesToModify; }
            set { Package.FilesToModify = value; }
        }

        protected override void SetFields(SerializableFile serializableEntity, PMS_FileInfo_Ship entity)
        {
            // On the Ship module the file's IDLib is sent as IDLib. On any other module the file's
            // own Id is sent in its place.
            serializableEntity.IDLib = BaseLib.AppManager.CommonInfo.Module ==
                                       BaseLib.CommonProgrammInfo.TypeModule.Ship
                ? entity.File.IDLib
                : entity.File.Id;

            serializableEntity.FileLibChangeInfo = ChangeInfoManager.Get(entity.File, false, _ShipName);

            // Both extra change-info records copy IsAdding from the entity's ChangeInfo, so all
            // three agree on whether the file is new.
            serializableEntity.FileLibChangeInfo.IsAdding = serializableEntity.ChangeInfo.IsAdding;

            FileInfoHelper.SetFieldsInSerializeEntity(serializableEntity, entity.File, _ShipName, true);

            // This call comes before entity.ChangeInfoFileData is read in the next statement; keep
            // that order.
            entity.LoadChangeInfoFileDataWithUsers();

            serializableEntity.FileInfoShip_FileDataChangeInfo = ChangeInfoManager.Get(entity.ChangeInfoFileData, _ShipName);
            serializableEntity.FileInfoShip_FileDataChangeInfo.IsAdding = serializableEntity.ChangeInfo.IsAdding;

            // The object, job and spare link lists start empty, never null.
            serializableEntity.ObjectFiles = new System.Collections.Generic.List<SerializableObjectFile>();
            serializableEntity.JobFiles = new System.Collections.Generic.List<SerializableJobFile>();
            serializableEntity.SpareFiles = new System.Collections.Generic.List<SerializableSpareFile>();
        }
    }
}
