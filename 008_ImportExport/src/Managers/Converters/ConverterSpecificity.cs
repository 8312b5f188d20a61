/*
 * Bundles the per-converter flags for which side exports an entity, whether the ship owns it, and
 * which projects it belongs to.
 */
using static BaseLib.CommonProgrammInfo;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    public struct ConverterSpecificity
    {
        public bool IsOwnedByShip;
        public bool ExportToShip;
        public bool ExportToCompany;
        public List<ProjectName> Projects;

        /// <summary>
        /// Parameters come in a different order from the fields: export-to-ship, export-to-company,
        /// then owned-by-ship, then projects.
        /// </summary>
        public ConverterSpecificity(bool exportToShip, bool exportToCompany, bool isOwnedByShip, List<ProjectName> projects)
        {
            ExportToShip = exportToShip;
            ExportToCompany = exportToCompany;
            IsOwnedByShip = isOwnedByShip;
            Projects = projects;
        }
    }
}
