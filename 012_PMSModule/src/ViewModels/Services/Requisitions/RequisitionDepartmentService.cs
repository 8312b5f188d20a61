/*
 * Serves the requisition department screens. It loads the active departments and converts them
 * into UI objects, either as a plain list or as an item collection for selection lists. It also
 * decides whether a department is deleted outright or only deactivated. Every data call runs
 * inside a try block: an error is shown to the user at once and then reported to the caller as
 * null or false, so callers do not need to catch anything themselves. DeleteOrSetUnactive depends
 * on WasEverExported, which returns null when the check fails, so that a failure can be told apart
 * from a plain no.
 */
using DBServices.EDM;
using DBServices.PMS.Requisition;
using BaseLib;
using UIMessager.Services.UserMsgManager;
using PMSModule.UI.Requisition;
using PMSModule.Properties;
using System;
using System.Collections.Generic;
using System.Windows;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.Services;

namespace PMSModule.ViewModels.Services.Requisitions
{
    /// <summary>
    /// Класс - сервис для подразделений
    /// </summary>
    class RequisitionDepartmentService : TService<UI_RequisitionDepartment>
    {
        /// <summary>
        /// Создать новый
        /// </summary>
        public UI_RequisitionDepartment CreateNew()
        {
            // IsActive is set here, so a department created in the editor starts out active,
            // matching the active-only list that GetAll returns.
            var item = new UI_RequisitionDepartment();
            item.IsActive = true;
            return item;
        }

        #region Get

        /// <summary>
        /// Получить список всех подразделений
        /// </summary>
        public List<UI_RequisitionDepartment> GetAll()
        {
            try
            {
                // Only active departments are requested from the data layer. The converter then
                // wraps each entity in a UI_RequisitionDepartment, keeping the order in which the
                // entities were returned.
                List<PMS_RequisitionDepartment> departments = PMS_RequisitionDepartment.GetAllActive();
                return ViewModelBaseSolutions.UIEntityHelper.UIEntityListConvertor
                    .Convert<PMS_RequisitionDepartment, UI_RequisitionDepartment>(departments);
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            // This line is reached only after an exception has already been shown to the user.
            // Null is the failure signal that GetAll_Items and other callers check for.
            return null;
        }

        /// <summary>
        /// Получить список всех подразделений
        /// </summary>
        public List<global::UI.UI_Item<UI_RequisitionDepartment>> GetAll_Items()
        {
            // After a failed load GetAll returns null. Swapping that for an empty list means a
            // load error leaves an empty item collection instead of a null one.
            List<UI_RequisitionDepartment> dep = GetAll();
            if (dep == null)
                dep = new List<UI_RequisitionDepartment>();
            return new global::UI.UI_ItemCollection<UI_RequisitionDepartment>(dep, true);
        }

        /// <summary>
        /// Получить подразделение по Ид
        /// </summary>
        /// <param name="id">Ид подразделения</param>
        /// <returns>Подразделение</returns>
        public UI_RequisitionDepartment GetById(int id)
        {
            try
            {
                // Any exception raised while constructing the department from its id is shown and
                // becomes a null result.
                return new UI_RequisitionDepartment(id);
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return null;
        }
        #endregion

        #region CUD
        /// <summary>
        /// Загрузить информацию о правках
        /// </summary>
        public bool LoadChangeInfo(UI_RequisitionDepartment department)
        {
            try
            {
                // The result is true only when LoadChangeInfo completes without throwing.
                // Otherwise the error has already been shown and false is returned.
                department.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return false;
        }


        /// <summary>
        /// Удалить или деактивировать
        /// </summary>
        /// <param name="department">Подразделение</param>
        /// <returns>Результат</returns>
        public bool DeleteOrSetUnactive(UI_RequisitionDepartment department)
        {
            // The three values mean different things here. Null means the export check itself
            // failed and was already reported, so the method stops with false and nothing is
            // deleted or deactivated.
            bool? wasEverExported = WasEverExported(department);
            if (wasEverExported == null)
                return false;

            // A department that was ever exported is never deleted; the user is asked to confirm
            // deactivation instead. Only a No answer cancels. Any other result goes on to
            // SetUnActive, and its return value becomes the result.
            if (wasEverExported.Value == true)
            {
                if (MsgConfirm.Show(ImportExport.Properties.Resources.mNotDelBecauseWasExported) == MessageBoxResult.No)
                    return false;

                return department.SetUnActive();
            }
            else
            if (department.IsUsedInReq())
            {
                // A department that was never exported but is used in requisitions is also only
                // deactivated after confirmation. Worked cases: exported false, used true, answer
                // No gives false with nothing changed. Exported false and used false skips every
                // prompt and goes straight to Delete.
                if (MsgConfirm.Show(ResourcesMsg.mNotDelDepBecauseHasReq) == MessageBoxResult.No)
                    return false;

                return department.SetUnActive();
            }
            else
                return Delete(department);
        }
        #endregion

        #region Misc
        /// <summary>
        /// Проверить на возможность удаления с помощью бизнес-объекта
        /// </summary>
        /// <param name="department">ВО</param>
        /// <returns>Могут быть удалены или возникла ошибка - null</returns>
        public bool? WasEverExported(UI_RequisitionDepartment department)
        {
            try
            {
                // The business object's answer is passed through unchanged. If it throws, null is
                // returned instead of false, so DeleteOrSetUnactive can tell a failed check from a
                // department that was never exported.
                return department.WasEverExported();
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return null;
        }
        #endregion

    }
}
