using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Анкета: код IDQ и версия определяют её; вопросы лежат в её разделах.
    /// </summary>
    public class IAA_Questionnaire : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_Questionnaires"; } }

        private iaa_Questionnaire _entity
        {
            get { return (iaa_Questionnaire)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdQuestionnaire; }
            set { }
        }

        public string IDQ
        {
            get { return _entity.IDQ; }
            set { _entity.IDQ = value; }
        }

        public string Version
        {
            get { return _entity.Version; }
            set { _entity.Version = value; }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; }
        }

        /// <summary>
        /// Вопросы всех разделов, по порядку разделов.
        /// </summary>
        public List<IAA_Question> Questions
        {
            get
            {
                return _entity.iaa_QuestionnairePartitions.OrderBy(p => p.Number)
                    .SelectMany(p => p.iaa_Questions).Select(q => new IAA_Question(q)).ToList();
            }
        }

        public IAA_Questionnaire() : base(EntitySetName)
        {
            _entity = new iaa_Questionnaire();
        }

        internal IAA_Questionnaire(iaa_Questionnaire entity, MainContext context)
            : base(EntitySetName, entity, context, true) { }

        internal IAA_Questionnaire(iaa_Questionnaire entity) : base(EntitySetName, entity) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_Questionnaire();
        }
    }
}
