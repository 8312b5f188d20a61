/*
 * Serializable store location that adds only a name to DualChanged.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializableStoreLocation : DualChanged
    {
        public string Name { get; set; }
    }
}
