using System.Data.Entity;
using System.Linq.Expressions;
using DBServices.EDM;

namespace DBServices.HSEQ
{
    public enum InspectionState
    {
        /// <summary>
        /// Declared in workflow order: editing, then (once ready for export) closing of the
        /// observations, then closed.
        /// </summary>
        Editing, ObservationClosing, Closed
    }

    public enum ObservationType
    {
        Nonconformity, Observation
    }

    public enum InspectionType
    {
        External, Internal
    }
}
