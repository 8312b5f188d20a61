using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EDM;
using DBServices.EI.EntityLoaders;
using System.Linq.Expressions;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.PMS
{
    /// <summary>
    /// Selects job spare links for export and loads them on import, restricted to the vessel that
    /// owns the job.
    /// </summary>
    class PMS_Job_SpareLoader : IEntityOwnedByShipLoader<PMS_Job_Spare, pms_Job_Spare>
    {
        protected override IQueryable<pms_Job_Spare> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Job_Spare> GetForExportToShip(MainContext context)
        {            
            // Ship-bound exports also need the change info of the template spare link, which the
            // time conditions below read.
            return getForExportWithCommonReference(context)
                .Include(PMS_TJob_Spare.EntityName + "." + ChangeInfoRecord.EntityName);
        }

        protected override List<Expression<Func<pms_Job_Spare, bool>>> GetConditionsForExportToShip(EIArgs args)
        {            
            //условие:
            //1) корпус соответствует текущему блоку пакета или пакет пустой (с корпусом null)
            //2) запись создана в текущем пакете
            //ИЛИ
            //1) корпус соответствует текущему блоку пакета или пакет пустой (с корпусом null)
            List<Expression<Func<pms_Job_Spare, bool>>> conditionList = new List<Expression<Func<pms_Job_Spare, bool>>>();
            // Without a ship id no ship filter is added, so links for all ships qualify.
            if (args.IdShip.HasValue) conditionList.Add(item => item.pms_Job.IdShip == args.IdShip.Value);
            // Links made from a template are held back until that template changed before the
            // current package date.
            conditionList.Add(item => item.pms_TJob_Spare == null || item.pms_TJob_Spare.C_ChangeInfo.ModifyDate < args.CurrentPackageDate);


            //условие по времени:
            //запись не экспортировалась ранее или
            //запись имеет связанные даты из пакетов импорта, создания
            //если запись создана не в пакете, то она в любом случае будет передана в пакете
            if (args.LastPackageDate.HasValue)
                conditionList.Add(item => !item.C_ChangeInfo.ExportDate.HasValue || item.C_ChangeInfo.ExportDate < item.C_ChangeInfo.ModifyDate || (item.pms_TJob_Spare != null && item.pms_TJob_Spare.C_ChangeInfo.ModifyDate > args.LastPackageDate.Value));
            return conditionList;
        }

        private System.Data.Objects.ObjectQuery<pms_Job_Spare> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Job_Spares
                .Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Spare_Ship.EntityName)
                .Include(PMS_Job.EntityName);
        }
        
        protected override IQueryable<pms_Job_Spare> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            System.Data.Objects.ObjectQuery<pms_Job_Spare> query = context.pms_Job_Spares;
            // References are included only when asked, to keep plain existence checks light.
            if (loadWithReferences) query = query.Include(ChangeInfoRecord.EntityName).Include(PMS_TJob_Spare.EntityName);
            return query;
        }

        //Для загрузки по IDOuter необходимо проверить, что запись загружается для текущего корпуса
        protected override List<Expression<Func<pms_Job_Spare, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            List<Expression<Func<pms_Job_Spare, bool>>> conditionList = new List<Expression<Func<pms_Job_Spare, bool>>>();
            if (shipId.HasValue) conditionList.Add(item => item.pms_Job.IdShip == shipId.Value);
            return conditionList;
        }
        
        #region create entity instance

        protected override PMS_Job_Spare CreateEntity(pms_Job_Spare c_entity)
        {
            return new PMS_Job_Spare(c_entity);
        }

        protected override PMS_Job_Spare CreateEntityLoadedByIdOrIDOuter(pms_Job_Spare c_entity, MainContext context)
        {
            PMS_Job_Spare entity = new PMS_Job_Spare(c_entity, context);
            // этот фрагмент нужен для того, чтобы перед обновлением сущности по ее Id или IDOuter, oldcopy создавалась в новом контексте
            entity.OldCopy = new PMS_RefSpare_OldCopy(entity);
            return entity;
        }

        #endregion

        protected internal override void SaveByImportInTransact(PMS_Job_Spare entity, ref List<UsedContext> listUsedContext)
        {
            //Сохраняются ссылки, для сущности сохраняет корень агрегата
            base.SaveByImportInTransact(entity, ref listUsedContext);

            if (entity.OldCopy is PMS_EntityOldCopy)
            {
                var _OldCopy = entity.OldCopy as PMS_EntityOldCopy;
                // Id 0 means the old copy has not been stored yet, so it is added only once.
                if (_OldCopy.Id == 0) _OldCopy.AddInTransact(ref listUsedContext);
            }
        }
    }
}
