using System.Linq.Expressions;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity;
using System.Data.SqlClient;
using DBServices.UsualEntity;
using DBServices.PMS;
using DBServices.HSEQ;
using System.Transactions;
using DBServices.JCS;
using DBServices.EDM;
using DBServices.MRV;
using DBServices.Services;

namespace DBServices.PMS
{
    /// <summary>
    /// The entity must be both versioned and owned by a ship, so the handler can raise a deletion
    /// command for that ship.
    /// </summary>
    public delegate void CreateRemovingCommandIfRequired<CEntity>(CEntity entity)
        where CEntity : PMS_IChangingEntityExpansion, PMS_IIsOwnedByShip;
}
