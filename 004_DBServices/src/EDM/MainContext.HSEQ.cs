/*
 * Adds lazily created entity sets for the inspection tables to the same context. Each property
 * returns the cached ObjectSet when its field is set; otherwise it creates the set by name and
 * stores it, so one context reuses a single set object per table. All sets here are internal, and
 * there are no AddTo methods, so inserts go through the sets themselves.
 */
namespace DBServices.EDM
{
    using System.Data.Objects;

    /// <summary>
    /// Entity sets of the inspections module (HSEQ): inspection names, inspectors, inspections, their observations, plans and file links.
    /// </summary>
    public partial class MainContext
    {
        internal ObjectSet<hseq_InspectionName> hseq_InspectionNames
        {
            // The name string must match the set's name in the entity container; CreateObjectSet
            // throws on an unknown name.
            get { return _hseq_InspectionNames ?? (_hseq_InspectionNames = CreateObjectSet<hseq_InspectionName>("hseq_InspectionNames")); }
        }
        private ObjectSet<hseq_InspectionName> _hseq_InspectionNames;

        internal ObjectSet<hseq_Inspector> hseq_Inspectors
        {
            get { return _hseq_Inspectors ?? (_hseq_Inspectors = CreateObjectSet<hseq_Inspector>("hseq_Inspectors")); }
        }
        private ObjectSet<hseq_Inspector> _hseq_Inspectors;

        internal ObjectSet<hseq_Inspection> hseq_Inspections
        {
            get { return _hseq_Inspections ?? (_hseq_Inspections = CreateObjectSet<hseq_Inspection>("hseq_Inspections")); }
        }
        private ObjectSet<hseq_Inspection> _hseq_Inspections;

        internal ObjectSet<hseq_Observation> hseq_Observations
        {
            get { return _hseq_Observations ?? (_hseq_Observations = CreateObjectSet<hseq_Observation>("hseq_Observations")); }
        }
        private ObjectSet<hseq_Observation> _hseq_Observations;

        internal ObjectSet<hseq_InspectionPlan> hseq_InspectionPlans
        {
            get { return _hseq_InspectionPlans ?? (_hseq_InspectionPlans = CreateObjectSet<hseq_InspectionPlan>("hseq_InspectionPlans")); }
        }
        private ObjectSet<hseq_InspectionPlan> _hseq_InspectionPlans;

        /// <summary>
        /// The file links of inspections and of observations are separate sets, one per owner type.
        /// </summary>
        internal ObjectSet<hseq_Inspection_File> hseq_Inspection_Files
        {
            get { return _hseq_Inspection_Files ?? (_hseq_Inspection_Files = CreateObjectSet<hseq_Inspection_File>("hseq_Inspection_Files")); }
        }
        private ObjectSet<hseq_Inspection_File> _hseq_Inspection_Files;

        internal ObjectSet<hseq_Observation_File> hseq_Observation_Files
        {
            get { return _hseq_Observation_Files ?? (_hseq_Observation_Files = CreateObjectSet<hseq_Observation_File>("hseq_Observation_Files")); }
        }
        private ObjectSet<hseq_Observation_File> _hseq_Observation_Files;
    }
}
