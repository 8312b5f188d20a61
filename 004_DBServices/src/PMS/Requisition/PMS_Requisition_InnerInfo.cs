/*
 * Wraps a company's internal comments on a requisition as a change-logged entity. A row is loaded
 * either alone by id in its own context, or together with all rows of its requisition, and each
 * comes with its change record included.
 */
namespace DBServices.PMS.Requisition
{
    using System.Collections.Generic;
    using System.Linq;
    using DBServices.EDM;
    using DBServices.UsualEntity;

    /// <summary>
    /// Внутренняя информация компании о заявке: комментарии суперинтенданта, компании-исполнителя и
    /// поставщика. It is managed by the company and is never exported or imported.
    /// </summary>
    public class PMS_Requisition_InnerInfo : ChangingEntityLogRecord<pms_Requisition_InnerInfo>
    {
        internal static string EntitySetName { get { return "pms_Requisition_InnerInfos"; } }
        internal static string EntityName { get { return "pms_Requisition_InnerInfo"; } }

        public int IdRequisition
        {
            get { return _entity.IdRequisition; }
            set { _entity.IdRequisition = value; RaisePropertyChanged(() => IdRequisition); }
        }
        public string SuperintendentComment
        {
            get { return _entity.SuperintendentComment; }
            set { _entity.SuperintendentComment = value; RaisePropertyChanged(() => SuperintendentComment); }
        }
        public string PerformerCompanyComment
        {
            get { return _entity.PerformerCompanyComment; }
            set { _entity.PerformerCompanyComment = value; RaisePropertyChanged(() => PerformerCompanyComment); }
        }
        public string ProviderComment
        {
            get { return _entity.ProviderComment; }
            set { _entity.ProviderComment = value; RaisePropertyChanged(() => ProviderComment); }
        }
        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.RequisitionInnerInfo; } }
        /// <summary>
        /// Stated here rather than derived: the company manages it, ExportImportType.None means no
        /// export or import, and the last argument marks it as owned by a ship.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity { get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.None, true); } }

        public PMS_Requisition_InnerInfo() : base(EntitySetName) { }
        public PMS_Requisition_InnerInfo(int id) : base(EntitySetName, id) { }
        internal PMS_Requisition_InnerInfo(pms_Requisition_InnerInfo entity) : base(EntitySetName, entity) { }
        internal PMS_Requisition_InnerInfo(pms_Requisition_InnerInfo entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Include loads the change record together with the row. Single throws when no row, or
            // more than one, has this id.
            _entity = _context.pms_Requisition_InnerInfos.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity GetNewChangingEntityObject() { return new PMS_Requisition_InnerInfo(); }

        /// <summary>
        /// The imitator carries only the key, the change-record id and the requisition id; the
        /// three comments are not copied.
        /// </summary>
        internal override Entity<MainContext> CreateSelfImitator()
        {
            PMS_Requisition_InnerInfo result = (PMS_Requisition_InnerInfo)GetNewEntityObject();
            result.Id = Id;
            result.IdChangeInfo = IdChangeInfo;
            result.IdRequisition = IdRequisition;
            return result;
        }

        /// <summary>Внутренняя информация заявки (со записями об изменениях)</summary>
        public static List<PMS_Requisition_InnerInfo> GetInnerInfoForRequisition(int idRequisition)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // The first ToList runs the query while the context is still open, because the
                // context is disposed on leaving the using block. The wrappers are then built from
                // the loaded rows with the constructor that takes no context. When there are no
                // rows, the result is an empty list.
                return context.pms_Requisition_InnerInfos.Include(ChangeInfoRecord.EntityName).Where(item => item.IdRequisition == idRequisition).ToList()
                    .Select(item => new PMS_Requisition_InnerInfo(item)).ToList();
            }
        }
    }
}
