/*
 * Wraps one dms_smsChangeDocument row as a ChangingEntity. Each property setter writes straight to
 * the underlying row and raises a change notification, and the related document wrapper is built
 * only when first read. The two static GetAllByIdDoc overloads open their own context, select the
 * rows of one document (the longer one also by a LastDate window) and wrap each row without
 * keeping the context. AddComplex prepares the file objects first. It then runs the file
 * deletions, the add of this record, the file additions and the save of the first file inside one
 * transaction, threading a shared listUsedContext by ref through every step so all touched
 * contexts are accepted and disposed together.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Transactions;

using DBServices.PMS;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.DMS
{
    /// <summary>
    /// Entity (объект DBServices) для Event-таблицы dms_smsChangeDocument
    /// </summary>
    public class DMS_SmsChangeDocument:ChangingEntity<dms_smsChangeDocument>
    {
        #region Nested objects

        /// <summary>
        /// Cache for the related document wrapper. The SmsDocument getter fills it from the loaded
        /// reference, or its setter replaces it directly.
        /// </summary>
        private DMS_SmsDocument _SmsDocument;

        #endregion // Nested objects

        #region Implementation ChangingEntity

        /// <summary>
        /// Passed to every base constructor below, so it has to name the context's entity set for
        /// this table.
        /// </summary>
        internal static string EntitySetName { get { return "dms_smsChangeDocuments"; } }
        internal static string EntityName { get { return "dms_smsChangeDocument"; } }

        #region ChangingEntity - DataOfEntity

        #region String - Description

        /// <summary>
        /// Each data property follows the same pattern: the getter reads _entity, and the setter
        /// writes _entity first and then raises the notification, so listeners see the new value.
        /// </summary>
        public string Description
        {
            get { return _entity.Description; }
            set 
            {
                _entity.Description = value;
                RaisePropertyChanged(() => Description); 
            }
        }

        #endregion // String - Description

        #region String - VersionNumber

        public string VersionNumber
        {
            get { return _entity.VersionNumber; }
            set
            {
                _entity.VersionNumber = value;
                RaisePropertyChanged(() => VersionNumber);
            }
        }

        #endregion // String - VersionNumber

        #region DateTime - VersionDate

        public DateTime VersionDate
        {
            get { return _entity.VersionDate; }
            set
            {
                _entity.VersionDate = value;
                RaisePropertyChanged(() => VersionDate);
            }
        }

        #endregion // DateTime - VersionDate

        #region DateTime - LastDate

        public DateTime LastDate
        {
            get { return _entity.LastDate; }
            set
            {
                _entity.LastDate = value;
                RaisePropertyChanged(() => LastDate);
            }
        }

        #endregion // DateTime - LastDate

        #region DatabaseID - IdSmsDocument

        /// <summary>
        /// Holds the document key, not this record's own Id. AddDocFilesInTransact copies this
        /// value into each file's IdOwner, so it must be set before that call.
        /// </summary>
        public int IdSmsDocument { get { return _entity.IdSmsDocument; }
            set
            {
                _entity.IdSmsDocument = value;
                RaisePropertyChanged(() => IdSmsDocument);
            }
        }

        #endregion //DatabaseID - IdSmsDocument
        
        #region EntityRef - SmsDocument

        /// <summary>
        /// The getter returns null while the navigation reference isn't loaded and nothing was
        /// assigned. The setter only swaps the cached wrapper and never touches _entity's reference
        /// or IdSmsDocument.
        /// </summary>
        public DMS_SmsDocument SmsDocument  
        {
            get 
            {
                // The check on the cache comes first, so once a wrapper exists, later reads return
                // it even if the reference state changes.
                if (_SmsDocument == null && _entity.dms_smsDocumentReference.IsLoaded)
                {
                    _SmsDocument = new DMS_SmsDocument(_entity.dms_smsDocument); 
                }
                return _SmsDocument; 
            }
            set 
            {
                _SmsDocument = value;
                RaisePropertyChanged(() => SmsDocument);
            }
        }

        #endregion //EntityRef - SmsDocument

        #endregion //ChangingEntity - DataOfEntity
        
        #region ChangingEntity - Info

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.dms_smsChangeDocument; }
        }

        /// <summary>
        /// Builds a new instance on every read: the record is managed by the company, exported and
        /// imported one way, and not owned by a ship.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                var manager = ChangingEntitySpecificity.Manager.Company;
                var exportImportType = ChangingEntitySpecificity.ExportImportType.OneWay;
                var isOwnedByShip = false;
                return new ChangingEntitySpecificity(manager, exportImportType, isOwnedByShip);
            }
        }
        #endregion // ChangingEntity - Info

        #region Constructors

        /// <summary>
        /// Use this for a new record. The int overload loads by id through createContextAndEntity,
        /// and the internal overloads wrap a row already fetched, with or without its context.
        /// </summary>
        public DMS_SmsChangeDocument()
            : base(EntitySetName)
        { }

        /// <summary>Создает физический объект в _entity и загружает текущие параметры</summary>
        public DMS_SmsChangeDocument(int id)
            : base(EntitySetName, id)
        { }

        /// <summary>
        /// GetAllByIdDoc uses this overload, so the wrappers it returns are no longer tied to the
        /// context that loaded them.
        /// </summary>
        internal DMS_SmsChangeDocument(dms_smsChangeDocument entity)
            : base(EntitySetName, entity)
        { }

        internal DMS_SmsChangeDocument(dms_smsChangeDocument entity, MainContext context)
            : base(EntitySetName, entity, context)
        { }

        #endregion // Constructors

        #region GetData

        /// <summary>
        /// Создает context (_context) и объект (_entity) в подконтексте.
        /// </summary>
        /// <param name="id">ID созадваемого объекта _entity.</param>
        protected override void createContextAndEntity(int id)
        {
            // Opens a fresh context owned by this object, then loads the row together with its
            // change-info record.
            _context = MainEntity.CreateCurrentContext();
                // Single throws when no row, or more than one row, has this id.
                _entity = _context.dms_smsChangeDocuments.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        #endregion // GetData

        #region ChangingEntity - CreateAnalog

        /// <summary>
        /// Hands the base class a blank instance of the same type to build an analog.
        /// </summary>
        internal override ChangingEntity<dms_smsChangeDocument> GetNewChangingIC_EntityObject()
        {
            return new DMS_SmsChangeDocument();
        }

        #endregion // ChangingEntity - CreateAnalog

        #region Files

        /// <summary>
        /// A null list does nothing. Every file is given this record's IdSmsDocument as owner
        /// before it is added under the shared context list.
        /// </summary>
        internal void AddDocFilesInTransact(List<DMS_SmsDocumentFileInfo> files, ref List<UsedContext> listUsedContext)
        {
            if (files == null)
                return;
            foreach (var file in files)
            {
                file.IdOwner = IdSmsDocument;
                file.AddInTransact(ref listUsedContext);
            }
        }

        /// <summary>
        /// For each file, removal commands for the ships that need them are queued first, and only
        /// then is the file deleted together with its imitator. A null list is ignored.
        /// </summary>
        internal void CheckForDeleteDocFilesInTransact(List<DMS_SmsDocumentFileInfo> files, ref List<UsedContext> listUsedContext)
        {
            if (files != null)
            {
                foreach (var file in files)
                {
                    RemoveCommandManager.AddRemovingCommandForEachShipThatRequiredInTransact(file, ref listUsedContext);
                    file.DeleteWithImitatorInTransact(ref listUsedContext);
                }
            }
        }

        #endregion // Files

        #region GetAll

        /// <summary>
        /// Both date bounds are inclusive and compare full DateTime values. A LastDate later in the
        /// day than dateTo's time part is therefore excluded.
        /// </summary>
        public static List<DMS_SmsChangeDocument> GetAllByIdDoc(int docId, DateTime dateFrom, DateTime dateTo)
        {
            //инициализация переменных
            List<DMS_SmsChangeDocument> result = new List<DMS_SmsChangeDocument>();
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                //проставляем фильтры в зависимости от параметров метода
                var tmpCollection = context.dms_smsChangeDocuments
                                            .Where(i =>
                                                            i.IdSmsDocument == docId
                                                            )
                                            .Where(i =>
                                                            i.LastDate >= dateFrom && i.LastDate <= dateTo
                                                            );

                // добавление в выходную коллекцию всех элементов, удовлетворяющих условию 
                foreach (var entity in tmpCollection)
                {
                    result.Add(new DMS_SmsChangeDocument(entity));

                }
            }
            return result;
        }

        #endregion //GetAll

        #region GetAllByIdDoc - получение всех записей по ID документа

        //метод получения всех записей истории из БД

        /// <summary>Получение всех записей из бд (no filter)</summary>
        /// <param name="docId">идентификатор документа</param>
        public static List<DMS_SmsChangeDocument> GetAllByIdDoc(int docId)
        {
            // Same as the overload above but without a date filter. An unknown docId gives an
            // empty list, not null.
            List<DMS_SmsChangeDocument> result = new List<DMS_SmsChangeDocument>();
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                var tmpCollection = context.dms_smsChangeDocuments.Where(i => i.IdSmsDocument == docId);

                foreach (var entity in tmpCollection)
                {
                    result.Add(new DMS_SmsChangeDocument(entity));
                }
            }
            return result;
        }

        #endregion //GetAllByIdDoc - получение всех записей по ID документа

        #region Changing - Overriden Save and Add

        /// <summary>Add DMS_SmsChangeDocument</summary>
        public virtual void AddComplex(List<DMS_SmsDocumentFileInfo> filesForAdding, List<DMS_SmsDocumentFileInfo> filesForDeleting, List<DMS_SmsDocumentFileInfo> files)
        {
            #region Prepare Files

            // Runs outside the transaction: every file in files gets its change info updated and
            // its data prepared, including files that are not saved later.
            if (files != null)
            {
                foreach (var file in files)
                {
                    file.UpdateChangeInfo();
                    file.PrepareFileDataBeforSaving(true);
                }
            }

            #endregion // Prepare Files

            #region Transact

            // Every step below shares this scope, so all of them commit or roll back together.
            using (TransactionScope ts = dbEntity.CreateTransaction())
            {

                #region Transact - Actions

                // Collects each context that the InTransact calls open, so they can be accepted
                // and disposed after the scope.
                var listUsedContext = new List<UsedContext>();

                try
                {
                    #region Delete All Files Record For Ship And For Imitator

                    // Deletions run first, before this record and the new files are added.
                    CheckForDeleteDocFilesInTransact(filesForDeleting, ref listUsedContext);

                    #endregion // Delete All Files Record For Ship And For Imitator

                    #region Add Event Ship

                    // Adds this change record itself.
                    AddInTransact(ref listUsedContext);

                    #endregion  // Add Event Ship

                    #region Add Other DocFiles 

                    // Runs after AddInTransact, and uses IdSmsDocument as the owner of each file.
                    AddDocFilesInTransact(filesForAdding, ref listUsedContext);

                    #endregion  // Add Other DocFiles Ship

                    #region Add Event PortalCompany

                    // Only the first element of files is saved here. The rest were only prepared
                    // above.
                    if (files != null && files.Count != 0)
                        files.FirstOrDefault().SaveInTransact(ref listUsedContext);

                    #endregion  // Add Event PortalCompany


                    // If any earlier step throws, this line is never reached, and disposing the
                    // scope rolls everything back.
                    ts.Complete();

                    #region Accept Changes

                    // Changes are accepted only after Complete, so the contexts keep their pending
                    // state if the transaction fails.
                    foreach (var usedContext in listUsedContext)
                        usedContext.Context.AcceptAllChanges();

                    #endregion // Accept Changes
                }
                finally
                {
                    #region After Transactions

                    // Runs on success and on failure, letting each used context dispose itself if
                    // it was marked to be.
                    foreach (var usedContext in listUsedContext)
                        usedContext.DisposeContextOnRequest();
                    #endregion //After
                }
                #endregion // Actions
            }
            #endregion // Transact
        }
        #endregion // Changing - Overriden Save and Add

        #endregion //Implementation ChangingEntity
    }

}
