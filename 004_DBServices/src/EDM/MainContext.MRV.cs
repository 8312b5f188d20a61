/*
 * Adds internal, lazily created entity sets for the voyage and emission tables, plus one wrapper
 * for a stored procedure. Each set property creates its ObjectSet by name on first read and keeps
 * it in the field declared just after it. The wrapper passes one input value and one
 * caller-supplied output parameter to ExecuteFunction, which runs the mapped function import
 * against the store.
 */
namespace DBServices.EDM
{
    using System.Data.Objects;

    /// <summary>
    /// Entity sets of the voyages and emissions module (MRV): ports, fuel types, voyages, their periods and fuel, emission sources.
    /// </summary>
    public partial class MainContext
    {
        internal ObjectSet<mrv_Port> mrv_Ports
        {
            // As with every set here, reads after the first return the same object for the life of
            // the context.
            get { return _mrv_Ports ?? (_mrv_Ports = CreateObjectSet<mrv_Port>("mrv_Ports")); }
        }
        private ObjectSet<mrv_Port> _mrv_Ports;

        internal ObjectSet<mrv_FuelType> mrv_FuelTypes
        {
            get { return _mrv_FuelTypes ?? (_mrv_FuelTypes = CreateObjectSet<mrv_FuelType>("mrv_FuelTypes")); }
        }
        private ObjectSet<mrv_FuelType> _mrv_FuelTypes;

        internal ObjectSet<mrv_FuelType_Ship> mrv_FuelType_Ships
        {
            get { return _mrv_FuelType_Ships ?? (_mrv_FuelType_Ships = CreateObjectSet<mrv_FuelType_Ship>("mrv_FuelType_Ships")); }
        }
        private ObjectSet<mrv_FuelType_Ship> _mrv_FuelType_Ships;

        internal ObjectSet<mrv_Voyage> mrv_Voyages
        {
            get { return _mrv_Voyages ?? (_mrv_Voyages = CreateObjectSet<mrv_Voyage>("mrv_Voyages")); }
        }
        private ObjectSet<mrv_Voyage> _mrv_Voyages;

        internal ObjectSet<mrv_VoyagePeriod> mrv_VoyagePeriods
        {
            get { return _mrv_VoyagePeriods ?? (_mrv_VoyagePeriods = CreateObjectSet<mrv_VoyagePeriod>("mrv_VoyagePeriods")); }
        }
        private ObjectSet<mrv_VoyagePeriod> _mrv_VoyagePeriods;

        internal ObjectSet<mrv_FuelType_VoyagePeriod> mrv_FuelType_VoyagePeriods
        {
            get { return _mrv_FuelType_VoyagePeriods ?? (_mrv_FuelType_VoyagePeriods = CreateObjectSet<mrv_FuelType_VoyagePeriod>("mrv_FuelType_VoyagePeriods")); }
        }
        private ObjectSet<mrv_FuelType_VoyagePeriod> _mrv_FuelType_VoyagePeriods;

        internal ObjectSet<mrv_Report_EmissionSource> mrv_Report_EmissionSources
        {
            get { return _mrv_Report_EmissionSources ?? (_mrv_Report_EmissionSources = CreateObjectSet<mrv_Report_EmissionSource>("mrv_Report_EmissionSources")); }
        }
        private ObjectSet<mrv_Report_EmissionSource> _mrv_Report_EmissionSources;

        /// <summary>
        /// Stored procedure CountFuelConsumptionByVoyagePeriod: the fuel consumed in the voyage
        /// period row idFuelTypeVoyagePeriod, returned through the output parameter consumption.
        /// </summary>
        public int CountFuelConsumptionByVoyagePeriod(int idFuelTypeVoyagePeriod, ObjectParameter consumption)
        {
            // The caller must create consumption as an ObjectParameter with the procedure's output
            // name and type, and then read its Value after this returns. The returned int is the
            // count of rows affected that the store reports, not the consumption. The input
            // parameter's name must match the function import's parameter.
            return base.ExecuteFunction("CountFuelConsumptionByVoyagePeriod", new ObjectParameter("idFuelTypeVoyagePeriod", idFuelTypeVoyagePeriod), consumption);
        }
    }
}
