/*
 * Data-only fuel type record with two names, a decimal emission factor and an active flag.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableMRV_FuelType : DualChanged
    {
        public string Name { get; set; }
        public string ShortName { get; set; }

        public decimal EmissionFactor { get; set; }

        public bool IsActive { get; set; }

    }
}
