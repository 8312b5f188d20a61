/*
 * Links dms_FileInfo file records to documents through dms_Document_File link rows, specialising
 * the generic owner-file base for documents. The base class receives the link collection in two
 * forms: as a query over a context, and as a navigation collection reached from a file. It also
 * receives the link entity set name. IDOuterOwner reads the owning document's IDOuter only when
 * that reference is already loaded. GetFilesForDocument fetches every file of one document inside
 * its own context, which is disposed before the list is returned.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using DBServices.EDM;
using DBServices.DMS.FileInfo;

namespace DBServices.DMS
{
    public class DMS_DocumentFileInfo : DMS_OwnerFileInfo<dms_Document_File>
    {
        internal static string RefEntitySetName { get { return "dms_Document_Files"; } }
        internal static string RefEntityName { get { return "dms_Document_File"; } }

        protected internal override IQueryable<dms_Document_File> getCollection(MainContext context)
        {
            return context.dms_Document_Files;
        }

        protected internal override EntityCollection<dms_Document_File> getCollection(dms_FileInfo entityFileInfo)
        {
            return entityFileInfo.dms_Document_Files;
        }

        public override int? IDOuterOwner
        {
            get
            {
                // Gives null when no file is wrapped, the document reference was not loaded, or no
                // document is set; the getter never loads the reference itself.
                return refFile != null &&
                    refFile._entity.dms_DocumentReference.IsLoaded &&
                    refFile._entity.dms_Document != null ?
                    refFile._entity.dms_Document.IDOuter : null;
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.dms_DocumentFileInfo; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // A new specificity object is built on every read.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        public DMS_DocumentFileInfo()
        { }

        public DMS_DocumentFileInfo(int id) : base(id)
        { }

        internal DMS_DocumentFileInfo(dms_FileInfo entity) : base(entity)
        { }

        internal DMS_DocumentFileInfo(dms_FileInfo entity, MainContext context) : base(entity, context)
        { }

        /// <summary>
        /// Supplies an empty instance of this same subclass through the parameterless constructor.
        /// </summary>
        internal override ChangingEntity<dms_FileInfo> GetNewChangingIC_EntityObject()
        {
            return new DMS_DocumentFileInfo();
        }

        protected internal override string getRefFileInfoEntitySetName()
        {
            return RefEntitySetName;
        }

        public static List<DMS_DocumentFileInfo> GetFilesForDocument(int idDocument)
        {
            List<DMS_DocumentFileInfo> result = new List<DMS_DocumentFileInfo>();
            using (MainContext db = MainEntity.CreateCurrentContext())
            {
                // Each matching link row is projected to its file info, and ToList runs the query
                // before the context is disposed; a document with no links gives an empty list.
                var files = (from f in db.dms_Document_Files where f.IdDocument == idDocument select f.dms_FileInfo).ToList();
                foreach (var file in files)
                    result.Add(new DMS_DocumentFileInfo(file));
            }
            return result;
        }
    }
}
