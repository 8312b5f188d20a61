/*
 * Data-only record with an emission source string, four boolean flags A to D and a LevelOfUncert
 * string.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableMRV_Report_EmissionSource : DualChanged
    {
        public string EmissionSource { get; set; }
        public bool A { get; set; }
        public bool B { get; set; }
        public bool C { get; set; }
        public bool D { get; set; }
        public string LevelOfUncert { get; set; }
    }
}
