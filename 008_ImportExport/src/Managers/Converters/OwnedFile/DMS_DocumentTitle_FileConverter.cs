/*
 * Converts the file attachments of document titles. Both converters leave the work to their
 * owned-file base classes and only fix the file type. Export describes that type through a
 * specificity for the DMS module and DMS_DocumentTitleFile. Import creates the file info entity
 * and reports the same file type as its owner type.
 */
using DBServices.DMS;
using DBServices.EI;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters.OwnedFile
{
	public class DMS_DocumentTitle_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<DMS_DocumentTitleFileInfo>
	{
		public DMS_DocumentTitle_FileToSerializeConverter() { }
		public DMS_DocumentTitle_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }


		/// <summary>
		/// A new specificity object is built each time this property is read.
		/// </summary>
		protected override ToConverterSpecificity ConverterSpecificity { get { return new ToConverterSpecificity(ToConverterSpecificity.FileModule.DMS, FileTypeVariants.DMS_DocumentTitleFile, true, false, false); } }
	}

	public class DMS_DocumentTitle_FileFromSerializeConverter : OwnerFileEntityFromSerializeConverter<DMS_DocumentTitleFileInfo, DMS_DocumentTitle>
	{
		public DMS_DocumentTitle_FileFromSerializeConverter() { }
		public DMS_DocumentTitle_FileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }


		protected override DMS_DocumentTitleFileInfo CreateDbEntity() { return new DMS_DocumentTitleFileInfo(); }

		/// <summary>
		/// Must name the same file type as the export specificity, so that files written on export
		/// are picked up by this converter on import.
		/// </summary>
		public override FileTypeVariants OwnerType { get { return FileTypeVariants.DMS_DocumentTitleFile; } }
	}
}
