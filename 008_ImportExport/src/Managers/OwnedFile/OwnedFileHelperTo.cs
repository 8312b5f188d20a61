 /*
  * Holds the to-file converters that OwnedFileInitializer builds for one export manager and
  * package, and runs them for one direction. The company methods use converters flagged
  * ExportToShip, and the ship methods use those flagged ExportToCompany.
  */
 using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.SerializableEntities;
using DBServices.EI.Export;
using System.Linq;
using System.Collections.Generic;

namespace ImportExport.Managers.OwnedFile
{
    /// <summary>
    /// Class for convertation to files (to folders of packages) for Company
    /// </summary>
    public class OwnedFileHelperTo
    {
        List<IToFileConverter> ToFileConverters;

        public OwnedFileHelperTo(ExportManager dbExportManager, SerializablePackage package)
        {
            ToFileConverters = OwnedFileInitializer.GetToFileConverters(dbExportManager, package);
        }

        #region Export

        /// <summary>
        /// Get data from DB to package
        /// </summary>
        public bool LoadForCompany(bool isRealExport)
        {
            // Any stops at the first converter whose Load returns true, so later converters in the
            // list are not loaded. The result is false when no converter returns true or the
            // filter leaves none; the other three methods behave the same way.
            return ToFileConverters.Where(i => i.ExportToShip).Any(i => i.Load( isRealExport));
        }

        public bool LoadForShip(bool isRealExport)
        {
            return ToFileConverters.Where(i => i.ExportToCompany).Any(i => i.Load(isRealExport));
        }

        public bool ExportContentForCompany(bool isRealExport)
        {
            return ToFileConverters.Where(i => i.ExportToShip).Any(i => i.ExportContent(isRealExport));
        }

        public bool ExportContentForShip(bool isRealExport)
        {
            return ToFileConverters.Where(i => i.ExportToCompany).Any(i => i.ExportContent(isRealExport));
        }

        #endregion Export

        public IToFileConverter GetToFileConverter(FileTypeVariants type)
        {
            // SingleOrDefault returns null when no converter has this owner type and throws
            // InvalidOperationException when more than one does.
            return ToFileConverters.Where(i => i.OwnerType == type).SingleOrDefault();
        }
    }
}
