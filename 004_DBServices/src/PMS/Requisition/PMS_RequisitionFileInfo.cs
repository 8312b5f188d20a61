/*
 * Wraps file-info records that are linked to requisitions through pms_Requisition_File link rows,
 * on top of the generic owner file-info base. The overrides give the base class the link rows,
 * either as a query over a context or as the collection on one file-info entity, plus the link
 * entity set name and a blank instance. GetFilesForRequisition opens its own context, finds the
 * link rows for one requisition and wraps the file-info entity of each.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.FileInfo;

namespace DBServices.PMS.Requisition
{
    public class PMS_RequisitionFileInfo : PMS_OwnerFileInfo<pms_Requisition_File>
    {
        internal static string RefEntitySetName { get => nameof(MainContext.pms_Requisition_Files); }
        internal static string RefEntityName { get => nameof(pms_Requisition_File); }

        /// <summary>
        /// The requisition is read only when its reference is already loaded and non-null;
        /// otherwise this gives null even if the file is linked.
        /// </summary>
        public override int? IDOuterOwner => refFile?._entity.pms_RequisitionReference.IsLoaded == true
                                                && refFile?._entity.pms_Requisition != null
                                                ? refFile._entity.pms_Requisition.IDOuter
                                                : default(int?);

        public override EntityTypeVariant EntityType => EntityTypeVariant.RequisitionFileInfo;

        /// <summary>
        /// A new specificity object is built on every read of this property.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity => new ChangingEntitySpecificity(
                                                                    ChangingEntitySpecificity.Manager.Both,
                                                                    ChangingEntitySpecificity.ExportImportType.TwoWay,
                                                                    true);
        

        #region Constructors
        /// <summary>
        /// NEW Entity için YARATICI METOD
        /// </summary>
        public PMS_RequisitionFileInfo() : base() { }
        public PMS_RequisitionFileInfo(int id) : base(id) { }
        internal PMS_RequisitionFileInfo(pms_FileInfo entity) : base(entity) { }
        internal PMS_RequisitionFileInfo(pms_FileInfo entity, MainContext context) : base(entity, context) { }
        /// <summary>
        /// Gives the base class a blank instance of this same subtype.
        /// </summary>
        internal override ChangingEntity<pms_FileInfo> GetNewChangingIC_EntityObject() { return new PMS_RequisitionFileInfo(); }
        #endregion

        #region Abstract Members
        /// <summary>
        /// Query over every requisition link row in the given context.
        /// </summary>
        protected internal override IQueryable<pms_Requisition_File> getCollection(MainContext context)
        { return context.pms_Requisition_Files; }

        /// <summary>
        /// Link rows already attached to one file-info entity.
        /// </summary>
        protected internal override EntityCollection<pms_Requisition_File> getCollection(pms_FileInfo entityFileInfo)
        { return entityFileInfo.pms_Requisition_Files; }

        protected internal override string getRefFileInfoEntitySetName() { return RefEntitySetName; }
        #endregion


        public static List<PMS_RequisitionFileInfo> GetFilesForRequisition(int idRequisition)
        {
            var fileInfoList = new List<PMS_RequisitionFileInfo>();

            using (var db = MainEntity.CreateCurrentContext())
            {
                // A file linked twice to the same requisition appears twice; no links gives an
                // empty list.
                var filesRequisitions = (from f in db.pms_Requisition_Files
                                         where f.IdRequisition == idRequisition
                                         select f.pms_FileInfo).ToList();

                // Wrappers are built while the context is open; the list is returned after it is
                // disposed.
                foreach (var file in filesRequisitions) fileInfoList.Add(new PMS_RequisitionFileInfo(file));
            }
            return fileInfoList;
        }
    }
}
