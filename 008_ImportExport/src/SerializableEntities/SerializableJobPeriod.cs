/*
 * Job period linking a job and an optional object counter, each by a nullable local id and an
 * outer id. Notification and Period each hold a decimal plus separate year, month and day parts,
 * beside an optional UnitDate.
 */
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializableJobPeriod : DualChanged
    {
        public int? IdJob { get; set; }
        public int IdJobOuter { get; set; }
        public int? IdObjCounter { get; set; }
        public int? IdObjCounterOuter { get; set; }
        public decimal? Notification { get; set; }
        public int? Notification_Y { get; set; }
        public int? Notification_M { get; set; }
        public int? Notification_D { get; set; }
        public decimal? Period { get; set; }
        public int? Period_Y { get; set; }
        public int? Period_M { get; set; }
        public int? Period_D { get; set; }
        public UnitDateValue? UnitDate { get; set; }
    }
}
