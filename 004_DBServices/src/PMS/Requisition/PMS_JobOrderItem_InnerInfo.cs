/*
 * Keeps the superintendent's comment and the performer company's comment for one job order item as
 * a change-tracked log record. It is company-managed and is never exported or imported. Each
 * property setter writes to the underlying row and raises a change notification. Loading by id
 * opens a new context and eager-loads the change-info record.
 */
namespace DBServices.PMS.Requisition
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using DBServices.EDM;
    using DBServices.UsualEntity;

    public class PMS_JobOrderItem_InnerInfo : ChangingEntityLogRecord<pms_JobOrderItem_InnerInfo>
    {
        internal static string EntitySetName { get { return "pms_JobOrderItem_InnerInfos"; } }
        internal static string EntityName { get { return "pms_JobOrderItem_InnerInfo"; } }
        public string SuperintendentComment
        {
            get { return _entity.SuperintendentComment; }
            // The changed property is passed to RaisePropertyChanged as a lambda expression rather
            // than as a string.
            set { _entity.SuperintendentComment = value; RaisePropertyChanged(() => SuperintendentComment); }
        }
        public string PerformerCompanyComment
        {
            get { return _entity.PerformerCompanyComment; }
            set { _entity.PerformerCompanyComment = value; RaisePropertyChanged(() => PerformerCompanyComment); }
        }
        public int IdJobOrderItem
        {
            get { return _entity.IdJobOrderItem; }
            set { _entity.IdJobOrderItem = value; RaisePropertyChanged(() => IdJobOrderItem); }
        }
        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.RequisitionInnerInfo; } }
        internal override ChangingEntitySpecificity Specificity { get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.None, true); } }

        public PMS_JobOrderItem_InnerInfo() : base(EntitySetName) { }
        public PMS_JobOrderItem_InnerInfo(int id) : base(EntitySetName, id) { }
        internal PMS_JobOrderItem_InnerInfo(pms_JobOrderItem_InnerInfo entity) : base(EntitySetName, entity) { }
        internal PMS_JobOrderItem_InnerInfo(pms_JobOrderItem_InnerInfo entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Single throws unless exactly one row has this Id.
            _entity = _context.pms_JobOrderItem_InnerInfos.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity GetNewChangingEntityObject() { return new PMS_JobOrderItem_InnerInfo(); }
        /// <summary>
        /// Builds a fresh object of this type that carries only this record's Id and IdChangeInfo,
        /// without the comments or IdJobOrderItem.
        /// </summary>
        internal override Entity<MainContext> CreateSelfImitator()
        {
            ChangingEntity result = GetNewEntityObject() as ChangingEntity;
            result.Id = Id;
            result.IdChangeInfo = IdChangeInfo;
            return result;
        }
    }
}
