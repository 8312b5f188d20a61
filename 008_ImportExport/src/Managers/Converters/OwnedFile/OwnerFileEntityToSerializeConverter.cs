/*
 * Base class for exporting the owner-file infos of one owner type. A subclass supplies
 * ConverterSpecificity, from which the owner type, module and export flags are read. The add and
 * edit lists are this type's share of the package's shared OwnerFilesToAdd and OwnerFilesToModify,
 * and new results are appended to those shared lists. File contents are read through a content
 * converter chosen by IsOwnedByShip. That converter is built in the full constructor and again by
 * ExportContent and by the three-argument GetFileData.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices;
using ImportExport.SerializableEntities;
using ImportExport.Managers.OwnedFile;
using DBServices.EI.Export;
using ImportExport.Managers.Converters.FileContentConverter;
using DBServices.Files;
using System.Windows;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public abstract class OwnerFileEntityToSerializeConverter<DbE> : DualChangedEntityToSerializeConverter<DbE, SerializableOwnerFile>, IToFileConverter, Converters.IToFileConverter
        where DbE : IOwnerFile, IChangingEntityFileInfo, IChangingEntity
    {
        /// <summary>
        /// Null after the parameterless constructor until ExportContent or the three-argument
        /// GetFileData sets it. The one-argument GetFileData depends on it being set.
        /// </summary>
        IFileContentToConverter _FileContentToConverter;

        protected abstract ToConverterSpecificity ConverterSpecificity { get; }

        public FileTypeVariants OwnerType { get { return ConverterSpecificity.OwnerType; } }
        public ToConverterSpecificity.FileModule Module { get { return ConverterSpecificity.Module; } }
        public bool ExportToShip { get { return ConverterSpecificity.ExportToShip; } }
        public bool ExportToCompany { get { return ConverterSpecificity.ExportToCompany; } }

        /// <summary>
        /// For the converter lists, which give the export manager and the package at Load; the
        /// content converter is then made by ExportContent and GetFileData.
        /// </summary>
        protected OwnerFileEntityToSerializeConverter() { }

        /// <summary>
        /// The file table of the module the files belong to.
        /// </summary>
        public FileConverterSpecificity.FileTable Table
        {
            // Any module other than DMS maps to the PMS table.
            get { return Module == ToConverterSpecificity.FileModule.DMS ? FileConverterSpecificity.FileTable.DMS : FileConverterSpecificity.FileTable.PMS; }
        }

        /// <summary>
        /// Ship-owned files use FileOwnerContentToSerializeConverter and all others use the company
        /// variant. Both are built from the current DBExportManager, Package and OwnerType.
        /// </summary>
        private IFileContentToConverter CreateFileContentToConverter()
        {
            return ConverterSpecificity.IsOwnedByShip ?
                (IFileContentToConverter)new FileOwnerContentToSerializeConverter<DbE>(DBExportManager, Package, OwnerType) :
                new CompanyFileOwnerContentToSerializeConverter<DbE>(DBExportManager, Package, OwnerType);
        }

        public OwnerFileEntityToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
            _FileContentToConverter = ConverterSpecificity.IsOwnedByShip ? 
                new FileOwnerContentToSerializeConverter<DbE>(DBExportManager, Package, OwnerType) : 
                new CompanyFileOwnerContentToSerializeConverter<DbE>(DBExportManager, Package, OwnerType);
        }

        /// <summary>
        /// The getter returns null when the shared list is null and otherwise only the entries of
        /// this OwnerType. The setter replaces the whole shared list, which also holds entries of
        /// other owner types.
        /// </summary>
        protected override List<SerializableOwnerFile> Package_ListForAdd
        {
            get
            {
                return Package.OwnerFilesToAdd == null ? null : OwnedFileHelper.GetListAdded(Package, OwnerType);
            }
            set
            {
                Package.OwnerFilesToAdd = value;
            }
        }

        protected override List<SerializableOwnerFile> Package_ListForEdit
        {
            get
            {
                return Package.OwnerFilesToModify == null ? null : OwnedFileHelper.GetListModified(Package, OwnerType);
            }
            set
            {
                Package.OwnerFilesToModify = value;
            }
        }

        /// <summary>
        /// Null or empty lists leave the package unchanged. The first non-empty list becomes the
        /// shared list itself, and later lists are appended. Example: with the shared list null,
        /// moving [a, b] and then [c] gives [a, b, c].
        /// </summary>
        protected override void MoveAddedEntityLists(List<SerializableOwnerFile> listForAdd)
        {
            if (listForAdd != null && listForAdd.Count > 0)
            {
                if (Package.OwnerFilesToAdd == null)
                    Package.OwnerFilesToAdd = listForAdd;
                else
                    Package.OwnerFilesToAdd.AddRange(listForAdd);
            }
        }

        protected override void MoveModifyEntityLists(List<SerializableOwnerFile> listForEdit)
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
            // The ids cross over. IdOwner takes the owner's IDOuterOwner, and IdOwnerOuter takes
            // the local IdOwner; the import side passes both to ComplexFieldHelper.
            FileInfoHelper.SetFieldsInSerializeEntity(serializableEntity, entity, _ShipName, true);
            serializableEntity.IdOwner = entity.IDOuterOwner;
            serializableEntity.IdOwnerOuter = entity.IdOwner;

            // Stored as an int so that the receiving side can filter the shared lists by owner
            // type.
            serializableEntity.OwnerType = (int)OwnerType;
        }

        protected override void SetIsAdded(SerializableOwnerFile serializeEntity, DbE entity)
        {
            // For a company-owned file exported only to ships, IsAdding depends on dates alone. It
            // is true when there is no last package date or the file was created at or after that
            // date, and false for older files. Every other case uses the base rule.
            if ((!ConverterSpecificity.IsOwnedByShip) && (ExportToShip) && (!ExportToCompany))
            {
                serializeEntity.ChangeInfo.IsAdding = (DBExportManager.Args.LastPackageDate == null) || (serializeEntity.ChangeInfo.CreateDate >= DBExportManager.Args.LastPackageDate);
            }
            else
            {
                base.SetIsAdded(serializeEntity, entity);
            }            
        }

        public bool ExportContent(bool isRealExport)
        {
            // The package and the export manager are those of the last Load.
            _FileContentToConverter = CreateFileContentToConverter();
            return _FileContentToConverter.Load(isRealExport);
        }

        public byte[] GetFileData(int id)
        {
            return _FileContentToConverter.GetFileData(id);
        }

        /// <summary>
        /// Uses the export manager and package passed in, so it works without a Load first.
        /// </summary>
        public byte[] GetFileData(int id, ExportManager dbExortManager, SerializablePackage package)
        {
            // These replace the converter's manager and package for later calls as well.
            DBExportManager = dbExortManager;
            Package = package;
            _FileContentToConverter = CreateFileContentToConverter();
            return GetFileData(id);
        }

    }
}
