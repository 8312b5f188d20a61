/*
 * Loads the changes entered for an SMS document and stores a new change together with its file
 * lists. Every error is caught and shown to the user instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.DMS;
using DMSModule.Services;
using DMSModule.UI.SMS;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.ViewModels.Services.SMS
{
    internal class SmsChangeDocumentService : TService<UI_SmsChangeDocument>
    {
        public List<UI_SmsChangeDocument> GetAllByIdDoc(int docId, DateTime dateFrom, DateTime dateTo)
        {
            try
            {
                var bdchdocs = DMS_SmsChangeDocument.GetAllByIdDoc(docId, dateFrom, dateTo);
                var items = UIEntityListConvertor.Convert<DMS_SmsChangeDocument, UI_SmsChangeDocument>(bdchdocs);
                // The sort key is picked per item: IDOuter when the module runs as ship, Id
                // otherwise, both descending; for example Ids 3, 7 and 5 come out as 7, 5, 3.
                return items.OrderByDescending(i => AppManager.CommonInfo.Module_IsShip ? i.IDOuter : i.Id).ToList();
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            // Null here marks a failed load whose error has already been shown.
            return null;
        }

        /// <summary>
        /// The view model passes the files marked for deleting as filesForDel; change.Add receives the three
        /// lists in this order.
        /// </summary>
        public bool AddWithFiles(UI_SmsChangeDocument change, List<UI_FileItem<DMS_SmsDocumentFileInfo>> filesForAdd,
                                 List<UI_FileItem<DMS_SmsDocumentFileInfo>> filesForDel,
                                 List<UI_FileItem<DMS_SmsDocumentFileInfo>> files)
        {
            try
            {
                // True is returned only when Add finishes without throwing; any other exception is
                // shown at Warning level, not Critical as in the reader above, and false is
                // returned.
                change.Add(filesForAdd, filesForDel, files);
                return true;
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Warning, e, true);
            }

            return false;
        }
    }
}
