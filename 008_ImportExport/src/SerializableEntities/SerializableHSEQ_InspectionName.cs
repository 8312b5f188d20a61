/*
 * Data-only class with a name, an integer type code and four boolean flags, added to whatever
 * DualChanged provides.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableHSEQ_InspectionName : DualChanged
    {
        public string Name { get; set; }

        public int Type { get; set; }

        public bool IsSIRE { get; set; }

        public bool IsFlotInspection { get; set; }

        public bool IsShowInPlan { get; set; }

        public bool IsActive { get; set; }
    }
}
