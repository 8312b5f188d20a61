using System;

namespace ImportExport.Managers.Import
{
    /// <summary>
    /// Immutable set of import parameters; every value is fixed in the constructor.
    /// </summary>
    public class ImportArgs
    {
        public DateTime Date { get; private set; }

        /// <summary>
        /// Count for objects for 1 response
        /// </summary>
        public int PageLength { get; private set; }

        /// <summary>
        /// Count for commands for 1 response
        /// </summary>
        public int CommandPageLength { get; private set; }

        /// <summary>
        /// Package which import
        /// </summary>
        public int PackageId { get; private set; }

        /// <summary>
        /// Nullable ship id, matching the nullable ship id ImportManager passes to the package
        /// service.
        /// </summary>
        public int? ShipId { get; private set; }

        /// <summary>
        /// Version of the program that made the package, for converters that read older forms.
        /// </summary>
        public VersionInfoManager VersionManager { get; private set; }

        public ImportArgs(DateTime date, int pageLength, int commandPageLength, int packageId, int? shipId, VersionInfoManager versionManager = null)
        {
            VersionManager = versionManager;
            Date = date;
            PageLength = pageLength;
            CommandPageLength = commandPageLength;
            PackageId = packageId;
            ShipId = shipId;
        }
    }
}
