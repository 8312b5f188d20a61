/*
 * Data-only port record with a name and two boolean flags.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableMRV_Port : DualChanged
    {
        public string Name { get; set; }
        public bool IsEC { get; set; }
        public bool IsActive { get; set; }
    }
}
