/*
 * Loads port rows for exchange. Every port, with its change info eagerly loaded, is offered for
 * export to ships. Lookups by Id or IDOuter use the same set and eager-load the change info only
 * when references are asked for.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.MRV;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.MRV
{
    /// <summary>
    /// Ports, kept by the company and sent to every ship.
    /// </summary>
    internal class MRV_PortLoader : IEntityOwnedByCompanyLoader<MRV_Port, mrv_Port>
    {
        protected override IQueryable<mrv_Port> GetForExportToShip(MainContext context)
        {
            return context.mrv_Ports.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<mrv_Port> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<mrv_Port> query = context.mrv_Ports;
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName);
            return query;
        }

        protected override MRV_Port CreateEntity(mrv_Port c_entity)
        {
            return new MRV_Port(c_entity);
        }

        /// <summary>
        /// The two-argument constructor also receives the context that ran the lookup; the export
        /// path builds ports from the row alone.
        /// </summary>
        protected override MRV_Port CreateEntityLoadedByIdOrIDOuter(mrv_Port c_entity, MainContext context)
        {
            return new MRV_Port(c_entity, context);
        }
    }
}
