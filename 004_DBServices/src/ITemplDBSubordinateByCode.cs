/*
 * Separate interface, with no inheritance link to IC_TemplDBSubordinate, pairing the same nullable
 * code and version properties with GetContext.
 */
using System;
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
    public interface ITemplDBSubordinateByCode
    {
        Int32? templdb_Code { get; set; }
        Int32? templdb_Version { get; set; }
        MainContext GetContext();
    }
}
