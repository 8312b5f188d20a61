/*
 * Data-only class that ties an optional consumption amount to a fuel type and to a voyage period,
 * each by id.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableMRV_FuelTypeVoyagePeriod : DualChanged
    {

        public decimal? Consumption { get; set; }

        public int IdFuelTypeOuter { get; set; }

        public int? IdFuelType { get; set; }

        public int IdVoyagePeriodOuter { get; set; }

    }
}
