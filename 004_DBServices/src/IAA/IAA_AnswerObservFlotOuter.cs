/*
 * Wraps one answer or observation row of an inspection that the ship itself opens and sends to the
 * company, so nearly every field is writable, the number included. The import manager adds new
 * rows with AddAnswObservation, which uses this EntitySetName, and marks rows deleted with
 * DeleteAnswObservation. The related question is wrapped once and cached, while IdQuestion works
 * on the stored foreign key.
 */
using System;
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Ответ или наблюдение входной инспекции судна (её проводят на судне сторонние инспекторы).
    /// Номер записи даёт судно, поэтому ключ - судно и номер.
    /// </summary>
    public class IAA_AnswerObservFlotOuter : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_AnswerFlotOuters"; } }

        private iaa_AnswerFlotOuter _entity
        {
            get { return (iaa_AnswerFlotOuter)_entityObj; }
            set { _entityObj = value; }
        }

        /// <summary>
        /// Cache for Question, filled on the first read or by the setter; the IdQuestion setter
        /// leaves it as it is, so a later change made through IdQuestion is not seen by Question or
        /// ID.
        /// </summary>
        private IAA_Question _question;

        public override int Id
        {
            get { return _entity.IdAnswer; }
            // Writable because the ship assigns the answer number; the value goes straight into
            // IdAnswer.
            set { _entity.IdAnswer = value; }
        }

        public int IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; }
        }

        public int IdInsp
        {
            get { return _entity.IdInsp; }
            set { _entity.IdInsp = value; }
        }

        public int? IdQuestion
        {
            get { return _entity.IdQuestion; }
            set { _entity.IdQuestion = value; }
        }

        public IAA_Question Question
        {
            get
            {
                // Wraps the related row only once; if no question is related, the cache stays null
                // and the check runs again on the next read.
                if (_question == null && _entity.iaa_Question != null)
                    _question = new IAA_Question(_entity.iaa_Question);
                return _question;
            }
            set
            {
                _question = value;
                // Only the foreign key changes here, not the entity's iaa_Question navigation;
                // null clears it, as for an observation with no question.
                _entity.IdQuestion = value != null ? value.Id : (int?)null;
            }
        }

        /// <summary>
        /// Обозначение вопроса в анкете.
        /// </summary>
        public string ID
        {
            get { return Question != null ? Question.ID : null; }
        }

        public string AnswerText
        {
            get { return _entity.AnswerText; }
            set { _entity.AnswerText = value; }
        }

        public AnswerChoice? AnswerChoice
        {
            get { return (AnswerChoice?)_entity.AnswerChoice; }
            // Stored as a nullable int: a null choice stays null and an enum value is written as
            // its number.
            set { _entity.AnswerChoice = (int?)value; }
        }

        public string Comment
        {
            get { return _entity.AnswerComment; }
            set { _entity.AnswerComment = value; }
        }

        public string Observation
        {
            get { return _entity.Observation; }
            set { _entity.Observation = value; }
        }

        public string Reason
        {
            get { return _entity.Reason; }
            set { _entity.Reason = value; }
        }

        public string CorrectAction
        {
            get { return _entity.CorrectAction; }
            set { _entity.CorrectAction = value; }
        }

        public string Warning
        {
            get { return _entity.Warning; }
            set { _entity.Warning = value; }
        }

        public string ReasonOper
        {
            get { return _entity.ReasonOper; }
        }

        public string CorrectActionOper
        {
            get { return _entity.CorrectActionOper; }
        }

        public string WarningOper
        {
            get { return _entity.WarningOper; }
        }

        public string BestPI
        {
            get { return _entity.BestPI; }
            set { _entity.BestPI = value; }
        }

        public DateTime? ClosedTillDate
        {
            get { return _entity.ClosedTillDate; }
            set { _entity.ClosedTillDate = value; }
        }

        /// <summary>
        /// Дата закрытия, поставленная на судне.
        /// </summary>
        public DateTime? ClosedDateShip
        {
            // Maps the entity's ClosedDate column, which in the inner answer holds the company's
            // date instead.
            get { return _entity.ClosedDate; }
            set { _entity.ClosedDate = value; }
        }

        public int? IdRisk
        {
            get { return _entity.IdRisk; }
            set { _entity.IdRisk = value; }
        }

        /// <summary>
        /// Ответственный, названный на судне (текстом).
        /// </summary>
        public string ResponsibleNameShip
        {
            get { return _entity.Responsible; }
            set { _entity.Responsible = value; }
        }

        public IAA_AnswerObservFlotOuter() : base(EntitySetName)
        {
            // Gives a fresh unsaved row with no context; it reaches the database only after being
            // added to a context, as AddAnswObservation in the import manager does.
            _entity = new iaa_AnswerFlotOuter();
        }

        internal IAA_AnswerObservFlotOuter(iaa_AnswerFlotOuter entity, MainContext context)
            : base(EntitySetName, entity, context, true) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_AnswerObservFlotOuter();
        }
    }
}
