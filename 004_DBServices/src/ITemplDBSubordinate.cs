/*
 * Contract for entities that expose a read-only Id and a change flag, can add themselves inside a
 * caller's transaction, save, and detach from or return their main context.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Data.SqlClient;
using DBServices.UsualEntity;
using DBServices.PMS;
using System.Transactions;
using DBServices.EDM;
using DBServices.Services;
using DBServices.HSEQ;
using DBServices.MRV;

namespace DBServices
{
    public interface ITemplDBSubordinate
    {
        #region ReadOnly properties

        Int32 Id { get; }

        Boolean WasPropertiesValuesChanged { get; }

        #endregion

        /// <summary>
        /// The ref list follows the Dynamica replace methods' pattern: callers collect the contexts
        /// used so they can accept and dispose them afterwards.
        /// </summary>
        void AddInTransact(ref List<UsedContext> listUsedContext);
        bool Save();
        /// <summary>
        /// The context argument is optional and defaults to null.
        /// </summary>
        MainContext DetachEntityFromContext(MainContext context = null); 
        MainContext GetContext();

    }

    /// <summary>
    /// Adds a read-write change-info record to the base contract.
    /// </summary>
    public interface ITemplDBSubordinateWithChangeInfo : ITemplDBSubordinate
    { 
        #region Properties
        ChangeInfoRecord ChangeInfo { get; set; }
        #endregion
    }
}
