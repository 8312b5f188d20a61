/*
 * Links a file info to a job order item through pms_JobOrderItem_File rows. It supplies the link
 * set, its name and the owner's outer id, which the generic owner file info base needs. The file
 * info is managed on both sides and is exported and imported in both directions.
 */
using System.Data.Objects.DataClasses;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.FileInfo;

namespace DBServices.PMS.Requisition
{
    public class PMS_JobOrderItemFileInfo : PMS_OwnerFileInfo<pms_JobOrderItem_File>
    {
        internal static string RefEntitySetName { get { return "pms_JobOrderItem_Files"; } }
        internal static string RefEntityName { get { return "pms_JobOrderItem_File"; } }

        public override int? IDOuterOwner
        {
            get
            {
                // The owning item's IDOuter is returned only when a link exists, its item
                // reference is already loaded and the item is present; in every other case the
                // result is null.
                return (refFile != null && refFile._entity.pms_JobOrderItemReference.IsLoaded && refFile._entity.pms_JobOrderItem != null) ? refFile._entity.pms_JobOrderItem.IDOuter : new int?();
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.JobOrderItemFileInfo; } }
        internal override ChangingEntitySpecificity Specificity { get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); } }

        public PMS_JobOrderItemFileInfo() : base() { }
        public PMS_JobOrderItemFileInfo(int id) : base(id) { }
        internal PMS_JobOrderItemFileInfo(pms_FileInfo entity) : base(entity) { }
        internal PMS_JobOrderItemFileInfo(pms_FileInfo entity, MainContext context) : base(entity, context) { }

        /// <summary>
        /// Gives the base a new, empty instance of this same file info type.
        /// </summary>
        internal override ChangingEntity<pms_FileInfo> GetNewChangingIC_EntityObject() { return new PMS_JobOrderItemFileInfo(); }
        /// <summary>
        /// The link rows are reached here as a query across the whole context, and in the next
        /// method through one file info's navigation collection.
        /// </summary>
        protected internal override IQueryable<pms_JobOrderItem_File> getCollection(MainContext context) { return context.pms_JobOrderItem_Files; }
        protected internal override EntityCollection<pms_JobOrderItem_File> getCollection(pms_FileInfo entityFileInfo) { return entityFileInfo.pms_JobOrderItem_Files; }
        /// <summary>
        /// The link set name returned here matches RefEntitySetName above.
        /// </summary>
        protected internal override string getRefFileInfoEntitySetName() { return RefEntitySetName; }
    }
}
