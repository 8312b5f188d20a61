using System.Data.Entity;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.Dynamica;

namespace DBServices.HSEQ
{
    public enum InspectionState
    {
        /// <summary>
        /// Declared in workflow order, from editing through export to closing.
        /// </summary>
        Edit, ReadyForExport, Closed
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
