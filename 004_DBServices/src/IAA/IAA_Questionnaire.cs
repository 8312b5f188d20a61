/*
 * Wraps a questionnaire row, keeps its code, version and name, and flattens its partitions into
 * one list of questions. GetFullQuestionnaire loads the questionnaire with its partitions and
 * questions in a single query and binds it to the caller's context, so Questions can be read at
 * once. GetActiveQuestionnairesByCode lists all active versions for one code in the same way.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
                // Sorts partitions by Number and keeps the order of questions within each
                // partition as the collection gives it; a new list of new wrappers is built on
                // every read.
                return _entity.iaa_QuestionnairePartitions.OrderBy(p => p.Number)
                    .SelectMany(p => p.iaa_Questions).Select(q => new IAA_Question(q)).ToList();
            }
        }

        /// <summary>
        /// Public constructor for a new questionnaire: the base gets only the set name and the row
        /// is created here.
        /// </summary>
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

        /// <summary>
        /// Анкета с данным кодом и версией, с разделами и вопросами, в данном контексте; null, если
        /// её нет в базе.
        /// </summary>
        public static IAA_Questionnaire GetFullQuestionnaire(string idq, string version, MainContext context)
        {
            // The Include path loads partitions and their questions together; if several rows
            // share code and version, FirstOrDefault returns the first one found.
            iaa_Questionnaire entity = context.iaa_Questionnaires.Include("iaa_QuestionnairePartitions.iaa_Questions")
                .FirstOrDefault(q => q.IDQ == idq && q.Version == version);
            return entity != null ? new IAA_Questionnaire(entity, context) : null;
        }

        /// <summary>
        /// Действующие анкеты с данным кодом (все версии), в данном контексте.
        /// </summary>
        public static ObservableCollection<IAA_Questionnaire> GetActiveQuestionnairesByCode(string idq, MainContext context)
        {
            // Cast to int before the query so the lambda compares the State column with a plain
            // integer.
            int active = (int)QState.Active;
            var result = new ObservableCollection<IAA_Questionnaire>();
            // Version is a string, so the order is textual: "10" sorts before "9".
            foreach (var item in context.iaa_Questionnaires.Where(q => q.IDQ == idq && q.State == active).OrderBy(q => q.Version))
                result.Add(new IAA_Questionnaire(item, context));
            return result;
        }
    }
}
