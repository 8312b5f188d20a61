/*
 * Loads and deletes inspection file records for the UI, wrapping each HSEQ_InspectionFileInfo
 * entity in a UI_File. Every method handles its own errors: a UserMsgException shows its own
 * message, and any other exception is shown through UserMsg with the matching error kind. The
 * caller then gets null or false instead of an exception.
 */
using DBServices.HSEQ;
using HSEQModule.Services;
using System;
using UIMessager.Services.Message;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using System.Collections.Generic;

namespace HSEQModule.ViewModels.Services
{
    public class InspectionFileService : TService<UI_File<HSEQ_InspectionFileInfo>>
    {
        public static UI_File<HSEQ_InspectionFileInfo> GetById(int id)
        {
            UI_File<HSEQ_InspectionFileInfo> file;

            try
            {
                var db = new HSEQ_InspectionFileInfo(id);
                file = new UI_File<HSEQ_InspectionFileInfo>(db);
            }
            catch (UserMsgException ex) { ex.Show(); file = null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); file = null; }

            return file;
        }

        public static List<UI_File<HSEQ_InspectionFileInfo>> GetFilesForInspection(int idInspection, bool useForEdit)
        {
            try
            {
                var filesList = HSEQ_InspectionFileInfo.GetFilesForInspection(idInspection, useForEdit);
                // The entity list is converted one-for-one into UI_File wrappers, and useForEdit
                // is passed unchanged to the database query.
                return UIEntityListConvertor.Convert<HSEQ_InspectionFileInfo,
                    UI_File<HSEQ_InspectionFileInfo>>(filesList);
            }
            catch (UserMsgException ex) { ex.Show(); return null; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); return null; }
        }

        #region - Common -

        public bool Delete(UI_File<HSEQ_InspectionFileInfo> file, int? idShip)
        {
            try
            {
                var fileDB = file.GetEntity();
                // Deletion runs on the entity taken from the UI wrapper, together with the remove
                // command for the given ship. True is returned only if this did not throw.
                fileDB.DeleteAndCreateRemoveCommandForShip(idShip);
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); return false; }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Delete, ex, true); return false; }
        }

        #endregion
    }
}
