/*
 * Wraps a database row that links an SMS document to a ship where the document is marked not
 * visible. The row holds the document id and a nullable ship id. As a changing entity, it is
 * managed by the company, exported one way, and owned by a ship. Static helpers each open their
 * own short-lived context to list or look up these rows. AddComplex adds and deletes sets of rows
 * inside one transaction, then accepts the changes on every context that was used.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.Base_Entity.ChEntities;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.UsualEntity;
using System.Data.Objects.DataClasses;
using System.Transactions;
using BaseLib;

namespace DBServices.DMS
{
    public class DMS_SmsDocumentShipNotVisible : ChangingEntity<dms_smsDocument_Ship_NotVisible>
    {
        #region Fields

        /// <summary>
        /// Cached wrapper for the related document. It is filled on the first read, or by the
        /// setter.
        /// </summary>
        private DMS_SmsDocument _SmsDocument;

        #endregion

        #region Propertoes

        internal static string EntitySetName
        {
            get
            {
                // This name is passed to every base constructor.
                return "dms_smsDocument_Ship_NotVisibles";
            }
        }

        internal static string EntityName
        {
            get
            {
                return "dms_smsDocument_Ship_NotVisible";
            }
        }

        public int IdSmsDocument
        {
            get
            {
                return _entity.IdSmsDocument;
            }
            set
            {
                _entity.IdSmsDocument = value;
                RaisePropertyChanged(() => IdSmsDocument);
            }
        }

        public int? IdShip
        {
            get
            {
                return _entity.IdShip;
            }
            set
            {
                _entity.IdShip = value;
                RaisePropertyChanged(() => IdShip);
            }
        }

        public DMS_SmsDocument SmsDocument
        {
            get
            {
                // The wrapper is built only if the navigation reference is already loaded, so this
                // never starts a load. Until then it returns null, and after that it keeps the
                // same instance.
                if (_SmsDocument == null && _entity.dms_smsDocumentReference.IsLoaded)
                    _SmsDocument = new DMS_SmsDocument(_entity.dms_smsDocument);
                return _SmsDocument;
            }
            set
            {
                _SmsDocument = value;
                RaisePropertyChanged(() => SmsDocument);
            }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.dms_smsDocumentShipNotVisible; }
        }

        /// <summary>
        /// A new specificity object is built on each read.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // Managed by the company, exported one way, owned by a particular ship.
                var respMan = ChangingEntitySpecificity.Manager.Company;
                var expImType = ChangingEntitySpecificity.ExportImportType.OneWay;
                var isOwnedByShip = true;
                return new ChangingEntitySpecificity(respMan, expImType, isOwnedByShip);
            }
        }

        #endregion Properties

        #region Constructors

		public DMS_SmsDocumentShipNotVisible() : base(EntitySetName)
        {
            // Creates a new row that is not attached to any context; the other constructors take
            // an existing row or an id.
            _entity = new dms_smsDocument_Ship_NotVisible();
        }

        public DMS_SmsDocumentShipNotVisible(int id)
            : base(EntitySetName, id)
        {
        }

        internal DMS_SmsDocumentShipNotVisible(dms_smsDocument_Ship_NotVisible entity)
            : base(EntitySetName, entity)
        {
        }

        internal DMS_SmsDocumentShipNotVisible(dms_smsDocument_Ship_NotVisible entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        #endregion

        #region Methods

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();

            // The change-info record is included in the query so it comes back with the row. First
            // throws if no row has this id.
            _entity = _context.dms_smsDocument_Ship_NotVisibles.Include(ChangeInfoRecord.EntityName).First(item => item.Id == id);
        }

        internal override ChangingEntity<dms_smsDocument_Ship_NotVisible> GetNewChangingIC_EntityObject()
        {
            return new DMS_SmsDocumentShipNotVisible();
        }

        /// <summary>
        /// Null lists are skipped. All additions run before any deletions, and each call records
        /// the contexts it used into usedContexts.
        /// </summary>
        public virtual void AddComplex(List<DMS_SmsDocumentShipNotVisible> add_items, List<DMS_SmsDocumentShipNotVisible> delete_items)
        {
            using (TransactionScope transaction = dbEntity.CreateTransaction())
            {
                var usedContexts = new List<UsedContext>();
                try
                {
                    if (add_items != null)
                    {
                        foreach (var item in add_items)
                        {
                            item.AddInTransact(ref usedContexts);
                        }
                    }

                    if (delete_items != null)
                    {
                        foreach (var item in delete_items)
                        {
                            // The removing command is registered with the row's ship id before the
                            // row itself is deleted, inside the same transaction.
                            RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(item, false, item.IdShip,
                                                                            ref usedContexts);
                            item.DeleteInTransact(ref usedContexts);
                        }
                    }

                    // The changes are accepted on each context only after Complete, so an
                    // exception before this point leaves the tracked changes pending and the scope
                    // is not committed.
                    transaction.Complete();
                    foreach (var usedCont in usedContexts)
                    {
                        usedCont.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    // Contexts are released even when an exception is thrown, after the commit or
                    // the failure.
                    foreach (var usedCont in usedContexts)
                        usedCont.DisposeContextOnRequest();
                }
            }
        }

        public static List<Ship> GetShipsByDocumentNotVisible(int IdSmsDoc)
        {
            List<Ship> result = new List<Ship>();
            using (var db = CreateCurrentContext())
            {
                // Rows with a null ship id are left out. If several rows for the document name the
                // same ship, that ship appears more than once.
                var docs = db.dms_smsDocument_Ship_NotVisibles.Where(f => f.IdSmsDocument == IdSmsDoc).ToList();
                foreach (dms_smsDocument_Ship_NotVisible item in docs)
                    if (item.IdShip != null)
                        result.Add(new Ship((int)item.IdShip));
            }
            return result;
        }

        public static List<DMS_SmsDocumentShipNotVisible> GetAllByIdDoc(int IdSmsDoc)
        {
            List<DMS_SmsDocumentShipNotVisible> result = new List<DMS_SmsDocumentShipNotVisible>();
            using (var db = CreateCurrentContext())
            {
                // The query is enumerated, and the wrappers are built, while the context is still
                // open. The change-info record is not included.
                var docs = db.dms_smsDocument_Ship_NotVisibles.Where(i => i.IdSmsDocument == IdSmsDoc);
                foreach (dms_smsDocument_Ship_NotVisible item in docs)
                    result.Add(new DMS_SmsDocumentShipNotVisible(item));
            }
            return result;
        }

        public static List<int> GetDocumentsIdByShipNotVisible()
        {
            List<int> listIdDocuments = new List<int>();

            using (var db = CreateCurrentContext())
            {
                // Every row is read, and one id is added per row. For example, a document hidden
                // on two ships appears twice in the list.
                var documents = db.dms_smsDocument_Ship_NotVisibles.ToList();
                foreach (var curDoc in documents)
                {
                    listIdDocuments.Add(curDoc.IdSmsDocument);
                }
            }
            return listIdDocuments;
        }
        public static DMS_SmsDocumentShipNotVisible GetByIdShipByIdDoc(int IdShip, int IdSmsDoc)
        {
            using (var db = CreateCurrentContext())
            {
                // Returns the first row that matches both ids, or null when none does.
                var docs = db.dms_smsDocument_Ship_NotVisibles.Where(f => f.IdSmsDocument == IdSmsDoc && f.IdShip == IdShip).FirstOrDefault();
                if (docs != null)
                    return new DMS_SmsDocumentShipNotVisible(docs);
            }
            return null;
        }

        #endregion

    }
}
