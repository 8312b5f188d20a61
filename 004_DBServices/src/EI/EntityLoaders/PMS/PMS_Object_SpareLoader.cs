/*
 * Selects object–spare links for export, loads them for import with an old copy attached, and
 * stores that copy when an imported link is saved. Both directions share one query with change
 * info, ship spare and object. Ship-bound export also loads the linked pms_TObject_Spare with its
 * change info and filters on that record's dates. A link loaded by id or outer id gets a
 * PMS_RefSpare_OldCopy built from it, and the import save later adds that copy if it has no Id
 * yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.UsualEntity;
using DBServices.PMS;
using System.Data.Objects;

namespace DBServices.EI.EntityLoaders.PMS
{
    internal class PMS_Object_SpareLoader : IEntityOwnedByShipLoader<PMS_Object_Spare, EDM.pms_Object_Spare>
    {
        #region Переопределенные методы: для экспорта
        protected override IQueryable<pms_Object_Spare> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }
        protected override IQueryable<pms_Object_Spare> GetForExportToShip(MainContext context)
        {
           // Ship-bound export also pulls the linked pms_TObject_Spare and its change info, which
           // the date conditions read.
           return getForExportWithCommonReference(context)
               .Include(string.Format("{0}.{1}", PMS_TObject_Spare.EntityName, ChangeInfoRecord.EntityName));    
        }

        protected override List<Expression<Func<pms_Object_Spare, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // The list starts empty rather than from base.GetConditionsForExportToShip, so the
            // base conditions are not part of it.
            var conditionList = new List<Expression<Func<pms_Object_Spare, bool>>>();
            if (args.IdShip.HasValue) conditionList.Add(item => item.pms_Object.IdShip == args.IdShip.Value);
            // A link is held back while its pms_TObject_Spare was modified at or after
            // CurrentPackageDate; a link with no such record always passes this test.
            conditionList.Add(item => item.pms_TObject_Spare == null || item.pms_TObject_Spare.C_ChangeInfo.ModifyDate < args.CurrentPackageDate);
            // With a previous package date, a link is exported when it was never exported, was
            // modified after its last export, or its pms_TObject_Spare changed after
            // LastPackageDate. For example, a link exported on day 10 and modified on day 8 fails
            // the first two clauses, but a pms_TObject_Spare modified on day 12 with the last
            // package on day 11 still sends it.
            if (args.LastPackageDate.HasValue) conditionList.Add(item => !item.C_ChangeInfo.ExportDate.HasValue ||
                    item.C_ChangeInfo.ExportDate < item.C_ChangeInfo.ModifyDate ||
                    (item.pms_TObject_Spare != null && item.pms_TObject_Spare.C_ChangeInfo.ModifyDate > args.LastPackageDate.Value)
                    ); 
            return conditionList;
        }

        private ObjectQuery<pms_Object_Spare> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Object_Spares.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Spare_Ship.EntityName)
                .Include(PMS_Object.EntityName);
        }
        #endregion

        #region Переопределенные методы: для загрузки см. Loader
        protected override IQueryable<pms_Object_Spare> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            var query = context.pms_Object_Spares as ObjectQuery<pms_Object_Spare>;
            // With references, the pms_TObject_Spare is loaded as well as change info.
            if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName).Include(PMS_TObject_Spare.EntityName);
            return query;
        }
        protected override List<Expression<Func<pms_Object_Spare, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditionList = new List<Expression<Func<pms_Object_Spare, bool>>>();
            if (shipId.HasValue) conditionList.Add(item => item.pms_Object.IdShip == shipId.Value);
            return conditionList;
        }
        #endregion

        #region Переопределенные методы: для создания сущностей   
        protected override PMS_Object_Spare CreateEntity(pms_Object_Spare c_entity)
        {
            return new PMS_Object_Spare(c_entity);
        }
        protected override PMS_Object_Spare CreateEntityLoadedByIdOrIDOuter(pms_Object_Spare c_entity, MainContext context)
        {
            PMS_Object_Spare newEntity = new PMS_Object_Spare(c_entity, context);
            // Each link found by id or outer id gets an old copy created from it, and
            // SaveByImportInTransact adds that copy later if it still has Id 0.
            newEntity.OldCopy = new PMS_RefSpare_OldCopy(newEntity);
            return newEntity;
        } 
        #endregion

        #region Переопределенные методы: импорт
        /// <summary>
        /// Saves the link through the base import first, then adds its old copy in the same
        /// transaction.
        /// </summary>
        protected internal override void SaveByImportInTransact(PMS_Object_Spare entity, ref List<UsedContext> listUsedContext)
        {
            //устанавливаем значение связанной информации 
            base.SaveByImportInTransact(entity, ref listUsedContext);

            //попытка сохранить старую копию (sm3661.2.0) 
            if(entity.OldCopy is PMS_EntityOldCopy)
            {
               PMS_EntityOldCopy oldCopy = entity.OldCopy as PMS_EntityOldCopy; 
               // Id 0 marks a copy not yet stored, so a copy with any other Id, or an OldCopy that
               // is not a PMS_EntityOldCopy, is not written here.
               if(oldCopy.Id == 0)
                   oldCopy.AddInTransact(ref listUsedContext) ; //TRICK: вызываем Add но вместо Save, т.к. AddInTransact и SaveInTransact реализованы одинаково и используется одинаковое условие (см. TRANSACTION)
            } 
        }
        #endregion
    }
}
