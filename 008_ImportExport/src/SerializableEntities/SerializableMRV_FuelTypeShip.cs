/*
 * Data-only link to a fuel type, held as a nullable Id plus an int Outer id.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableMRV_FuelTypeShip : DualChanged
    {

        public int? IdFuelType { get; set; }

        public int IdFuelTypeOuter { get; set; }

    }
}
