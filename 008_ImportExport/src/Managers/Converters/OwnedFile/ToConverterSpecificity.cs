/*
 * Bundles how a converter treats an owned file: its module (PMS or DMS), its owner type, whether a
 * ship owns it, and whether ship or company exports include it.
 */
using DBServices;
using DBServices.EI.Import;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public struct ToConverterSpecificity
    {
        public enum FileModule {PMS, DMS, }

        public FileModule Module;
        public FileTypeVariants OwnerType;
        public bool IsOwnedByShip;
        public bool ExportToShip;
        public bool ExportToCompany;

        /// <summary>
        /// The parameter order differs from the field order: isOwnedByShip comes last.
        /// </summary>
        public ToConverterSpecificity(FileModule module, FileTypeVariants ownerType, bool exportToShip, bool exportToCompany, bool isOwnedByShip)
        {
            Module = module;
            OwnerType = ownerType;
            ExportToShip = exportToShip;
            ExportToCompany = exportToCompany;
            IsOwnedByShip = isOwnedByShip;
        }
    }
}
