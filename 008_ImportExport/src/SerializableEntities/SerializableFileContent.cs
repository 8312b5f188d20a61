namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// A file whose content travels in the package's files folder as FileTypeId_FileId plus the
    /// extension; FileTypeId is the FileTypeVariants value and FileType its name.
    /// </summary>
    public class SerializableFileContent
    {
        public int FileId { get; set; }
        public int FileTypeId { get; set; }
        public string FileType { get; set; }
        public string FileExtension { get; set; }
    }
}
