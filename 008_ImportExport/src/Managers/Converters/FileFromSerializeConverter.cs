/*
 * Imports serialized files into PMS_FileInfo_Ship entities, each holding a PMS_FileLibInfo in
 * File, together with their links to objects, jobs and spares. New entities are created with the
 * nested file, filled by FileInfoHelper and given three change-info records; modified entities get
 * the same three records updated. Behaviour depends on AppManager.CommonInfo.Module: IDLib is
 * copied on the Ship module, and the import date and package id are applied on modules other than
 * Company. Each nested link converter adds its commands to this converter's CommandList.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class FileFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableFile, PMS_FileInfo_Ship>
    {
        public FileFromSerializeConverter() { }

        public FileFromSerializeConverter(
            SerializablePackage package,
            DBServices.EI.Import.ImportManager dbImportManager,
            ImportExport.Managers.Import.ImportArgs args)
            : base(package, dbImportManager, args)
        {

        }
        protected override System.Collections.Generic.List<SerializableFile> AddedList
        {
            get { return Package.FilesToAdd; }
        }

        protected override System.Collections.Generic.List<SerializableFile> ModifiedList
        {
            get { return Package.FilesToModify; }
        }

        protected override void SetFieldsInNewEntity(SerializableFile serializeEntity, PMS_FileInfo_Ship newEntity)
        {
            FileInfoHelper.SetFieldsInDbEntity(serializeEntity, newEntity.File);
            // The ship id comes from the import arguments. IDLib is copied only on the Ship
            // module, so other modules leave it unset here.
            newEntity.IdShip = ImportArgs.ShipId;

            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                newEntity.File.IDLib = serializeEntity.IDLib;
            }
        }

        protected override PMS_FileInfo_Ship CreateDbEntity()
        {
            // The nested PMS_FileLibInfo is created together with the entity, because
            // SetFieldsInNewEntity and the change-info hooks write into newEntity.File.
            return new PMS_FileInfo_Ship { File = new PMS_FileLibInfo() };
        }

        protected override PMS_FileInfo_Ship FormAddedEntityAdditionalActions(SerializableFile serializeEntity, PMS_FileInfo_Ship newEntity)
        {
            FormAddedRefs(serializeEntity, newEntity);

            // Returns null when the entity is untouched and none of the three link lists received
            // any entries.
            if (newEntity.GetEntity().EntityState == System.Data.EntityState.Unchanged
                && newEntity.ObjectFileList.Count() == 0
                && newEntity.JobFileList.Count() == 0
                && newEntity.SpareFileList.Count() == 0)
                return null;
            return newEntity;
        }

        /// <summary>
        /// Each link list is replaced by its converter's ConvertAddedList result over the full
        /// serialized list, without splitting by ChangeInfo.IsAdding. Each converter's commands are
        /// appended to CommandList in object, job, spare order.
        /// </summary>
        private void FormAddedRefs(SerializableFile serializeEntity, PMS_FileInfo_Ship newEntity)
        {
            var objectFileConverter = new ObjectFileFromSerializeConverter(Package, DbImportManager, ImportArgs);
            newEntity.ObjectFileList = objectFileConverter.ConvertAddedList(serializeEntity.ObjectFiles);
            CommandList.AddRange(objectFileConverter.GetCommandList());

            var jobFileConverter = new JobFileFromSerializeConverter(Package, DbImportManager, ImportArgs);
            newEntity.JobFileList = jobFileConverter.ConvertAddedList(serializeEntity.JobFiles);
            CommandList.AddRange(jobFileConverter.GetCommandList());

            var spareFileConverter = new SpareFileFromSerializeConverter(Package, DbImportManager, ImportArgs);
            newEntity.SpareFileList = spareFileConverter.ConvertAddedList(serializeEntity.SpareFiles);
            CommandList.AddRange(spareFileConverter.GetCommandList());
        }

        protected override void FormSpecialChangeInfosForAdding(SerializableFile serializeEntity, PMS_FileInfo_Ship newEntity)
        {
            // Sets three records. The library file's own record is set without the import date and
            // package id on Company, and with them on other modules. Then come the library file's
            // file-data record and the ship link's file-data record.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
                ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.File, serializeEntity.FileLibChangeInfo);
            else
                ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.File, ImportArgs.Date, ImportArgs.PackageId, serializeEntity.FileLibChangeInfo);

            // Both file-data records are created fresh before they are filled.
            newEntity.File.ChangeInfoFileData = new DBServices.UsualEntity.ChangeInfoRecord();
            ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.File.ChangeInfoFileData, serializeEntity.FileDataChangeInfo);


            newEntity.ChangeInfoFileData = new DBServices.UsualEntity.ChangeInfoRecord();
            // When the package carries no ship-link file-data info, the serialized entity's own
            // ChangeInfo is used instead.
            if (serializeEntity.FileInfoShip_FileDataChangeInfo == null)
                ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.ChangeInfoFileData, serializeEntity.ChangeInfo);
            else
                ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.ChangeInfoFileData, serializeEntity.FileInfoShip_FileDataChangeInfo);
        }
        protected override void FormCopy(SerializableFile serializeEntity, PMS_FileInfo_Ship entity)
        {
            SetCopyFields(serializeEntity, entity);
        }

        protected override bool SetFieldsOnEditingByImportInShip(SerializableFile serializeEntity, PMS_FileInfo_Ship fileInfoShip)
        {
            var res = false;

            PMS_FileLibInfo file = fileInfoShip.File;
            // An existing library id is kept, and only a missing one is filled from the package
            // before the other fields are copied. The method always returns false.
            if (file.IDLib == null)
                file.IDLib = serializeEntity.IDLib;

            FileInfoHelper.SetFieldsInDbEntity(serializeEntity, file);
            return res;
        }

        protected override void FormSpecialChangeInfosForModify(SerializableFile serializeEntity, PMS_FileInfo_Ship modifiedEntity)
        {
            // Mirrors the adding case for modified entities, with the same Company versus
            // other-module split for the library file's record. The ship-link file-data record has
            // no fallback here.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
                ChangeInfoManager.ModifyChangeInfo(serializeEntity.FileLibChangeInfo, modifiedEntity.File.ChangeInfo);
            else
                ChangeInfoManager.ModifyChangeInfo(serializeEntity.FileLibChangeInfo, modifiedEntity.File.ChangeInfo, ImportArgs.Date, ImportArgs.PackageId);

            ChangeInfoManager.ModifyChangeInfo(serializeEntity.FileDataChangeInfo, modifiedEntity.File.ChangeInfoFileData);

            ChangeInfoManager.ModifyChangeInfo(serializeEntity.FileInfoShip_FileDataChangeInfo, modifiedEntity.ChangeInfoFileData);
        }

        protected override System.Collections.Generic.List<SerializableFile> GetPage_Added(int skipNumber, int number, out int actualNumberInPage)
        {
            return IncludedEntitiesPaginator<SerializableFile>.GetPage(skipNumber, number, out actualNumberInPage, AddedList, GetCountOfIncludedEntities);
        }

        /// <summary>
        /// The pagination weight is the total of all three link lists; for example, 2 job, 1 object
        /// and 0 spare links give 3.
        /// </summary>
        private int GetCountOfIncludedEntities(SerializableFile entity)
        {
            return entity.JobFiles.Count + entity.ObjectFiles.Count + entity.SpareFiles.Count;
        }
    }
}
