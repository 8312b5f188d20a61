/*
 * Serializable person with a name, an active flag, a nullable IdRank and a required IdRankOuter.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializablePerson : DualChanged
    {
        public string Name { get; set; }
        public int? IdRank { get; set; }
        public int IdRankOuter { get; set; }
        public bool IsActive { get; set; }
    }
}
