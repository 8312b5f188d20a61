/*
 * Wraps a dms_Document entity as a change-tracked object whose property setters write straight
 * into the underlying entity and raise change notifications, and adds file handling around the
 * base add, save and delete operations. AddComplex and SaveComplex open one transaction and pass a
 * shared list of used contexts through the base entity's operations and the per-file helpers. They
 * accept changes on every collected context only after the transaction completes, and release
 * those contexts in a finally block. The static queries each open their own context to fetch
 * documents by ship or title, count overdue documents, or load one document together with its
 * attached files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Transactions;
using DBServices.Files;

using DBServices.DMS;

using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.DMS
{
    public class DMS_Document : ChangingEntity<dms_Document>
    {
        /// <summary>
        /// All four constructors pass this set name to the base class.
        /// </summary>
        internal static string EntitySetName { get { return "dms_Documents"; } }
        internal static string EntityName { get { return "dms_Document"; } }

        public String Note
        {
            get { return _entity.Note; }
            set { _entity.Note = value; RaisePropertyChanged(() => Note); }
        }
        
        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }
        public int IdDocumentTitle
        {
            get { return _entity.IdDocumentTitle; }
            set { _entity.IdDocumentTitle = value; RaisePropertyChanged(() => IdDocumentTitle); }
        }
        public DateTime? DocumentDate
        {
            get { return _entity.DocumentDate; }
            set { _entity.DocumentDate = value; RaisePropertyChanged(() => DocumentDate); }
        }
        public DateTime? ExpUntilDate
        {
            get { return _entity.ExpUntilDate; }
            set { _entity.ExpUntilDate = value; RaisePropertyChanged(() => ExpUntilDate); }
        }
        public DateTime? ConfirmUntilDate
        {
            get { return _entity.ConfirmUntilDate; }
            set { _entity.ConfirmUntilDate = value; RaisePropertyChanged(() => ConfirmUntilDate); }
        }
        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        DMS_DocumentTitle _DocumentTitle;
        public DMS_DocumentTitle DocumentTitle
        {
            get
            {
                // The title wrapper is built only when the reference is already loaded; reading
                // this never triggers a load, so it stays null until the reference is loaded, and
                // the first successful read caches the wrapper through the setter, which also
                // raises a change notification.
                if (_DocumentTitle == null && _entity.dms_DocumentTitleReference.IsLoaded)
                    DocumentTitle = new DMS_DocumentTitle(_entity.dms_DocumentTitle);
                return _DocumentTitle;
            }
            set { _DocumentTitle = value; RaisePropertyChanged(() => DocumentTitle); }
        }

        List<DMS_DocumentFileInfo> _Files;
        /// <summary>
        /// The getter never loads anything; Files is filled only by GetByIdWithFiles or by a
        /// caller, and SaveInTransact and SaveComplex skip their per-file work while it is null.
        /// </summary>
        public List<DMS_DocumentFileInfo> Files
        {
            get
            {
                return _Files;
            }
            set { _Files = value; RaisePropertyChanged(() => Files); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.dms_Document; } }

        /// <summary>
        /// Builds a new descriptor on every read: managed by the ship, one-way export/import, owned
        /// by the ship.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                var manager = ChangingEntitySpecificity.Manager.Ship;
                var exportImportType = ChangingEntitySpecificity.ExportImportType.OneWay;
                var isOwnedByShip = true;

                return new ChangingEntitySpecificity(manager, exportImportType, isOwnedByShip);
            }
        }

        public DMS_Document()
            : base(EntitySetName)
        {}

        public DMS_Document(int id)
            : base(EntitySetName, id)
        { }

        internal DMS_Document(dms_Document entity)
            : base(EntitySetName, entity)
        { }
        internal DMS_Document(dms_Document entity, MainContext context)
            : base(EntitySetName, entity, context)
        { }

        protected override void createContextAndEntity(int id)
        {
            // The context is kept in the instance so later saves of this document reuse it, unlike
            // the static queries, which dispose their contexts.
            _context = MainEntity.CreateCurrentContext();

            // The change-info record is loaded in the same query; Single throws when no row, or
            // more than one row, has this id.
            _entity = _context.dms_Documents.Include(ChangeInfoRecord.EntityName).Single<dms_Document>(item => item.Id == id);
        }

        /// <summary>
        /// Returns a fresh unsaved instance, not a copy of this one.
        /// </summary>
        internal override ChangingEntity<dms_Document> GetNewChangingIC_EntityObject()
        {
            return new DMS_Document();
        }

        internal void AddDocFilesInTransact(List<DMS_DocumentFileInfo> files, ref List<UsedContext> listUsedContext)
        {
            if (files == null)
                return;

            foreach (var file in files)
            {
                // Each file is stamped with this document's Id before it is added, so AddComplex
                // runs this only after AddInTransact has added the document.
                file.IdOwner = Id;

                file.AddInTransact(ref listUsedContext);
            }
        }

        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            if (Files != null)
            {
                foreach (var item in Files)
                {
                    // Every file currently in Files prepares its data before the base save writes
                    // the document.
                    item.PrepareFileDataBeforSaving(true);
                }
            }

            return base.SaveInTransact(ref listUsedContext);
        }

        internal void CheckForDeleteDocFilesInTransact(List<DMS_DocumentFileInfo> files, ref List<UsedContext> listUsedContext)
        {
            if (files == null)
                return;

            foreach (var file in files)
            {
                // For each file, a removal command is registered when required, using this
                // document's IdShip, and the file is then checked for deletion; a null list does
                // nothing.
                RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<DMS_DocumentFileInfo>(file, false, IdShip, ref listUsedContext);

                file.CheckForDelete();
            }
        }
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // Files are read from the database by Id rather than taken from Files, so every
            // attached file is deleted even when Files was never loaded, and all of them go before
            // the document itself.
            var files = DMS_DocumentFileInfo.GetFilesForDocument(Id);
            foreach (var file in files)
            {
                file.DeleteWithImitatorInTransact(ref listUsedContext);
            }

            base.DeleteInTransact(ref listUsedContext);
        }

        ///////////////
        /// static methods

        public static Dictionary<DMS_Document, int> GetAllForCompanyWithFilesCount()
        {
            // Company-wide documents are those whose IdShip is null.
            return GetAllByShipWithFilesCount (null);
        }
        public static Dictionary<DMS_Document, int> GetAllByShipWithFilesCount(int? idShip)
        {
            var res = new Dictionary<DMS_Document, int>();

            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                var query = context.dms_Documents.AsQueryable();
                // The null case has its own filter that compares with the null literal, so
                // company-wide documents match on a null IdShip.
                if (idShip != null)
                    query = query.Where(item => item.IdShip == idShip);
                else
                    query = query.Where(item => item.IdShip == null);

                // The link rows in dms_Document_Files are counted in the same query; a document
                // with three linked files maps to 3.
                var docs = query.Select(i => new { docEntity = i, filesCount = i.dms_Document_Files.Count });

                foreach (var d in docs)
                {
                    // The wrappers are built without a context, and the query context is disposed
                    // when the using block ends.
                    res.Add(new DMS_Document(d.docEntity), d.filesCount);
                }
            }

            return res;
        }

        public static List<DMS_Document> GetAllByDocumentTitle(int idDocTitle)
        {
            var res = new List<DMS_Document>();

            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                
                // The query runs while the loop enumerates it inside the using block, before the
                // context is disposed.
                var r = context.dms_Documents.Where(item=>item.IdDocumentTitle==idDocTitle);
              
                foreach (var item in r)
                   res.Add(new DMS_Document(item));
            }

            
            return res;
        }

        public static int GetOvedueByExpDateCount(DateTime currentDate, int? idShip)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                var query = context.dms_Documents.AsQueryable();
                if (idShip != null)
                    query = query.Where(item => item.IdShip == idShip);
                else
                    query = query.Where(item => item.IdShip == null);

                // The comparison is strict and a null ExpUntilDate never matches, so a document
                // expiring one day before currentDate is counted, while one expiring exactly at
                // currentDate, one with no expiry date, or an inactive one is not.
                return query.Where(i => i.ExpUntilDate < currentDate).Where(i => i.IsActive).Count();
            }
        }
        public static int GetOvedueByConfirmDateCount(DateTime currentDate, int? idShip)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                var query = context.dms_Documents.AsQueryable();
                if (idShip != null)
                    query = query.Where(item => item.IdShip == idShip);
                else
                    query = query.Where(item => item.IdShip == null);

                // Same rule as the expiry count, applied to ConfirmUntilDate: the comparison is
                // strict, and null dates and inactive documents are not counted.
                return query.Where(i => i.ConfirmUntilDate < currentDate).Where(i => i.IsActive).Count();
            }
        }

        public static DMS_Document GetByIdWithFiles(int id)
        {
            // This context is not disposed here; it is handed to the document and to every file
            // wrapper so that they all share it.
            MainContext context = MainEntity.CreateCurrentContext();

            // SingleOrDefault yields null when no row matches, and the method then returns null;
            // it throws when more than one row has this id.
            var dmsEntity = context.dms_Documents.SingleOrDefault(i => i.Id == id);
            if (dmsEntity != null)
            {
                var item = new DMS_Document(dmsEntity, context);
                item.Files = new List<DMS_DocumentFileInfo>();
                // The files are reached through the dms_Document_Files link rows, so Files gets
                // one wrapper per link row.
                foreach (var f in context.dms_Document_Files.Where(i => i.IdDocument == id).Select(i => i.dms_FileInfo))
                {
                    item.Files.Add(new DMS_DocumentFileInfo(f, context));
                }
                return item;
            }
            else
                return null;
        }

        ///////////////////////////////
        /// methods
        public virtual void AddComplex(List<DMS_DocumentFileInfo> files)
        {
            using (var transaction = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();

                try
                {
                    // The document is added before its files because AddDocFilesInTransact copies
                    // the document's Id into each file's IdOwner.
                    AddInTransact(ref listUsedContext);
                    AddDocFilesInTransact(files, ref listUsedContext);

                    // Complete is reached only when both steps succeed; an exception skips it and
                    // the AcceptAllChanges loop, but the finally block still releases the
                    // contexts.
                    transaction.Complete();

                    // Change tracking on each context is reset only after the transaction has been
                    // marked complete.
                    foreach (var item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
        }

        public virtual bool SaveComplex(List<DMS_DocumentFileInfo> filesForAdding, List<DMS_DocumentFileInfo> filesForDeleting)
        {
            // Change info is refreshed on the document and on each remaining file before the
            // transaction starts.
            UpdateChangeInfo();

            if (filesForDeleting != null && Files != null)
                Files = Files.Where(item => !filesForDeleting.Select(i => i.Id).Contains(item.Id)).ToList();
            foreach (var item in Files ?? new List<DMS_DocumentFileInfo>())
            {
                item.UpdateChangeInfo();
            }

            bool ret = false;
            using (var transaction = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();

                try
                {
                    // Deletion checks come first, then the document save, and new files are added
                    // only after the document has been saved.
                    CheckForDeleteDocFilesInTransact(filesForDeleting, ref listUsedContext);
                    // The result is true if either the document save reports a change or any file
                    // was added; for example, a save returning false with two added files still
                    // yields true.
                    ret |= SaveInTransact(ref listUsedContext);

                    AddDocFilesInTransact(filesForAdding, ref listUsedContext);
                    ret |= filesForAdding != null && filesForAdding.Count > 0;

                    transaction.Complete();

                    foreach (var item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }

            return ret;
        }
    }
}
