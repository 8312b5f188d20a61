/*
 * Serializable counter with a name, an active flag, partition and type references, and its list of
 * object counters. The partition and type each have a plain id and an *Outer id; IdTypeOuter is
 * the only one of these that cannot be null.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities.Main;

namespace ImportExport.SerializableEntities
{
    public class SerializableCounter : DualChanged
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public int? IdPartition { get; set; }
        public int? IdPartitionOuter { get; set; }
        public int? IdType { get; set; }
        public int IdTypeOuter { get; set; }

        public List<SerializableObjectCounter> ObjectCounters { get; set; }
    }
}
