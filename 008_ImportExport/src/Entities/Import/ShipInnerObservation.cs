using System;

namespace ImportExport.Entities.Import
{
    /// <summary>
    /// Answer or observation of an inspection held on the ship, as the ship packet carries it. Id
    /// (int, the ship's number of the record) and ID (string, the question's designation) are
    /// separate properties.
    /// </summary>
    public class ShipInnerObservation
    {
        public int Id { get; set; }
        public string ID { get; set; }
        public bool IsAnswer { get; set; }
        public string AnswerText { get; set; }
        public DBServices.AnswerChoice? AnswerChoice { get; set; }
        public string AnswerComment { get; set; }
        public string Observation { get; set; }
        public string Reason { get; set; }
        public string CorrectAction { get; set; }
        public string Warning { get; set; }
        public string BestPI { get; set; }
        public string Responsible { get; set; }
        public int? IdRisk { get; set; }
        public DateTime? ClosedTillDate { get; set; }
        public DateTime? ClosedDateShip { get; set; }
    }
}
