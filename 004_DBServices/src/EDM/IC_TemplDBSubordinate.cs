/*
 * Interface exposing a read-write nullable code and version pair for implementing entities.
 */
using System;
using System.Data.Entity;
using System.Linq.Expressions;


using DBServices.UsualEntity;
using DBServices.HSEQ;
using DBServices.MRV;



namespace DBServices.EDM
{
    public interface IC_TemplDBSubordinate
    {
        Int32? templdb_Code { get; set; }
        Int32? templdb_Version { get; set; }
    }
}
