/*
 * Data-only class for one period of a voyage, tied to it by the non-nullable IdVoyageOuter. It
 * holds a required start time, an optional end time and optional decimal measures for distance,
 * cargo and fuel. The start and end ports are each kept as a nullable id pair, free text and an
 * optional EC flag. Every optional value is nullable, so a missing value stays distinct from zero.
 */
namespace ImportExport.SerializableEntities
{
    using System;


    public class SerializableMRV_VoyagePeriod : DualChanged
    {

        public string DescriptionCompany { get; set; }

        public string DescriptionShip { get; set; }

        public int PeriodType { get; set; }

        public bool IsMRV { get; set; }

        public string PortEndOther { get; set; }

        public string PortStartOther { get; set; }

        public DateTime DateTimeStart { get; set; }

        public DateTime? DateTimeEnd { get; set; }

        public decimal? Distance { get; set; }

        public decimal? AmountOfCargo { get; set; }

        public decimal? HeatFuel { get; set; }

        public decimal? DynamicFuel { get; set; }

        public bool? IsPortEndOtherEC { get; set; }
        
        public bool? IsPortStartOtherEC { get; set; }

        public int? DurationInHours { get; set; }

        public decimal? CargoVolume { get; set; }

        public int IdVoyageOuter { get; set; }

        public int? IdPortStart { get; set; }

        public int? IdPortStartOuter { get; set; }

        public int? IdPortEnd { get; set; }

        public int? IdPortEndOuter { get; set; }


    }
}
