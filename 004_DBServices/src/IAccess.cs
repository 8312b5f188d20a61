/*
 * Abstract entity base that demands an IdUser property and forwards each constructor to
 * MainEntity; the context-taking one passes false as the fourth base argument.
 */
using System.Data.Objects.DataClasses;
using DBServices.EDM;
using BaseLib;

namespace DBServices
{
    public abstract class IAccess : MainEntity
    {
        public abstract int IdUser { get; set; }

        #region Constructors

        public IAccess(string EntitySetName) : base(EntitySetName) { }
        public IAccess(string EntitySetName, int id) : base(EntitySetName, id) { }
        internal IAccess(string EntitySetName, EntityObject entity) : base(EntitySetName, entity) { }
        internal IAccess(string EntitySetName, EntityObject entity, MainContext context)
            : base(EntitySetName, entity, context, false) { }
        #endregion

    }
}
