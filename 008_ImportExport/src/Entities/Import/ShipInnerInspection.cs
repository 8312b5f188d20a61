/*
 * Holds one inspection record and its list of answers. The Observations and AnswersForViewing
 * properties are read-only views that filter Answers, and their setters discard any value
 * assigned. Answers must be set before either view is read, because LINQ's Where throws on a null
 * source.
 */
namespace ImportExport.Entities.Import
{
    using ImportExport.Entities.Shared;
    using System;
    using System.Linq;
    using System.Xml.Serialization;

    public class ShipInnerInspection
    {
        public int Id { get; set; }
        public string InspName { get; set; }
        public string Inspection { get; set; }
        public int IdInspType { get; set; }
        public DateTime PlanDate { get; set; }
        public DateTime? FactDate { get; set; }
        public int NotifyDays { get; set; }
        public bool IsClosed { get; set; }
        public string Notice { get; set; }
        public string Port { get; set; }
        public bool IsCompany { get; set; }
        public bool IsSire { get; set; }
        public string IDQ { get; set; }
        public string QuestionnaireVersion { get; set; }
        public string Questionnaire { get; set; }
        public int Result { get; set; }

        public Inspector Inspector { get; set; }

        /// <summary>
        /// XmlIgnore keeps the derived lists out of XML serialization, so only Answers is written.
        /// Each read builds a new list holding only the entries whose Observation is non-empty.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<ShipInnerObservation> Observations
        {
            get { return this.Answers.Where(item => !string.IsNullOrEmpty(item.Observation)).ToList(); }
            set { }
        }

        [XmlIgnore]
        public System.Collections.Generic.List<ShipInnerObservation> AnswersForViewing
        {
            // Keeps only the entries flagged IsAnswer. Each call returns a fresh list, so adding
            // to it does not change Answers.
            get { return this.Answers.Where(item => item.IsAnswer).ToList(); }
            set { }
        }

        public System.Collections.Generic.List<ShipInnerObservation> Answers { get; set; }
    }
}
