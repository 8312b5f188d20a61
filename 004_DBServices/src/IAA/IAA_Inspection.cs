/*
 * Read-only wrapper of a reference inspection row that gives its key and its type number.
 */
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Инспекция справочника; её тип задаёт InspTypeId.
    /// </summary>
    public class IAA_Inspection : MainEntity
    {
        /// <summary>
        /// Особый вид входной инспекции судна (поле SireCompanyOther).
        /// </summary>
        public enum SpecialTypies
        {
            /// <summary>
            /// The members have no explicit values, so SIRE is 0 and Company is 1; SireCompanyOther
            /// stores these numbers, so reordering or inserting members changes what stored rows
            /// mean.
            /// </summary>
            SIRE,
            Company
        }

        internal static string EntitySetName { get { return "iaa_Inspections"; } }

        private iaa_Inspection _entity
        {
            get { return (iaa_Inspection)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdInsp; }
            set { }
        }

        public int InspTypeId
        {
            get { return _entity.InspType; }
        }

        internal IAA_Inspection(iaa_Inspection entity) : base(EntitySetName, entity) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_Inspection(new iaa_Inspection());
        }
    }
}
