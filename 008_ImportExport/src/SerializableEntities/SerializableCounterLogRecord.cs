/*
 * Serializable counter log entry: a readout date, a value and a reset flag, with an outer record
 * id and two counter ids.
 */
using System;

namespace ImportExport.SerializableEntities
{
    public class SerializableCounterLogRecord : ChangedEnt
    {
        public int IdCounterLogRecordOuter { get; set; }
        public int? IdCounter { get; set; }
        public int IdCounterOuter { get; set; }
        public DateTime ReadoutDate { get; set; }
        public bool IsReset { get; set; }
        public decimal Value{ get; set; }
    }
}
