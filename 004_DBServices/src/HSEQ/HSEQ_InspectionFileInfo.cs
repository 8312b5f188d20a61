using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.FileInfo;

namespace DBServices.HSEQ
{
    /// <summary>
    /// Link between a stored file and an inspection, exchanged in both directions between ship and
    /// office.
    /// </summary>
    public class HSEQ_InspectionFileInfo : PMS_OwnerFileInfo<hseq_Inspection_File>
    {
        internal static string RefEntitySetName { get { return "hseq_Inspection_Files"; } }
        /// <summary>
        /// Null when the link or its inspection is not loaded; otherwise the inspection's IDOuter,
        /// used to match the owner during sync.
        /// </summary>
        public override int? IDOuterOwner
        {
            get { return (refFile == null || refFile._entity.hseq_Inspection == null) ? null : refFile._entity.hseq_Inspection.IDOuter; }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.hseq_InspectionFileInfo; }
        }

        internal override ChangingEntitySpecificity Specificity => new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true);

        public HSEQ_InspectionFileInfo() : base() { }
        public HSEQ_InspectionFileInfo(int id) : base(id) { }
        internal HSEQ_InspectionFileInfo(pms_FileInfo entity) : base(entity) { }
        internal HSEQ_InspectionFileInfo(pms_FileInfo entity, MainContext context) : base(entity, context) { }

        internal override ChangingEntity<pms_FileInfo> GetNewChangingIC_EntityObject()
        {
            return new HSEQ_InspectionFileInfo();
        }

        protected internal override string getRefFileInfoEntitySetName()
        {
            return RefEntitySetName;
        }

        protected internal override IQueryable<hseq_Inspection_File> getCollection(MainContext context)
        {
            return context.hseq_Inspection_Files;
        }

        protected internal override System.Data.Objects.DataClasses.EntityCollection<hseq_Inspection_File> getCollection(pms_FileInfo entityFileInfo)
        {
            return entityFileInfo.hseq_Inspection_Files;
        }

        /// <summary>
        /// The files of an inspection with their change info. For editing (useForEdit) they share
        /// one context that stays open for the save, otherwise the context is closed at once.
        /// </summary>
        public static List<HSEQ_InspectionFileInfo> GetFilesForInspection(int idInspection, bool useForEdit)
        {
            var listRes = new List<HSEQ_InspectionFileInfo>();
            MainContext cnt = CreateCurrentContext();
            try
            {
                var files = cnt.hseq_Inspection_Files.Where(f => f.IdInspection == idInspection)
                    .Select(f => new { file = f.pms_FileInfo, changeInfo = f.pms_FileInfo.C_ChangeInfo }).ToList();
                foreach (var o in files)
                    listRes.Add(useForEdit ? new HSEQ_InspectionFileInfo(o.file, cnt) : new HSEQ_InspectionFileInfo(o.file));
            }
            finally
            {
                if (!useForEdit)
                    cnt.Dispose();
            }
            return listRes;
        }
    }
}
