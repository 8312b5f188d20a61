/*
 * Exports DMS document file infos through the generic owner-file export base. The only setting
 * here is how those files are routed.
 */
using DBServices.DMS;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public class DMSDocument_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<DMS_DocumentFileInfo>
    {
        public DMSDocument_FileToSerializeConverter() { }

        public DMSDocument_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        /// <summary>
        /// A new settings object is built on each read. It pairs the DMS file module with the
        /// DMS_DocumentFile type and enables export toward the ship only, with the file not owned
        /// by the ship.
        /// </summary>
        protected override ToConverterSpecificity ConverterSpecificity
        {
            get
            {
                // Document files go from the company to the ship only and belong to the company,
                // like the title files.
                return new ToConverterSpecificity(
                    ToConverterSpecificity.FileModule.DMS,
                    FileTypeVariants.DMS_DocumentFile,
                    exportToShip: true,
                    exportToCompany: false,
                    isOwnedByShip: false);
            }
        }
    }
}
