/*
 * Supplies the export/import loader for document records owned by a ship. It builds the base
 * queries and filters for sending documents to the company and for loading them by Id or IDOuter,
 * and wraps each EDM row in a DMS_Document. Documents move only toward the company: the
 * ship-direction query refuses to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using DBServices.DMS;
using DBServices.UsualEntity;
using System.Data.Objects;
using System.Linq.Expressions;

namespace DBServices.EI.EntityLoaders.DMS
{
    internal class DMS_DocumentLoader : IEntityOwnedByShipLoader<DMS_Document, DBServices.EDM.dms_Document>
    {
        #region GetFor~

        /// <summary>
        /// Documents are never sent to a ship, so any call here throws NotSupportedException
        /// instead of returning an empty set.
        /// </summary>
        protected override IQueryable<dms_Document> GetForExportToShip(MainContext context)
        {
            throw new System.NotSupportedException();
        }

        protected override IQueryable<dms_Document> GetForExportToCompany(MainContext Context)
        {
            // Eager-loads the change-info record and the document titles so both come with each
            // exported document.
            return Context.dms_Documents.Include(ChangeInfoRecord.EntityName).Include(DMS_DocumentTitle.EntityName);
        }

        #endregion GetFor~

        #region GetAllForLoadingByIdOrIDOuter
        protected override IQueryable<dms_Document> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<dms_Document> objs = context.dms_Documents;

            if (loadWithReferences)
            {
                objs = objs.Include(ChangeInfoRecord.EntityName);
            }

            return objs;
        }

        protected override List<Expression<Func<dms_Document, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            List<Expression<Func<dms_Document, bool>>> conds = new List<Expression<Func<dms_Document, bool>>>();
            // A null shipId returns an empty list, so no ship filter applies; otherwise only
            // documents whose IdShip equals it match.
            if (shipId != null)
                conds.Add(item => item.IdShip == shipId.Value);
            return conds;
        }
        #endregion

        #region CreateEntity

        protected override DMS_Document CreateEntity(dms_Document c_entity)
        {
            return new DMS_Document(c_entity);
        }

        protected override DMS_Document CreateEntityLoadedByIdOrIDOuter(dms_Document c_entity, MainContext context)
        {
            return new DMS_Document(c_entity, context);
        }
        #endregion
    }
}
