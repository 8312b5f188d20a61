/*
 * Package form of a store inventory record. The Outer fields carry the sender's local ids for
 * mapping on import, and the two optional links are nullable.
 */
using System;

namespace ImportExport.SerializableEntities
{
    public class SerializableStoreInventory : ChangedEnt
    {
        public int IdStoreItemOuter { get; set; }
        public string Note { get; set; }
        public decimal Number { get; set; }
        public bool IsConsumption { get; set; }
        public DateTime Date { get; set; }
        public int? IdSpareOrderItemOuter { get; set; }
        public int? IdJobHistoryRecordOuter { get; set; }
    }
}
