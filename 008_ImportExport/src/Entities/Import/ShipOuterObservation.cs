using System;

namespace ImportExport.Entities.Import
{
    /// <summary>
    /// The ship's answer to an observation of a company inspection, as the ship packet carries it.
    /// </summary>
    public class ShipOuterObservation
    {
        public int Id { get; set; }
        public string Reason { get; set; }
        public string CorrectAction { get; set; }
        public string Warning { get; set; }
        public string Responsible { get; set; }
        public DateTime? ClosedDateShip { get; set; }
    }
}
