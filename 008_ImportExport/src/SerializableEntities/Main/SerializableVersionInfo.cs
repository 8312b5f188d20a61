/*
 * Holds two integer lists describing package versions; the constructor starts both empty rather
 * than null, so callers can add to them at once.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities.Main
{
    public class SerializableVersionInfo
    {
        public List<int> VersionNumberList { get; set; }
        public List<int> MinVersionNumberForImportList { get; set; }

        public SerializableVersionInfo()
        {
            VersionNumberList = new List<int>();
            MinVersionNumberForImportList = new List<int>();
        }
    }
}
