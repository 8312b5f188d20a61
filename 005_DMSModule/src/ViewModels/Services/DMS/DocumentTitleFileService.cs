/*
 * Reads, adds and deletes the files attached to a document title, wrapping
 * DMS_DocumentTitleFileInfo records in UI_File objects. Read failures are shown and give null, and
 * delete failures are shown as warnings and give false. Adding links the file to a title by
 * setting the owner ID on the file's entity before the base Add runs.
 */
using System.Collections.Generic;
using DBServices.DMS;
using DBServices.Services;
using DMSModule.Services;
using DMSModule.UI.DMS;
using static UIMessager.Services.Message.MsgError;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace DMSModule.ViewModels.Services.DMS
{
    internal class DocumentTitleFileService : TService<UI_File<DMS_DocumentTitleFileInfo>>
    {
        public List<UI_File<DMS_DocumentTitleFileInfo>> GetAllForDocumentTitle(UI_DocumentTitle docTitle)
        {
            try
            {
                // A null docTitle makes docTitle.Id throw. The generic catch shows the error and
                // returns null.
                List<DMS_DocumentTitleFileInfo> fileList = DMS_DocumentTitleFileInfo.GetFilesForDocumentTitle(docTitle.Id);

                return UIEntityListConvertor.Convert<DMS_DocumentTitleFileInfo, UI_File<DMS_DocumentTitleFileInfo>>(fileList);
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

        public UI_File<DMS_DocumentTitleFileInfo> GetById(int id)
        {
            try
            {
                return new UI_File<DMS_DocumentTitleFileInfo>(new DMS_DocumentTitleFileInfo(id));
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

        /// <param name="file">More preciously File.FileInfo</param>
        public bool AddToDocTitleFileList(UI_File<DMS_DocumentTitleFileInfo> file, UI_DocumentTitle docTitle)
        {
            // IdOwner is set on the entity taken from file before this.Add(file) is called. This
            // method has no try/catch, so an exception from GetEntity or a null docTitle reaches
            // the caller.
            DMS_DocumentTitleFileInfo fileFileInfo = file.GetEntity();
            fileFileInfo.IdOwner = docTitle.Id;

            return this.Add(file);
        }

        public bool Delete(UI_File<DMS_DocumentTitleFileInfo> file)
        {
            try
            {
                DMS_DocumentTitleFileInfo fileFileInfo = file.GetEntity();
                // Deletion goes through the entity's DeleteAndCreateRemoveCommandsForAllShips
                // rather than a base TService method. True is returned only if it completes
                // without throwing.
                fileFileInfo.DeleteAndCreateRemoveCommandsForAllShips();

                return true;
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return false;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Warning, exc, true);
                return false;
            }
        }
    }
}
