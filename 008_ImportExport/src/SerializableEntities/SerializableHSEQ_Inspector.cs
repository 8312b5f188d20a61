/*
 * Data-only class holding four free-text strings for an inspector, added to whatever DualChanged
 * provides.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableHSEQ_Inspector : DualChanged
    {
        public string Name { get; set; }

        public string Email { get; set; }

        public string Tel { get; set; }

        public string Info { get; set; }
    }
}
