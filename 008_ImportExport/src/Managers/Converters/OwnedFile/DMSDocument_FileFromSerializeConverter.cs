/*
 * Imports DMS document file infos as files owned by DMS documents through the generic owner-file
 * import base. The class supplies a blank DMS_DocumentFileInfo and the DMS_DocumentFile owner
 * type. Before added and modified entries are handled, it passes the whole package to
 * OldVersionConverter_2_1_14, which may rewrite the package's document file entries.
 */
using ImportExport.Managers.Converters.OldVersionConverter;
using BaseLib;
using DBServices;
using DBServices.DMS;
using DBServices.EI.Import;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public class DMSDocument_FileFromSerializeConverter : OwnerFileEntityFromSerializeConverter<DMS_DocumentFileInfo, DMS_Document>
    {
        public DMSDocument_FileFromSerializeConverter() { }

        public DMSDocument_FileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override DMS_DocumentFileInfo CreateDbEntity()
        {
            return new DMS_DocumentFileInfo();
        }

        /// <summary>
        /// The owner type selects which kind of owned file this converter handles.
        /// </summary>
        public override FileTypeVariants OwnerType
        {
            get { return FileTypeVariants.DMS_DocumentFile; }
        }

        protected override void StartActions_Added()
        {
            // The start hooks work on the whole package, not on single entries. The added hook and
            // the modified hook call different methods.
            OldVersionConverter_2_1_14.ReplaceDMSDocumentFiles_Added(Package);
        }

        protected override void StartActions_Modified()
        {
            OldVersionConverter_2_1_14.ReplaceDMSDocumentFiles_Modified(Package);
        }
    }
}
