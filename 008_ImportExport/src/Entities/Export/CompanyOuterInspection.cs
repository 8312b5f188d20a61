/*
 * Holds one outer inspection for export: its planned and actual dates, the closed flag and notes,
 * plus the list of its observations.
 */
using System;
using System.Collections.Generic;

namespace ImportExport.Entities.Export
{
    public class CompanyOuterInspection
    {
        public int Id { get; set; }
        public string CompanyComment { get; set; }
        public string InspName { get; set; }
        public string Inspection { get; set; }
        public DateTime PlanDate { get; set; }
        public DateTime? FactDate { get; set; }
        public bool IsClosed { get; set; }
        public string Notice { get; set; }

        public List<CompanyOuterObservation> Observations { get; set; }
    }
}
