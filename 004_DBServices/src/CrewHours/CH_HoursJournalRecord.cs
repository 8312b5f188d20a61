/*
 * Wraps one crew hours journal row of a person so it can be loaded, edited through change-raising
 * properties, and listed by person. A record made by id owns a fresh context holding its row and
 * change info. Records from GetAllForPerson are built from rows of a context that is closed before
 * they are returned, so they carry no context of their own.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.CrewHours
{
    /// <summary>
    /// Record of the working hours of a person in the crew hours journal. The ship keeps the
    /// journal and sends it one way to the company.
    /// </summary>
    public class CH_HoursJournalRecord : ChangingEntity<ch_HoursJournalRecord>
    {
        internal static string EntitySetName { get { return "ch_HoursJournalRecords"; } }
        internal static string EntityName { get { return "ch_HoursJournalRecord"; } }

        public int IdPerson
        {
            get { return _entity.IdPerson; }
            // Writing IdPerson goes straight to the row, and RaisePropertyChanged marks the entity
            // as changed until a save resets the flag.
            set { _entity.IdPerson = value; RaisePropertyChanged(() => IdPerson); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.HoursJournalRecord; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // A new specificity object is built on every read.
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, true);
            }
        }

        public CH_HoursJournalRecord() : base(EntitySetName) { }
        public CH_HoursJournalRecord(int id) : base(EntitySetName, id) { }
        internal CH_HoursJournalRecord(ch_HoursJournalRecord entity) : base(EntitySetName, entity) { }
        internal CH_HoursJournalRecord(ch_HoursJournalRecord entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            // Replaces the base loading by key: the record owns this context, and the change-info
            // record is loaded with the row. Single throws InvalidOperationException when no row
            // has the id.
            _context = CreateCurrentContext();
            _entity = _context.ch_HoursJournalRecords.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<ch_HoursJournalRecord> GetNewChangingIC_EntityObject()
        {
            return new CH_HoursJournalRecord();
        }

        /// <summary>
        /// The journal records of the person.
        /// </summary>
        public static IEnumerable<CH_HoursJournalRecord> GetAllForPerson(int idPerson)
        {
            var result = new List<CH_HoursJournalRecord>();
            using (var context = CreateCurrentContext())
            {
                // The query runs while the loop enumerates it, so the list must be filled before
                // the context is disposed. No change info is included here, and a person with no
                // records gives an empty list, not null.
                foreach (var item in context.ch_HoursJournalRecords.Where(i => i.IdPerson == idPerson))
                    result.Add(new CH_HoursJournalRecord(item));
            }
            return result;
        }
    }
}
