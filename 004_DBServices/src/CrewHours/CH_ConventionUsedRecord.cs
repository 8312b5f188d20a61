using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.CrewHours
{
    /// <summary>
    /// Record that a marine convention was put in use for the crew hours journal; the latest one
    /// is in force. The ship keeps the records and sends them one way to the company.
    /// </summary>
    public class CH_ConventionUsedRecord : ChangingEntity<ch_ConventionUsedRecord>
    {
        internal static string EntitySetName { get { return "ch_ConventionUsedRecords"; } }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.ConventionUsedRecord; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, true);
            }
        }

        public CH_ConventionUsedRecord() : base(EntitySetName) { }
        internal CH_ConventionUsedRecord(ch_ConventionUsedRecord entity) : base(EntitySetName, entity) { }

        internal override ChangingEntity<ch_ConventionUsedRecord> GetNewChangingIC_EntityObject()
        {
            return new CH_ConventionUsedRecord();
        }

        /// <summary>
        /// The record put in use last (the highest key), with its change info; null when there is none.
        /// </summary>
        public static CH_ConventionUsedRecord GetCurrent()
        {
            using (var context = CreateCurrentContext())
            {
                var record = context.ch_ConventionUsedRecords.Include(ChangeInfoRecord.EntityName)
                    .OrderByDescending(item => item.Id).FirstOrDefault();
                return record == null ? null : new CH_ConventionUsedRecord(record);
            }
        }
    }
}
