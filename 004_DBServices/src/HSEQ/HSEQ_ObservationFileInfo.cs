/*
 * Ties shared file records to observations through a link table, so a file can be exported and
 * imported with its owning observation. The two getCollection overloads give the base class the
 * link rows, either as a query over a context or as the navigation collection of one file record.
 * GetFilesForObservation reads the links for one observation and wraps the file record behind
 * each.
 */
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.FileInfo;
using DBServices.UsualEntity;

namespace DBServices.HSEQ
{
    public class HSEQ_ObservationFileInfo : PMS_OwnerFileInfo<hseq_Observation_File>
    {
        internal static string RefEntitySetName
        {
            get { return "hseq_Observation_Files"; }
        }

        internal static string RefEntityName
        {
            get { return "hseq_Observation_File"; }
        }

        public override int? IDOuterOwner
        {
            // Null when there is no link row or the link has no observation; otherwise the
            // observation's IDOuter.
            get { return (refFile == null || refFile._entity.hseq_Observation == null) ? null : refFile._entity.hseq_Observation.IDOuter; }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.hseq_ObservationFileInfo; }
        }

        /// <summary>
        /// A new specificity object is built on each read: handled by both managers, two-way export
        /// and import.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity => new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true);

        public HSEQ_ObservationFileInfo() : base() { }
        public HSEQ_ObservationFileInfo(int id) : base(id) { }
        internal HSEQ_ObservationFileInfo(pms_FileInfo entity) : base(entity) { }
        internal HSEQ_ObservationFileInfo(pms_FileInfo entity, MainContext context) : base(entity, context) { }

        /// <summary>
        /// Returns a blank instance of this same type, so the base class can create objects of the
        /// right kind.
        /// </summary>
        internal override ChangingEntity<pms_FileInfo> GetNewChangingIC_EntityObject()
        {
            return new HSEQ_ObservationFileInfo();
        }

        protected internal override string getRefFileInfoEntitySetName()
        {
            return RefEntitySetName;
        }

        /// <summary>
        /// Every link row in the given context, not filtered by owner.
        /// </summary>
        protected internal override IQueryable<hseq_Observation_File> getCollection(MainContext context)
        {
            return context.hseq_Observation_Files;
        }

        /// <summary>
        /// Link rows reached from one file record through its navigation property.
        /// </summary>
        protected internal override System.Data.Objects.DataClasses.EntityCollection<hseq_Observation_File> getCollection(pms_FileInfo entityFileInfo)
        {
            return entityFileInfo.hseq_Observation_Files;
        }

        public static System.Collections.Generic.List<HSEQ_ObservationFileInfo> GetFilesForObservation(int idObservation)
        {
            System.Collections.Generic.List<HSEQ_ObservationFileInfo> listRes = new System.Collections.Generic.List<HSEQ_ObservationFileInfo>();
            System.Collections.Generic.List<pms_FileInfo> listFilesForObservation;
            using (MainContext cnt = MainContext.CreateCurrentContext())
            {
                // Select projects each link row to its file record, so an observation with no
                // files gives an empty list.
                listFilesForObservation = cnt.hseq_Observation_Files.Where(f => f.IdObservation == idObservation).Select(f => f.pms_FileInfo).ToList();

                foreach (pms_FileInfo o in listFilesForObservation)
                    listRes.Add(new HSEQ_ObservationFileInfo(o));
            }
            return listRes;
        }
    }
}
