/*
 * Wraps one answer or observation row of a company-planned inner inspection and exposes it mostly
 * read-only. Only the fields the ship fills in (Reason, CorrectAction, Warning, ClosedDateShip,
 * ResponsibleNameShip) write back to the entity. Instances come from
 * IAA_InspectionFlotInner.AnswersObservetions, which passes its own context. Every property reads
 * or writes the wrapped iaa_AnswerFlotInner directly, so changes stay in that context until it is
 * saved.
 */
using System;
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Ответ или наблюдение внутренней (компанейской) инспекции судна. Ответ по вопросу анкеты
    /// имеет IdQuestion; наблюдение - непустой текст Observation.
    /// </summary>
    public class IAA_AnswerObservFlotInner : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_AnswerFlotInners"; } }

        /// <summary>
        /// Typed view of the base class's _entityObj; the setter replaces the wrapped row, so every
        /// property then follows the new one.
        /// </summary>
        private iaa_AnswerFlotInner _entity
        {
            get { return (iaa_AnswerFlotInner)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdAnswer; }
            set { }
        }

        public int? IdQuestion
        {
            get { return _entity.IdQuestion; }
        }

        /// <summary>
        /// Обозначение вопроса в анкете.
        /// </summary>
        public string ID
        {
            // Null when no question row is related, as for a pure observation, so callers must
            // allow a null designation.
            get { return _entity.iaa_Question != null ? _entity.iaa_Question.ID : null; }
        }

        public string AnswerText
        {
            get { return _entity.AnswerText; }
        }

        public AnswerChoice? AnswerChoice
        {
            get { return (AnswerChoice?)_entity.AnswerChoice; }
        }

        public string Comment
        {
            get { return _entity.AnswerComment; }
        }

        public string Observation
        {
            get { return _entity.Observation; }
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
        }

        public DateTime? ClosedTillDate
        {
            get { return _entity.ClosedTillDate; }
        }

        /// <summary>
        /// Дата закрытия, поставленная компанией.
        /// </summary>
        public DateTime? ClosedDateCompany
        {
            // Maps the entity's ClosedDate column, while ClosedDateShip has its own column; in
            // IAA_AnswerObservFlotOuter the ClosedDate column holds the ship's date instead.
            get { return _entity.ClosedDate; }
        }

        /// <summary>
        /// Дата закрытия, поставленная на судне.
        /// </summary>
        public DateTime? ClosedDateShip
        {
            get { return _entity.ClosedDateShip; }
            set { _entity.ClosedDateShip = value; }
        }

        public int? IdRisk
        {
            get { return _entity.IdRisk; }
        }

        public IAA_Risk Risk
        {
            // Builds a new wrapper on each read, so two reads of Risk give distinct objects over
            // the same row; null when no risk row is related.
            get { return _entity.iaa_Risk != null ? new IAA_Risk(_entity.iaa_Risk) : null; }
        }

        public Responsible ResponsibleCompany
        {
            get { return _entity.C_Responsible != null ? new Responsible(_entity.C_Responsible) : null; }
        }

        /// <summary>
        /// Ответственный, названный на судне (текстом).
        /// </summary>
        public string ResponsibleNameShip
        {
            get { return _entity.ResponsibleShip; }
            set { _entity.ResponsibleShip = value; }
        }

        internal IAA_AnswerObservFlotInner(iaa_AnswerFlotInner entity, MainContext context)
            : base(EntitySetName, entity, context, true) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            // The blank copy holds a new unsaved row and no context.
            return new IAA_AnswerObservFlotInner(new iaa_AnswerFlotInner(), null);
        }
    }
}
