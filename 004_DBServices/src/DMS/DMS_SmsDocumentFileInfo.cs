using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using DBServices.EDM;
using DBServices.DMS.FileInfo;

namespace DBServices.DMS
{
    /// <summary>
    /// File of an SMS document: each dms_smsDocument_File row ties a stored file to its document.
    /// Like the documents, the files are kept by the company and sent one way to the ships.
    /// </summary>
    public class DMS_SmsDocumentFileInfo : DMS_OwnerFileInfo<dms_smsDocument_File>
    {
        internal static string RefEntitySetName { get { return "dms_smsDocument_Files"; } }
        protected internal override IQueryable<dms_smsDocument_File> getCollection(MainContext context)
        {
            return context.dms_smsDocument_Files;
        }

        protected internal override EntityCollection<dms_smsDocument_File> getCollection(dms_FileInfo entityFileInfo)
        {
            return entityFileInfo.dms_smsDocument_Files;
        }

        /// <summary>
        /// The document's IDOuter, read only when the link and its document are already loaded.
        /// </summary>
        public override int? IDOuterOwner
        {
            get
            {
                return refFile != null &&
                    refFile._entity.dms_smsDocumentReference.IsLoaded &&
                    refFile._entity.dms_smsDocument != null ?
                    refFile._entity.dms_smsDocument.IDOuter : null;
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.dms_smsDocumentFileInfo; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public DMS_SmsDocumentFileInfo() { }
        public DMS_SmsDocumentFileInfo(int id) : base(id) { }
        internal DMS_SmsDocumentFileInfo(dms_FileInfo entity) : base(entity) { }
        internal DMS_SmsDocumentFileInfo(dms_FileInfo entity, MainContext context) : base(entity, context) { }

        internal override ChangingEntity<dms_FileInfo> GetNewChangingIC_EntityObject()
        {
            return new DMS_SmsDocumentFileInfo();
        }

        protected internal override string getRefFileInfoEntitySetName()
        {
            return RefEntitySetName;
        }

        /// <summary>
        /// The files of one SMS document, each in its own detached wrapper; an empty list when it
        /// has none.
        /// </summary>
        public static List<DMS_SmsDocumentFileInfo> GetFilesForDocument(int idSmsDocument)
        {
            var result = new List<DMS_SmsDocumentFileInfo>();
            using (MainContext db = MainEntity.CreateCurrentContext())
            {
                var files = db.dms_smsDocument_Files.Where(f => f.IdSmsDocument == idSmsDocument).Select(f => f.dms_FileInfo).ToList();
                foreach (var file in files)
                    result.Add(new DMS_SmsDocumentFileInfo(file));
            }
            return result;
        }
    }
}
