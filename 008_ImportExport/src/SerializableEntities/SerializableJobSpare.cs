/*
 * Carries a required spare quantity with spare and owner identifiers for serialization.
 */
using DBServices;

namespace ImportExport.SerializableEntities
{
    public class SerializableJobSpare : DualChanged
    {
        public decimal RequiredNumber { get; set; }
        /// <summary>
        /// Nullable, while its Outer counterpart is a plain int and always holds a value.
        /// </summary>
        public int? IdSpare { get; set; }
        public int IdSpareOuter { get; set; }

        public int? IdSpareOwner { get; set; }
        public int IdSpareOwnerOuter { get; set; }
    }
}
