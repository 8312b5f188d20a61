/*
 * Exports owner-file records of one file type into the package's shared owner-file lists, which
 * several such converters fill together. Each converter tags its entries with OwnerType and reads
 * back only its own entries through filtered copies. It appends directly to the shared lists
 * rather than to those copies. ExportContent and GetFileData create a content converter, chosen by
 * whether the ship owns the files, to move the file data itself.
 */
using DBServices;
using DBServices.EI.Export;
using DBServices.Files;
using ImportExport.SerializableEntities;
using System.Linq;

namespace ImportExport.Managers.Converters
{
    public abstract class OwnerFileEntityToSerializeConverter<DbE> : DualChangedEntityToSerializeConverter1<DbE, SerializableOwnerFile>, IToFileConverter
        where DbE : IOwnerFile, IChangingEntityFileInfo, IChangingEntity
    {
        /// <summary>
        /// Holds the last content converter created by ExportContent or GetFileData.
        /// </summary>
        private FileContentConverter.IFileContentToConverter  _FileContentToConverter;
        protected abstract FileConverterSpecificity FileConverterSpecificity { get; }

        public FileTypeVariants OwnerType {
            get { return FileConverterSpecificity.OwnerType; }
        }

        public FileConverterSpecificity.FileTable Table {
            get { return FileConverterSpecificity.Table; }
        }

       
        /// <summary>
        /// The getter returns a filtered copy, not the package list. The setter replaces the
        /// package's whole add list, including entries of other owner types.
        /// </summary>
        protected override System.Collections.Generic.List<SerializableOwnerFile> Package_ListForAdd
        {
            get { return FileConverterManager.GetListAdded(Package, OwnerType); }
            set { Package.OwnerFilesToAdd = value; }
        }

        protected override System.Collections.Generic.List<SerializableOwnerFile> Package_ListForEdit
        {
            get { return FileConverterManager.GetListModified(Package, OwnerType); }
            set { Package.OwnerFilesToModify = value; }
        }

        /// <summary>
        /// Appends to Package.OwnerFilesToAdd itself, because adding to the filtered copy from
        /// Package_ListForAdd would not reach the package.
        /// </summary>
        protected override void MoveAddedEntityLists(System.Collections.Generic.List<SerializableOwnerFile> listForAdd)
        {
            if (listForAdd != null && listForAdd.Count > 0)
            {
                if (Package.OwnerFilesToAdd == null)
                    Package.OwnerFilesToAdd = listForAdd;
                else
                    Package.OwnerFilesToAdd.AddRange(listForAdd);
            }
        }



        /// <summary>
        /// Same as MoveAddedEntityLists, applied to the shared modify list.
        /// </summary>
        protected override void MoveModifyEntityLists(System.Collections.Generic.List<SerializableOwnerFile> listForEdit)
        {
            if (listForEdit != null && listForEdit.Count > 0)
            {
                if (Package.OwnerFilesToModify == null)
                    Package.OwnerFilesToModify = listForEdit;
                else
                    Package.OwnerFilesToModify.AddRange(listForEdit);
            }
        }

        protected override void SetFields(SerializableOwnerFile serializableEntity, DbE entity)
        {
            FileInfoHelper.SetFieldsInSerializeEntity<DbE>(serializableEntity, entity, _ShipName, IsRecovering,true);
            // The ids are crossed: IdOwner carries the owner's outer id and IdOwnerOuter the local
            // owner id. This matches how the import side passes them to CheckComplexField.
            serializableEntity.IdOwner = entity.IDOuterOwner;
            serializableEntity.IdOwnerOuter = entity.IdOwner;
            serializableEntity.OwnerType = (int)OwnerType;
           
        }

        /// <summary>
        /// Applies to files the ship does not own that go only to ships, where IsAdding is set from
        /// the package history. With no last package date, every file is an addition. If the last
        /// package was sent at time T, a file created at or after T is an addition and an older one
        /// is a change. CreateDate is read from the serialized ChangeInfo, which SetBaseFields
        /// fills before this runs.
        /// </summary>
        protected override void SetIsAdded(SerializableOwnerFile serializeEntity, DbE entity)
        {
            // удалять отчеты и док прием для файлов, принадлежащих судну нужно тоже через ChangeInfo
            // удаление по id файла не сработает, так как файл может еще не быть в базе при синхронизации
            if(!ConverterSpecificity.IsOwnedByShip && ExportToShip && !ExportToCompany)
            // необходимо ручное управление
                serializeEntity.ChangeInfo.IsAdding = DBExportManager.Args.LastPackageDate == null || serializeEntity.ChangeInfo.CreateDate >= DBExportManager.Args.LastPackageDate;
            else
                base.SetIsAdded(serializeEntity, entity);
            
        }
     

        protected override void SetFieldsForRecoveringAnswer(SerializableOwnerFile serializableEntity)
        {
            base.SetFieldsForRecoveringAnswer(serializableEntity);
            // Sets OwnerType so the filtered getters and counts find these entries.
            serializableEntity.OwnerType = (int)OwnerType;
        }

        public bool ExportContent(bool isRealExport)
        {
            // The content converter is kept in the field and its Load result is returned.
            _FileContentToConverter = ConverterSpecificity.IsOwnedByShip ? (FileContentConverter.IFileContentToConverter)new  FileContentConverter.FileOwnerContentToSerializeConverter<DbE>(this.DBExportManager,  Package, OwnerType) :
                new FileContentConverter.CompanyFileOwnerContentToSerializeConverter<DbE>(this.DBExportManager, Package, OwnerType);
            return _FileContentToConverter.Load(isRealExport);
        }

        public byte[] GetFileData(int id, ExportManager dbExortManager, SerializablePackage package)
        {
            // Built from the passed manager and package rather than from the fields, so it works
            // without a prior Load.
            _FileContentToConverter = ConverterSpecificity.IsOwnedByShip ? (FileContentConverter.IFileContentToConverter)new FileContentConverter.FileOwnerContentToSerializeConverter<DbE>(dbExortManager, package, OwnerType):
                new FileContentConverter.CompanyFileOwnerContentToSerializeConverter<DbE>(dbExortManager, package, OwnerType);
            return _FileContentToConverter.GetFileData(id);

        }

        /// <summary>
        /// This reads the shared list directly and returns zero if OwnerFilesToAdd is null. The base
        /// version goes through the getter.
        /// </summary>
        public override int GetCount_Add(SerializablePackage package)
        {
            if (package.OwnerFilesToAdd == null)
                return 0;
            return package.OwnerFilesToAdd.Where(i => i.OwnerType == (int)OwnerType).Count();
        }

        /// <summary>
        /// Null-safe count of this type's entries in the modify list, matching GetCount_Add.
        /// </summary>
        public override int GetCount_Edit(SerializablePackage package)
        {
            if (package.OwnerFilesToModify == null)
                return 0;
            return package.OwnerFilesToModify.Where(i => i.OwnerType == (int)OwnerType).Count();
        }


    }
}
