using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using DBServices.EDM;
using DBServices.DMS.FileInfo;

namespace DBServices.DMS
{
    /// <summary>
    /// Form file of a document title: each dms_DocumentTitle_File row ties a stored file to its
    /// title. Like the titles, the files are kept by the company and sent one way to the ships.
    /// </summary>
    public class DMS_DocumentTitleFileInfo : DMS_OwnerFileInfo<dms_DocumentTitle_File>
    {
        internal static string RefEntitySetName { get { return "dms_DocumentTitle_Files"; } }
        protected internal override IQueryable<dms_DocumentTitle_File> getCollection(MainContext context)
        {
            return context.dms_DocumentTitle_Files;
        }

        protected internal override EntityCollection<dms_DocumentTitle_File> getCollection(dms_FileInfo entityFileInfo)
        {
            return entityFileInfo.dms_DocumentTitle_Files;
        }

        /// <summary>
        /// The title's IDOuter, read only when the link and its title are already loaded.
        /// </summary>
        public override int? IDOuterOwner
        {
            get
            {
                return refFile != null &&
                    refFile._entity.dms_DocumentTitleReference.IsLoaded &&
                    refFile._entity.dms_DocumentTitle != null ?
                    refFile._entity.dms_DocumentTitle.IDOuter : null;
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.dms_DocumentTitleFileInfo; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public DMS_DocumentTitleFileInfo() { }
        public DMS_DocumentTitleFileInfo(int id) : base(id) { }
        internal DMS_DocumentTitleFileInfo(dms_FileInfo entity) : base(entity) { }
        internal DMS_DocumentTitleFileInfo(dms_FileInfo entity, MainContext context) : base(entity, context) { }

        internal override ChangingEntity<dms_FileInfo> GetNewChangingIC_EntityObject()
        {
            return new DMS_DocumentTitleFileInfo();
        }

        protected internal override string getRefFileInfoEntitySetName()
        {
            return RefEntitySetName;
        }

        /// <summary>
        /// The form files of one document title, each in its own detached wrapper; an empty list
        /// when it has none.
        /// </summary>
        public static List<DMS_DocumentTitleFileInfo> GetFilesForDocumentTitle(int idDocumentTitle)
        {
            var result = new List<DMS_DocumentTitleFileInfo>();
            using (MainContext db = MainEntity.CreateCurrentContext())
            {
                var files = db.dms_DocumentTitle_Files.Where(f => f.IdDocumentTitle == idDocumentTitle).Select(f => f.dms_FileInfo).ToList();
                foreach (var file in files)
                    result.Add(new DMS_DocumentTitleFileInfo(file));
            }
            return result;
        }
    }
}
