/*
 * Reads SMS documents, their files and their per-ship visibility records, and writes changes to
 * that visibility, converting DMS_ records to UI entities where the view models need them. Each
 * method wraps a single data call in the same pair of handlers. A UserMsgException shows its own
 * message, other exceptions go to UserMsg as Critical (Warning for the write), and a fallback of
 * null or false is returned. The change-entry view model builds its checked file collection from
 * GetFilesById.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.DMS;
using DBServices.UsualEntity;
using DBServices.Services;
using DMSModule.Services;
using DMSModule.UI.SMS;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.ViewModels.Services.SMS
{
    internal class SmsDocumentService : TService<UI_SmsDocument>
    {
        public List<UI_SmsDocument> GetAll(bool loadInfo)
        {
            try
            {
                // The single loadInfo flag is given to both parameters of DMS_SmsDocument.GetAll,
                // so they are always both true or both false.
                var bddocs = DMS_SmsDocument.GetAll(loadInfo, loadInfo);
                var items = UIEntityListConvertor.Convert<DMS_SmsDocument, UI_SmsDocument>(bddocs);
                // Documents are ordered by FullNumber through MultipleNumberComparer rather than
                // plain string order; GetAllByPartition sorts the same way.
                return items.OrderBy(i => i.FullNumber, new MultipleNumberComparer()).ToList();
            }
            catch (UserMsgException f)
            {
                f.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }

        public List<UI_SmsDocument> GetAllByPartition(int idPartition)
        {
            try
            {
                var bddocs = DMS_SmsDocument.GetAllByPartition(idPartition);
                var items = UIEntityListConvertor.Convert<DMS_SmsDocument, UI_SmsDocument>(bddocs);
                return items.OrderBy(i => i.FullNumber, new MultipleNumberComparer()).ToList();
            }
            catch (UserMsgException f)
            {
                f.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }

        public UI_SmsDocument GetById(int id)
        {
            try
            {
                return new UI_SmsDocument(new DMS_SmsDocument(id));
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }

        public List<UI_FileItem<DMS_SmsDocumentFileInfo>> GetFilesById(int id)
        {
            try
            {
                // The list is built before the loop, so a document with no files gives an empty
                // list; null comes back only when the load threw.
                var list = new List<UI_FileItem<DMS_SmsDocumentFileInfo>> { };

                foreach (var dbfil in DMS_SmsDocument.GetFilesById(id))
                {
                    // Each DMS_SmsDocumentFileInfo record is wrapped in its own UI_FileItem,
                    // keeping the order the data call returned.
                    list.Add(new UI_FileItem<DMS_SmsDocumentFileInfo>(dbfil));
                }

                return list;
            }
            catch (UserMsgException f)
            {
                f.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }

        public bool IsExistDocWithSameNumber(UI_SmsDocument doc)
        {
            try
            {
                return UI_SmsDocument.IsExistDocWithSameNumber(doc);
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            // A failed lookup also returns false, the same as no duplicate, after the error has
            // been shown.
            return false;
        }

        public List<Ship> GetShipsByDocumentNotVisible(UI_SmsDocument doc)
        {
            try
            {
                // A null doc makes doc.Id throw NullReferenceException, which the general handler
                // reports as critical before null is returned.
                return DMS_SmsDocumentShipNotVisible.GetShipsByDocumentNotVisible(doc.Id);
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }
        public bool AddNotVisible(List<DMS_SmsDocumentShipNotVisible> add_items_doc_ship, List<DMS_SmsDocumentShipNotVisible> delete_items_doc_ship)
        {
            try
            {
                // A fresh DMS_SmsDocumentShipNotVisible instance is created just to call
                // AddComplex, which takes the records to add and the records to delete together.
                new DMS_SmsDocumentShipNotVisible().AddComplex(add_items_doc_ship, delete_items_doc_ship);
                return true;
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                // Write failures are shown as Warning, as in
                // SmsChangeDocumentService.AddWithFiles, and report false.
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Warning, e, true);
            }

            return false;
        }

        public DMS_SmsDocumentShipNotVisible GetByIdShipByIdDoc(int idShip, int idDoc)
        {
            try
            {
                // Arguments pass through in the same order, ship id then document id; null is
                // returned when the lookup threw and whenever the data call itself returns null.
                return DMS_SmsDocumentShipNotVisible.GetByIdShipByIdDoc(idShip, idDoc);
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }
    }
}
