/*
 * Wraps an inspector row of the EDM model as a MainEntity, passing each property straight to a
 * column of the row. IsForSHip turns the stored flag into a plain bool. One constructor takes only
 * the row. The other also takes a MainContext, so the base class gets that context together with
 * the row.
 */
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Инспектор; судовые инспекторы (IsForSHip) приходят с судна и опознаются по номеру.
    /// </summary>
    public class IAA_Inspector : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_Inspectors"; } }

        private iaa_Inspector _entity
        {
            get { return (iaa_Inspector)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdInspector; }
            set { }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; }
        }

        public string Num
        {
            get { return _entity.Num; }
            set { _entity.Num = value; }
        }

        public string Email
        {
            get { return _entity.Email; }
            set { _entity.Email = value; }
        }

        public string Telephone
        {
            // The Telephone property maps to the Tel column.
            get { return _entity.Tel; }
            set { _entity.Tel = value; }
        }

        public string Info
        {
            get { return _entity.Info; }
            set { _entity.Info = value; }
        }

        public bool IsForSHip
        {
            // Comparing with true makes a null stored value read as false; a set always stores
            // true or false.
            get { return _entity.IsForShip == true; }
            set { _entity.IsForShip = value; }
        }

        internal IAA_Inspector(iaa_Inspector entity) : base(EntitySetName, entity) { }

        /// <summary>
        /// Used where the inspector must stay tied to an existing context, for example one shared
        /// with other rows being edited.
        /// </summary>
        internal IAA_Inspector(iaa_Inspector entity, MainContext context)
            : base(EntitySetName, entity, context, true) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            // Blank instance over a new, unsaved row, built with the context-free constructor.
            return new IAA_Inspector(new iaa_Inspector());
        }
    }
}
