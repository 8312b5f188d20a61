/*
 * Loads the document titles of one documentation type with their file counts and sorts them by
 * full number. It also loads a single title by ID and checks for titles with the same number. Each
 * method shows any exception to the user and returns null, or false for the check.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.DMS;
using DBServices.Services;
using DBServices.UsualEntity;
using DMSModule.Services;
using DMSModule.UI.DMS;
using static UIMessager.Services.Message.MsgError;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;

namespace DMSModule.ViewModels.Services.DMS
{
    internal class DocumentTitleService : TService<UI_DocumentTitle>
    {
        public List<UI_DocumentTitle> GetAllOfType(TypeDocumentation type)
        {
            try
            {
                // The flag is true only for TypeDocumentation.VesselDocuments. Every other type
                // value passes false.
                Dictionary<DMS_DocumentTitle, int> dict = DMS_DocumentTitle.GetAllWithFilesCount(
                    type == TypeDocumentation.VesselDocuments);

                List<UI_DocumentTitle> resultList = new List<UI_DocumentTitle>();
                foreach (KeyValuePair<DMS_DocumentTitle, int> item in dict)
                {
                    // Each title gets its file count from the dictionary value. Dictionary order
                    // does not matter because the list is re-sorted below.
                    UI_DocumentTitle uiDocTitle = new UI_DocumentTitle(item.Key);
                    uiDocTitle.FilesCount = item.Value;

                    resultList.Add(uiDocTitle);
                }

                //Сортировка по номеру
                resultList = resultList.OrderBy(i => i.FullNumber, new MultipleNumberComparer()).ToList();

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
        /// DMS_DocumentTitle(int) builds the record from the ID. Any exception yields null after
        /// the error is shown.
        /// </summary>
        public UI_DocumentTitle GetById(int id)
        {
            try
            {
                return new UI_DocumentTitle(new DMS_DocumentTitle(id));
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
        /// The check is delegated to UI_DocumentTitle. On error it returns false, the same value as
        /// "no duplicate", so callers cannot tell a failed check from a clear one.
        /// </summary>
        public bool IsExistDocTitleWithSameNumber(UI_DocumentTitle docTitle)
        {
            try
            {
                return UI_DocumentTitle.IsExistDocTitleWithSameNumber(docTitle);
            }
            catch (UserMsgException exc)
            {
                exc.Show();
                return false;
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(BaseType.Error, exc, true);
                return false;
            }
        }
    }
}
