using DBServices.DMS;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.OwnedFile
{
    /// <summary>
    /// Exports files attached to documents.
    /// </summary>
    public class DMSDocument_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<DMS_DocumentFileInfo>
    {
        public DMSDocument_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override ToConverterSpecificity ConverterSpecificity
        {
            get
            {
                // When the file path has been set to null, the record is skipped entirely, and the
                // exported path holds only the file name.
                return new ToConverterSpecificity(
                    ToConverterSpecificity.FileModule.DMS,
                    FileTypeVariants.DMS_DocumentFile,
                    nameFileBase: false,
                    fullSkip_IfPathWasSettedToNull: true,
                    exportedPath_isFileName: true);
            }
        }
    }
}
