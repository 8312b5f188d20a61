/*
 * Extends PMS_IOldCopy with a read-only Id and an AddInTransact that records used contexts in a
 * caller-owned list passed by ref.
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

namespace DBServices.PMS
{
    public interface PMS_IEntityOldCopy : PMS_IOldCopy
    {
        /// <summary>
        /// The new keyword hides the Id of the inherited interface with this get-only declaration.
        /// </summary>
        new Int32 Id { get; }

        #region Методы

        void AddInTransact(ref List<UsedContext> listUsedContext);

        #endregion

    }
}
