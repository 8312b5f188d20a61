/*
 * Links a file info to a spare order item through pms_SpareOrderItem_File rows. It supplies the
 * link set, its name and the owner's outer id, which the generic owner file info base needs. The
 * file info is managed on both sides and is exported and imported in both directions.
 */
using System.Data.Objects.DataClasses;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.FileInfo;

namespace DBServices.PMS.Requisition
{
    public class PMS_SpareOrderItemFileInfo : PMS_OwnerFileInfo<pms_SpareOrderItem_File>
    {
        internal static string RefEntitySetName { get { return "pms_SpareOrderItem_Files"; } }
        internal static string RefEntityName { get { return "pms_SpareOrderItem_File"; } }

        public override int? IDOuterOwner
        {
            get 
            {
                // The spare order item's IDOuter is returned only when a link exists, its item
                // reference is already loaded and the item is present; in every other case the
                // result is null.
                return (refFile != null && refFile._entity.pms_SpareOrderItemReference.IsLoaded && refFile._entity.pms_SpareOrderItem != null) ? refFile._entity.pms_SpareOrderItem.IDOuter : new int?();
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.SpareOrderItemFileInfo; } }
        internal override ChangingEntitySpecificity Specificity { get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); } }

        public PMS_SpareOrderItemFileInfo() : base() { }
        public PMS_SpareOrderItemFileInfo(int id) : base(id) { }
        internal PMS_SpareOrderItemFileInfo(pms_FileInfo entity) : base(entity) { }
        internal PMS_SpareOrderItemFileInfo(pms_FileInfo entity, MainContext context) : base(entity, context) { }

        /// <summary>
        /// Gives the base a new, empty instance of this same file info type.
        /// </summary>
        internal override ChangingEntity<pms_FileInfo> GetNewChangingIC_EntityObject() { return new PMS_SpareOrderItemFileInfo(); }
        /// <summary>
        /// The link rows come either from a query across the whole context or, in the next method,
        /// from one file info's navigation collection.
        /// </summary>
        protected internal override IQueryable<pms_SpareOrderItem_File> getCollection(MainContext context) { return context.pms_SpareOrderItem_Files; }
        protected internal override EntityCollection<pms_SpareOrderItem_File> getCollection(pms_FileInfo entityFileInfo) { return entityFileInfo.pms_SpareOrderItem_Files; }
        /// <summary>
        /// The link set name returned here matches RefEntitySetName above.
        /// </summary>
        protected internal override string getRefFileInfoEntitySetName() { return RefEntitySetName; }
    }
}
