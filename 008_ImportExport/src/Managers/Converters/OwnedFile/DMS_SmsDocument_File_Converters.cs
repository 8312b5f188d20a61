/*
 * A pair of converters for file records owned by DMS SMS documents: one serializes them for
 * export, the other rebuilds them on import. The generic base classes do the conversion. These
 * subclasses only supply the entity types, the module and file type tags, and a factory for new
 * database entities.
 */
using DBServices.DMS;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters.OwnedFile
{
    /// <summary>
    /// Export side: ConverterSpecificity tags the records as DMS module with the
    /// DMS_SmsDocumentFile file type.
    /// </summary>
    public class DMS_SmsDocument_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<DMS_SmsDocumentFileInfo>
    {
        public DMS_SmsDocument_FileToSerializeConverter() { }

        public DMS_SmsDocument_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override ToConverterSpecificity ConverterSpecificity
        {
            get
            {
                return new ToConverterSpecificity(ToConverterSpecificity.FileModule.DMS, FileTypeVariants.DMS_SmsDocumentFile, true, false, false);
            }
        }
    }

    public class DMS_SmsDocument_FileFromSerializeConverter : OwnerFileEntityFromSerializeConverter<DMS_SmsDocumentFileInfo, DMS_SmsDocument>
    {
        public DMS_SmsDocument_FileFromSerializeConverter() { }

        public DMS_SmsDocument_FileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
        }

        /// <summary>
        /// Import side: each call returns a new, empty DMS_SmsDocumentFileInfo.
        /// </summary>
        protected override DMS_SmsDocumentFileInfo CreateDbEntity()
        {
            return new DMS_SmsDocumentFileInfo();
        }

        /// <summary>
        /// Matches the FileTypeVariants value used by the export converter, so both directions
        /// address the same kind of file.
        /// </summary>
        public override FileTypeVariants OwnerType
        {
            get
            {
                return FileTypeVariants.DMS_SmsDocumentFile;
            }
        }

    }
}
