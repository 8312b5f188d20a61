/*
 * Builds the UI documents for the DMS screens by pairing each document title with its stored
 * document record, either company-wide or for one ship. Titles with no stored record get a new
 * in-memory document, so every title yields one row, and the list is sorted by the title's full
 * number. ManagedActivity reuses CreateNewDocument: it adds a new document, or reloads an existing
 * one and saves it with the new active flag. Read and save methods catch exceptions, show them to
 * the user and return null or false. The overdue counters only write a log entry and return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.DMS;
using DBServices.Services;
using DBServices.UsualEntity;
using DMSModule.Services;
using DMSModule.UI.DMS;
using static UIMessager.Services.Message.MsgError;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.ViewModels.Services.DMS
{
    public class DocumentService : TService<UI_Document>
    {
        public List<UI_Document> GetAllForCompany(List<UI_DocumentTitle> docTitleList, DateTime? checkDateForStatus)
        {
            try
            {
                // A null title list gives null rather than an empty list, the same result as the
                // error paths, so callers must check for null.
                if (docTitleList == null)
                    return null;

                // Лист для ключей таблицы и кол-во файлов для того Document.ID
                Dictionary<DMS_Document, int> dict = DMS_Document.GetAllForCompanyWithFilesCount();

                // Создание новых списков
                List<UI_Document> resultList = new List<UI_Document>();

                // Сопоставляем
                foreach (UI_DocumentTitle item in docTitleList)
                {
                    // SingleOrDefault scans the whole dictionary once per title. If none match, it
                    // returns a default pair with a null Key. If two documents share one
                    // IdDocumentTitle it throws, the generic catch shows the error, and the whole
                    // method returns null.
                    KeyValuePair<DMS_Document, int> dictPair =
                        dict.SingleOrDefault(d => d.Key.IdDocumentTitle == item.Id);

                    // Only existing documents get FilesCount from the query. Documents created for
                    // missing titles are not given a count here.
                    UI_Document uiDoc = null;

                    // Document для title не найден
                    if (dictPair.Key == null)
                        uiDoc = CreateNewDocument(item.Id);
                    else
                    {
                        uiDoc = new UI_Document(dictPair.Key);
                        uiDoc.FilesCount = dictPair.Value;
                    }

                    // DocumentTitle is set on both paths because the sort below reads
                    // DocumentTitle.FullNumber. CalculateStatuses receives checkDateForStatus as
                    // given, which may be null.
                    uiDoc.DocumentTitle = item;
                    uiDoc.CalculateStatuses(checkDateForStatus);

                    resultList.Add(uiDoc);
                }

                //Сортировка по номеру
                resultList = resultList.OrderBy(i => i.DocumentTitle.FullNumber, new MultipleNumberComparer()).ToList();

                // The list has exactly one entry per input title. Its order comes from
                // MultipleNumberComparer on FullNumber, not from the input order.
                return resultList;
            }
            catch (UserMsgException exc)
            {
                // A UserMsgException shows its own message. Any other exception is shown through
                // UserMsg as an Error before null is returned.
                exc.Show();
                return null;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Error, exc, true);
                return null;
            }
        }

        /// <summary>
        /// Same matching as GetAllForCompany, but documents are loaded by ship.ID, and documents
        /// created for missing titles carry that ship's ID.
        /// </summary>
        public List<UI_Document> GetAllForShip(List<UI_DocumentTitle> docTitleList, Ship ship, DateTime? checkDateForStatus)
        {
            try
            {
                // A null ship returns null before any query runs.
                if (docTitleList == null || ship == null)
                    return null;

                // Лист для ключей таблицы и кол-во файлов для того Document.ID
                Dictionary<DMS_Document, int> dict = DMS_Document.GetAllByShipWithFilesCount(ship.ID);

                // Создание новых списков
                List<UI_Document> resultList = new List<UI_Document>();

                // Сопоставляем
                foreach (UI_DocumentTitle item in docTitleList)
                {
                    KeyValuePair<DMS_Document, int> dictPair =
                        dict.SingleOrDefault(d => d.Key.IdDocumentTitle == item.Id);

                    // A title with no document on this ship gets a new unsaved document tied to
                    // ship.ID through the two-argument overload.
                    UI_Document uiDoc = null;

                    // Document для title на корабле не найден
                    if (dictPair.Key == null)
                        uiDoc = CreateNewDocument(item.Id, ship.ID);
                    else
                    {
                        uiDoc = new UI_Document(dictPair.Key);
                        uiDoc.FilesCount = dictPair.Value;
                    }

                    uiDoc.DocumentTitle = item;
                    uiDoc.CalculateStatuses(checkDateForStatus);

                    resultList.Add(uiDoc);
                }

                //Сортировка по номеру
                resultList = resultList.OrderBy(i => i.DocumentTitle.FullNumber, new MultipleNumberComparer()).ToList();

                return resultList;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return null;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Error, exc, true);
                return null;
            }
        }

        /// <summary>
        /// The DMS_Document(int) constructor builds the record, and the result is wrapped in a
        /// UI_Document. Any exception becomes a shown error and a null result, which
        /// ManagedActivity treats as failure.
        /// </summary>
        public UI_Document GetById(int id)
        {
            try
            {
                DMS_Document doc = new DMS_Document(id);
                
                return new UI_Document(doc);
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return null;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Error, exc, true);
                return null;
            }
        }

        /// <summary>
        /// Like GetById, but the record comes from DMS_Document.GetByIdWithFiles instead of the
        /// constructor.
        /// </summary>
        public UI_Document GetByIdWithFiles(int id)
        {
            try
            {
                DMS_Document doc = DMS_Document.GetByIdWithFiles(id);

                return new UI_Document(doc);
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return null;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Error, exc, true);
                return null;
            }
        }

        /// <summary>
        /// A null document makes document.Id throw. The generic catch shows that error and returns
        /// null.
        /// </summary>
        public List<UI_FileItem<DMS_DocumentFileInfo>> GetFileList(UI_Document document)
        {
            try
            {
                List<DMS_DocumentFileInfo> fileList = DMS_DocumentFileInfo.GetFilesForDocument(document.Id);

                return UIEntityListConvertor.Convert<DMS_DocumentFileInfo, UI_FileItem<DMS_DocumentFileInfo>>(fileList);
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return null;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Error, exc, true);
                return null;
            }
        }

        /// <summary>
        /// Calls the one-argument overload and then sets IdShip. A null idShip leaves a
        /// company-level document.
        /// </summary>
        public UI_Document CreateNewDocument(int idDocTitle, int? idShip)
        {
            UI_Document document = CreateNewDocument(idDocTitle);
            document.IdShip = idShip;

            return document;
        }

        /// <summary>
        /// Only IdDocumentTitle and IsActive are set, so Id keeps its default. ManagedActivity uses
        /// Id == 0 to decide between Add and Save.
        /// </summary>
        public UI_Document CreateNewDocument(int idDocTitle)
        {
            return new UI_Document()
            {
                IdDocumentTitle = idDocTitle,
                IsActive = true
            };
        }

        /// <summary>
        /// A null ship or a failed query both end in the catch, which logs and returns 0. A result
        /// of 0 can therefore mean no overdue documents or a failure.
        /// </summary>
        public int GetShipDocumentsExpOvedueCount(Ship ship, DateTime currentDate)
        {
            try
            {
                return DMS_Document.GetOvedueByExpDateCount(currentDate, ship.ID);
            }
            catch (System.Exception exc)
            {
                AppManager.WriteLog(exc, "Inner exeption: count of ovedue ship documents by exp failed.");
                return 0;
            }
        }

        public int GetCompanyDocumentsExpOvedueCount(DateTime currentDate)
        {
            try
            {
                // Passing null in the ship-ID position selects the company scope, whereas the ship
                // variant passes ship.ID.
                return DMS_Document.GetOvedueByExpDateCount(currentDate, null);
            }
            catch (System.Exception exc)
            {
                AppManager.WriteLog(exc, "Inner exeption: count of ovedue company documents by exp date failed.");
                return 0;
            }
        }

        public int GetShipDocumentsConfirmOvedueCount(Ship ship, DateTime currentDate)
        {
            try
            {
                return DMS_Document.GetOvedueByConfirmDateCount(currentDate, ship.ID);
            }
            catch (System.Exception exc)
            {
                AppManager.WriteLog(exc, "Inner exeption: count of ovedue ship documents by confirm date failed.");
                return 0;
            }
        }

        public int GetCompanyDocumentsConfirmOvedueCount(DateTime currentDate)
        {
            try
            {
                return DMS_Document.GetOvedueByConfirmDateCount(currentDate, null);
            }
            catch (System.Exception exc)
            {
                AppManager.WriteLog(exc, "Inner exeption: count of ovedue company documents by confirm date failed.");
                return 0;
            }
        }

        /// <summary>
        /// For an unsaved document (Id 0), a fresh document is built from its title and ship, so
        /// any other edits on the passed object are not stored. For a saved one, the record is
        /// reloaded, so only IsActive changes.
        /// </summary>
        public bool ManagedActivity(UI_Document document, bool isActiveValue)
        {
            UI_Document currentDocument;

            if (document.Id == 0)
                currentDocument = document.IdShip.HasValue ? new DocumentService().CreateNewDocument(document.IdDocumentTitle, document.IdShip.Value) :
                new DocumentService().CreateNewDocument(document.IdDocumentTitle);
            else
                currentDocument = GetById(document.Id);

            // GetById has already shown its error when it returns null, so false is returned
            // without another message.
            if (currentDocument == null)
                return false;

            currentDocument.IsActive = isActiveValue;

            // New documents go through Add. Existing ones use the base Save, and its wasChanged
            // output is discarded.
            if (document.Id == 0)
                return Add(currentDocument);
            else
            {
                bool wasChanged;
                return base.Save(currentDocument, out wasChanged);
            }
        }

        /// <summary>
        /// UI_Document.Add stores the document together with the given files. Exceptions other than
        /// UserMsgException are shown with Critical level.
        /// </summary>
        public bool AddWithFiles(UI_Document document, List<UI_FileItem<DMS_DocumentFileInfo>> files)
        {
            try
            {
                document.Add(files);
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return false;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Critical, exc, true);
                return false;
            }
        }

        public bool Save(UI_Document document,
            List<UI_FileItem<DMS_DocumentFileInfo>> filesForAdding, List<UI_FileItem<DMS_DocumentFileInfo>> filesForDeleting, out bool wasChanged)
        {
            // An out parameter must be assigned before the try, so wasChanged stays false when
            // document.Save throws.
            wasChanged = false;

            try
            {
                wasChanged = document.Save(filesForAdding, filesForDeleting);
                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return false;
            }
            catch (System.Exception exc)
            {
                // Exceptions other than UserMsgException are shown with Info level here, unlike
                // the Error and Critical levels used by the other methods.
                new UserMsg().Show(BaseType.Info, exc, true);
                return false;
            }
        }
    }
}
