/*
 * Supplies a loader for document partitions owned by the company. Exports to ships include each
 * partition's change info and, beyond the base conditions, only partitions flagged
 * IsForVesselDocumentation. Loading by id or outer id includes change info only when asked, and
 * the factories wrap each row in a DMS_Partition, with the context when loaded by id.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.DMS
{
    /// <summary>
    /// Partitions of the documents, kept by the company. Only those of the vessel documentation go
    /// to the ships: the company's own documents stay at the company.
    /// </summary>
    internal class DMS_PartitionLoader : IEntityOwnedByCompanyLoader<DBServices.DMS.DMS_Partition, dms_Partition>
    {
        protected override IQueryable<dms_Partition> GetForExportToShip(MainContext context)
        {
            return context.dms_Partitions.Include(ChangeInfoRecord.EntityName);
        }

        protected override List<Expression<Func<dms_Partition, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            List<Expression<Func<dms_Partition, bool>>> conds = base.GetConditionsForExportToShip(args);
            // A partition with the flag false is never exported to a ship, whatever the base
            // conditions allow; the title and title-file loaders apply the same flag through their
            // links.
            conds.Add(item => item.IsForVesselDocumentation);
            return conds;
        }

        protected override IQueryable<dms_Partition> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<dms_Partition> query = context.dms_Partitions;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override DBServices.DMS.DMS_Partition CreateEntity(dms_Partition c_entity)
        {
            return new DBServices.DMS.DMS_Partition(c_entity);
        }

        protected override DBServices.DMS.DMS_Partition CreateEntityLoadedByIdOrIDOuter(dms_Partition c_entity, MainContext context)
        {
            return new DBServices.DMS.DMS_Partition(c_entity, context);
        }
    }
}
