using System.Data.Entity;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.Dynamica;

namespace DBServices.MRV
{
    /// <summary>
    /// Stored by position; keep the order as it is.
    /// </summary>
    public enum MRVOperationType { Bunkering, Transfer, Remain }
    public enum MRV_PeriodType { Ballast, Port, AtSeaCargo }
}
