/*
 * Pairs a file table kind with the owner file type. The owner type selects one converter's entries
 * in the package's shared owner-file lists.
 */
using DBServices;

namespace ImportExport.Managers.Converters
{
    public struct FileConverterSpecificity
    {
       
        public enum FileTable {PMS,DMS}


        public FileConverterSpecificity.FileTable Table;
        public FileTypeVariants OwnerType;


        public FileConverterSpecificity(FileConverterSpecificity.FileTable table, FileTypeVariants ownerType)
        {
            Table = table;
            OwnerType = ownerType;
        }
    }
}
