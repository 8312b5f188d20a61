/*
 * Wraps a questionnaire question row as a MainEntity, exposing the row key as Id and the read-only
 * text designation ID.
 */
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Вопрос раздела анкеты; ID - его обозначение в анкете.
    /// </summary>
    public class IAA_Question : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_Questions"; } }

        private iaa_Question _entity
        {
            get { return (iaa_Question)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdQuestion; }
            // Assignments are discarded; the key comes from the row.
            set { }
        }

        public string ID
        {
            get { return _entity.ID; }
        }

        internal IAA_Question(iaa_Question entity) : base(EntitySetName, entity) { }

        /// <summary>
        /// Blank instance over a new, unsaved row.
        /// </summary>
        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_Question(new iaa_Question());
        }
    }
}
