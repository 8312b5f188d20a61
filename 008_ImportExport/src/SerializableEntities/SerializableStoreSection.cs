/*
 * Serializable store section tree: each node holds a name, its parent's outer id and child
 * sections.
 */
using System.Collections.Generic;

namespace ImportExport.SerializableEntities
{
    public class SerializableStoreSection : DualChanged
    {
        public string Name { get; set; }
        public int? IdParentOuter { get; set; }
        public List<SerializableStoreSection> SubSections { get; set; }
    }
}
