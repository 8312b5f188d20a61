/*
 * Wraps a risk-level row as a MainEntity, exposing the row key as Id and its name read-only.
 */
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Уровень риска наблюдения.
    /// </summary>
    public class IAA_Risk : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_Risks"; } }

        private iaa_Risk _entity
        {
            get { return (iaa_Risk)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdRisk; }
            // Assignments are discarded.
            set { }
        }

        public string Name
        {
            get { return _entity.Name; }
        }

        internal IAA_Risk(iaa_Risk entity) : base(EntitySetName, entity) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            // Blank instance over a new, unsaved row.
            return new IAA_Risk(new iaa_Risk());
        }
    }
}
