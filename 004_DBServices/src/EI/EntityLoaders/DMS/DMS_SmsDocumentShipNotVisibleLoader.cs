/*
 * Tells the generic ship-owned loader how to query the rows that record which SMS documents are
 * hidden on which ship. Export to a ship loads each row with its change-info record and its SMS
 * document, narrowed to the requested ship when one is given. For company export it supplies no
 * query. For loading by id or outer id, references are included only on request, the ship filter
 * applies only when a ship id is given, and wrappers are built either from the row alone or bound
 * to the loading context.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.DMS;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.UsualEntity;

#endregion

namespace DBServices.EI.EntityLoaders.DMS
{
    class DMS_SmsDocumentShipNotVisibleLoader : IEntityOwnedByShipLoader<DMS_SmsDocumentShipNotVisible,
                                                    dms_smsDocument_Ship_NotVisible>
    {
        #region Loading for export

        protected override IQueryable<dms_smsDocument_Ship_NotVisible> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<dms_smsDocument_Ship_NotVisible, bool>>>
            GetConditionsForExportToShip(EIArgs args)
        {
            // The base conditions are kept and a ship filter is added only when a ship is given;
            // without IdShip, rows for every ship pass.
            var result = base.GetConditionsForExportToShip(args);
            if (args.IdShip != null)
                result.Add(item => item.IdShip == args.IdShip.Value);
            return result;
        }

        protected override IQueryable<dms_smsDocument_Ship_NotVisible> GetForExportToCompany(MainContext context)
        {
            // Supplies no query for export to the company.
            return null;
        }

        #endregion

        #region Loading Common part

        /// <summary>
        /// Includes the change-info record and the SMS document by their entity names, so both load
        /// in the same query as each row.
        /// </summary>
        private ObjectQuery<dms_smsDocument_Ship_NotVisible> getForExportWithCommonReference(MainContext context)
        {
            return context.dms_smsDocument_Ship_NotVisibles
                .Include(ChangeInfoRecord.EntityName)
                .Include(DMS_SmsDocument.EntityName);
        }

        #endregion

        #region Methods for LoadEntityByIdentifier method

        protected override IQueryable<dms_smsDocument_Ship_NotVisible> GetAllForLoadingByIdOrIDOuter(
            MainContext context, bool loadWithReferences)
        {
            // Declared as ObjectQuery because Include is an ObjectQuery method in this Entity
            // Framework API.
            ObjectQuery<dms_smsDocument_Ship_NotVisible> result = context.dms_smsDocument_Ship_NotVisibles;
            if (loadWithReferences)
                result = result.Include(ChangeInfoRecord.EntityName);
            return result;
        }

        protected override List<Expression<Func<dms_smsDocument_Ship_NotVisible, bool>>>
            GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            // An empty list puts no restriction on the rows; with shipId 5, only rows whose IdShip
            // is 5 match.
            var result = new List<Expression<Func<dms_smsDocument_Ship_NotVisible, bool>>>();
            if (shipId != null)
                result.Add(item => item.IdShip == shipId.Value);
            return result;
        }

        protected override DMS_SmsDocumentShipNotVisible CreateEntity(dms_smsDocument_Ship_NotVisible c_entity)
        {
            return new DMS_SmsDocumentShipNotVisible(c_entity);
        }

        protected override DMS_SmsDocumentShipNotVisible CreateEntityLoadedByIdOrIDOuter(
            dms_smsDocument_Ship_NotVisible c_entity, MainContext context)
        {
            // Unlike CreateEntity, the wrapper keeps the context the row was loaded with.
            return new DMS_SmsDocumentShipNotVisible(c_entity, context);
        }

        #endregion
    }
}
