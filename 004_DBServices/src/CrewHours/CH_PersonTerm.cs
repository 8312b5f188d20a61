/*
 * Wraps a person's term of service row, with its start and optional end. Terms can be loaded by id
 * with their change info, or listed for a person in the order they start. A term made by id owns
 * its context; listed terms are built from rows of a context that is disposed before the list is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.CrewHours
{
    /// <summary>
    /// Term of service of a person in the crew hours journal, from DateFrom to DateTo (open while
    /// null). The ship keeps the terms and sends them one way to the company.
    /// </summary>
    public class CH_PersonTerm : ChangingEntity<ch_PersonTerm>
    {
        internal static string EntitySetName { get { return "ch_PersonTerms"; } }
        internal static string EntityName { get { return "ch_PersonTerm"; } }

        public int IdPerson
        {
            get { return _entity.IdPerson; }
            set { _entity.IdPerson = value; RaisePropertyChanged(() => IdPerson); }
        }

        public DateTime DateFrom
        {
            get { return _entity.DateFrom; }
            // DateFrom is the sort key of GetAllForPerson, so changing it moves the term in later
            // listings.
            set { _entity.DateFrom = value; RaisePropertyChanged(() => DateFrom); }
        }

        public DateTime? DateTo
        {
            get { return _entity.DateTo; }
            set { _entity.DateTo = value; RaisePropertyChanged(() => DateTo); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.PersonTerm; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, true);
            }
        }

        public CH_PersonTerm() : base(EntitySetName) { }
        public CH_PersonTerm(int id) : base(EntitySetName, id) { }
        internal CH_PersonTerm(ch_PersonTerm entity) : base(EntitySetName, entity) { }
        internal CH_PersonTerm(ch_PersonTerm entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            // Single throws InvalidOperationException when no term has the id. The change-info
            // record is loaded with the row, and the context stays with the entity until
            // DisposeContext.
            _context = CreateCurrentContext();
            _entity = _context.ch_PersonTerms.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<ch_PersonTerm> GetNewChangingIC_EntityObject()
        {
            return new CH_PersonTerm();
        }

        /// <summary>
        /// The terms of the person, in the order they began.
        /// </summary>
        public static List<CH_PersonTerm> GetAllForPerson(int idPerson)
        {
            var result = new List<CH_PersonTerm>();
            using (var context = CreateCurrentContext())
            {
                // Terms are sorted by DateFrom ascending, so the earliest start comes first. Terms
                // with the same start have no set order, and a person with no terms gives an empty
                // list.
                foreach (var item in context.ch_PersonTerms.Where(i => i.IdPerson == idPerson).OrderBy(i => i.DateFrom))
                    result.Add(new CH_PersonTerm(item));
            }
            return result;
        }
    }
}
