using DBServices;
using DBServices.EI.Export;
using DBServices.Files;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.FileContentConverter
{
    /// <summary>
    /// Content of files attached to an owner (requisition, document, settings ...): the file type
    /// is the owner converter's, not found from the entity type.
    /// </summary>
    public class FileOwnerContentToSerializeConverter<DbE> : FileContentToSerializeConverter<DbE>
        where DbE : IChangingEntity, IChangingEntityFileInfo
    {
        private readonly FileTypeVariants _TypeVariant;

        public FileOwnerContentToSerializeConverter(ExportManager exportManager, SerializablePackage package, FileTypeVariants typeVariant)
            :
            base(exportManager, package)
        {
            _TypeVariant = typeVariant;
        }

        protected override FileTypeVariants GetTypeVariant()
        {
            return _TypeVariant;
        }
    }
}
