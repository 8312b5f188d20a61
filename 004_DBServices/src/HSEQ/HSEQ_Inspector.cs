/*
 * Wraps one directory row of inspectors, whose property setters write straight to the underlying
 * entity and raise change notifications. A single inspector is loaded by id, together with its
 * change-info record, into a context the object keeps. List and usage queries open their own
 * short-lived context instead.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.HSEQ
{
    /// <summary>
    /// Inspector or auditor of the directory. The company keeps the directory and sends it one way
    /// to the ships.
    /// </summary>
    public class HSEQ_Inspector : ChangingEntity<hseq_Inspector>
    {
        #region Properties

        /// <summary>
        /// Entity set name that every constructor hands to the base class.
        /// </summary>
        internal static string EntitySetName { get { return "hseq_Inspectors"; } }
        internal static string EntityName { get { return "hseq_Inspector"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public string Email
        {
            get { return _entity.Email; }
            set { _entity.Email = value; RaisePropertyChanged(() => Email); }
        }

        /// <summary>
        /// Phone number.
        /// </summary>
        public string Tel
        {
            get { return _entity.Tel; }
            set { _entity.Tel = value; RaisePropertyChanged(() => Tel); }
        }

        /// <summary>
        /// Additional information.
        /// </summary>
        public string Info
        {
            get { return _entity.Info; }
            set { _entity.Info = value; RaisePropertyChanged(() => Info); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.hseq_Inspector; }
        }

        /// <summary>
        /// A new object is built on each read: the company manages these rows, and they are
        /// exported one way only.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, false);
            }
        }

        #endregion

        #region Constructors

        public HSEQ_Inspector() : base(EntitySetName) { }
        public HSEQ_Inspector(int id) : base(EntitySetName, id) { }
        internal HSEQ_Inspector(hseq_Inspector entity) : base(EntitySetName, entity) { }
        internal HSEQ_Inspector(hseq_Inspector entity, MainContext context) : base(EntitySetName, entity, context) { }

        /// <summary>
        /// The context opened here is kept in _context for later saves, and the change-info record
        /// is loaded with the row; Single throws when no row has this id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.hseq_Inspectors.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        /// <summary>
        /// Gives base code a blank object of this same type to fill.
        /// </summary>
        internal override ChangingEntity<hseq_Inspector> GetNewChangingIC_EntityObject()
        {
            return new HSEQ_Inspector();
        }

        #endregion

        /// <summary>
        /// All inspectors ordered by Name; the objects are built without a context because it is
        /// disposed when the using block ends.
        /// </summary>
        public static List<HSEQ_Inspector> GetAll()
        {
            var result = new List<HSEQ_Inspector>();
            using (var context = CreateCurrentContext())
            {
                foreach (var item in context.hseq_Inspectors.OrderBy(i => i.Name))
                    result.Add(new HSEQ_Inspector(item));
            }
            return result;
        }

        /// <summary>
        /// True when an inspection names this inspector.
        /// </summary>
        public static bool IfInspectorUsedInInspections(int idInspector)
        {
            // The query runs in its own context, which is disposed as soon as Any returns.
            using (var context = CreateCurrentContext())
            {
                return context.hseq_Inspections.Any(i => i.IdInspector == idInspector);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
