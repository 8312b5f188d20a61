/*
 * Gives the base file-content export converter an exporter for company-owned file data sent to a
 * ship, and refuses to run outside the company module.
 */
using System;

using BaseLib;

using DBServices;
using DBServices.Files;
using DBServices.EI.Export;
using DBServices.EI.Export.Exporters.FileData;

using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters.FileContentConverter
{
    public class CompanyFileOwnerContentToSerializeConverter<DbE> : FileOwnerContentToSerializeConverter<DbE>
        where DbE : IChangingEntity, IChangingEntityFileInfo
    {
        public CompanyFileOwnerContentToSerializeConverter(ExportManager exportManager, SerializablePackage package, FileTypeVariants typeVariant)
            :
            base(exportManager, package, typeVariant)
        { }

        protected override IFileDataExporter<DbE> GetExporter()
        {
            // Any module other than Company gets an exception instead of an exporter, so this
            // converter can only work in the company application.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
                return DBExportManager.GetOwnedByCompanyFileDataExporterToShip<DbE>();
            throw new Exception("This operation not allowed!");
        }
    }
}
