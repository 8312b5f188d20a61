/*
 * Carries one store item in a package: its spare, location and store section links, a note, the
 * two decimal amounts Number and NumberMinAdditionaly, and an active flag.
 */
using DBServices;

namespace ImportExport.SerializableEntities
{
    public class SerializableStoreItem : DualChanged
    {
        public int? IdSpare { get; set; }
        public int IdSpareOuter { get; set; }
        public int? IdLocationOuter { get; set; }
        public int? IdStoreSectionOuter { get; set; }
        public string Note { get; set; }
        public decimal Number { get; set; }
        public decimal NumberMinAdditionaly { get; set; }
        public bool IsActive { get; set; }
    }
}
