/*
 * Holds one company inner inspection as a plain record for export, covering its identifiers,
 * names, dates, notification days, closed flag, notes, port, result, questionnaire details,
 * inspector and answer list. Every stored property is a simple public get/set pair, so
 * XmlSerializer can write and read it. The two filtered views of Answers are marked XmlIgnore and
 * have empty setters, so they are never stored and are computed each time they are read. Both
 * views read Answers directly and build a new list on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices;
using System.Xml.Serialization;
using ImportExport.Entities.Shared;

namespace ImportExport.Entities.Export
{
    public class CompanyInnerInspection
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _InspName;
        public string InspName
        {
            get { return _InspName; }
            set { _InspName = value; }
        }

        private string _Inspection;
        public string Inspection
        {
            get { return _Inspection; }
            set { _Inspection = value; }
        }

        private int _IdInspType;
        public int IdInspType
        {
            get { return _IdInspType; }
            set { _IdInspType = value; }
        }

        private DateTime _PlanDate;
        public DateTime PlanDate
        {
            get { return _PlanDate; }
            set { _PlanDate = value; }
        }
        
        /// <summary>
        /// Null means no fact date is recorded; PlanDate cannot be null and is DateTime.MinValue
        /// until set.
        /// </summary>
        private DateTime? _FactDate;
        public DateTime? FactDate
        {
            get { return _FactDate; }
            set { _FactDate = value; }
        }

        private int _NotifyDays;
        public int NotifyDays
        {
            get { return _NotifyDays; }
            set { _NotifyDays = value; }
        }

        private bool _IsClosed;
        public bool IsClosed
        {
            get { return _IsClosed; }
            set { _IsClosed = value; }
        }

        private string _Notice;
        public string Notice
        {
            get { return _Notice; }
            set { _Notice = value; }
        }

        private string _Port;
        public string Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        private string _CompanyComment;
        public string CompanyComment
        {
            get { return _CompanyComment; }
            set { _CompanyComment = value; }
        }

        private int _Result;
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        private string _IDQ;
        public string IDQ
        {
            get { return _IDQ; }
            set { _IDQ = value; }
        }

        private string _QuestionnaireVersion;
        public string QuestionnaireVersion
        {
            get { return _QuestionnaireVersion; }
            set { _QuestionnaireVersion = value; }
        }

        private string _Questionnaire;
        public string Questionnaire
        {
            get { return _Questionnaire; }
            set { _Questionnaire = value; }
        }

        private Inspector _Inspector;
        public Inspector Inspector
        {
            get { return _Inspector; }
            set { _Inspector = value; }
        }



        /// <summary>
        /// Must be set before Observations or AnswersForViewing is read, because Where throws on a
        /// null source.
        /// </summary>
        private List<CompanyObservation> _Answers;
        public List<CompanyObservation> Answers
        {
            get { return _Answers; }
            set { _Answers = value; }
        }

        /// <summary>
        /// Returns only the answers whose Observation text is not null or empty; because the list
        /// is rebuilt on each read, adding to or removing from it does not change Answers.
        /// </summary>
        [XmlIgnore]
        public List<CompanyObservation> Observations
        {
            get { return Answers.Where(item => !string.IsNullOrEmpty(item.Observation)).ToList(); }
            set { }

        }

        /// <summary>
        /// Returns only the answers flagged IsAnswer, rebuilt on each read like Observations.
        /// </summary>
        [XmlIgnore]
        public List<CompanyObservation> AnswersForViewing
        {
            get { return Answers.Where(item => item.IsAnswer).ToList(); }
            // Assignments are discarded, and the value is always recomputed from Answers.
            set { }
        }
    }
}
