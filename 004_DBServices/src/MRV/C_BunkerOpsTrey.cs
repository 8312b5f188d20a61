using System.Data.Entity;
using System.Linq.Expressions;
using DBServices.EDM;

namespace DBServices.MRV
{
    /// <summary>
    /// Stored by position; keep the order as it is.
    /// </summary>
    public enum MRVOperationType { Bunkering, Transfer, Remain }
    /// <summary>
    /// Kind of a voyage period: at sea in ballast, in port, at sea with cargo. Stored by position.
    /// </summary>
    public enum MRV_PeriodType { Ballast, AtPort, AtSeaCargo }
}
