/*
 * Serves the requisition type screens. It loads the active types as UI objects and builds two
 * item-collection variants of that list for selection controls. It also chooses between deleting
 * and deactivating a type. Data calls are wrapped so that errors are shown to the user immediately
 * and returned as null or false. Removal uses WasEverExported first, then a check for use in
 * requisitions, and asks the user before any deactivation.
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
    /// Класс - сервис для типов заявок
    /// </summary>
    class RequisitionTypeService : TService<UI_RequisitionType>
    {
        /// <summary>
        /// Создать новый
        /// </summary>
        public UI_RequisitionType CreateNew()
        {
            // The new type is marked active before it is returned, so it belongs with the active
            // types that GetAll lists.
            var item = new UI_RequisitionType();
            item.IsActive = true;
            return item;
        }

        #region Get
        /// <summary>
        /// Получить список всех типов заявок
        /// </summary>
        public List<UI_RequisitionType> GetAll()
        {
            try
            {
                // Only active types are requested. The converter wraps each entity in a
                // UI_RequisitionType, in the order the data layer returns them.
                List<PMS_RequisitionType> types = PMS_RequisitionType.GetAllActive();
                return ViewModelBaseSolutions.UIEntityHelper.UIEntityListConvertor
                    .Convert<PMS_RequisitionType, UI_RequisitionType>(types);
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            // This line is reached only after an error has been shown. The list-building methods
            // below check for this null.
            return null;
        }

        /// <summary>
        /// Получить список всех типов
        /// </summary>
        public List<global::UI.UI_Item<UI_RequisitionType>> GetAll_Items_WithNonSelectItem()
        {
            // A failed load is turned into an empty list, so the collection is still built. This
            // method passes false and true as the last two constructor arguments.
            List<UI_RequisitionType> types = GetAll();
            if (types == null)
                types = new List<UI_RequisitionType>();
            return new global::UI.UI_ItemCollection<UI_RequisitionType>(types, false, true);
        }

        /// <summary>
        /// Получить список всех типов
        /// </summary>
        public List<global::UI.UI_Item<UI_RequisitionType>> GetAll_Items_WithAllItem()
        {
            // This method has the same null handling as the one above, but passes the last two
            // constructor arguments the other way round, true and false. That choice alone
            // separates the two item lists.
            List<UI_RequisitionType> types = GetAll();
            if (types == null)
                types = new List<UI_RequisitionType>();
            return new global::UI.UI_ItemCollection<UI_RequisitionType>(types, true, false);
        }

        /// <summary>
        /// Получить тип заявки по Ид
        /// </summary>
        /// <param name="id">Ид типа заявки</param>
        public UI_RequisitionType GetById(int id)
        {
            try
            {
                // An exception from the constructor for this id is shown and returned as null.
                return new UI_RequisitionType(id);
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
        public bool LoadChangeInfo(UI_RequisitionType type)
        {
            try
            {
                // True is returned only when loading the change info does not throw.
                type.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return false;
        }

        /// <summary>
        /// Удалить или деактивировать
        /// </summary>
        /// <param name="type">Бизнес-объект</param>
        /// <returns>Результат</returns>
        public bool DeleteOrSetUnactive(UI_RequisitionType type)
        {
            // Null means the export check failed and its error was already shown, so the method
            // returns false without touching the type.
            bool? wasEverExported = WasEverExported(type);
            if (wasEverExported == null)
                return false;

            // An exported type is only ever deactivated. The user must not answer No to the
            // confirmation, and the result comes from SetUnActive.
            if (wasEverExported.Value == true)
            {
                if (MsgConfirm.Show(ImportExport.Properties.Resources.mNotDelBecauseWasExported) == MessageBoxResult.No)
                    return false;

                return type.SetUnActive();
            }
            else
            if (type.IsUsedInReq())
            {
                // A type that was not exported but is used in requisitions is also just
                // deactivated after confirmation. Worked cases: not exported and not used goes
                // straight to Delete without a prompt; not exported, used, answer No returns
                // false.
                if (MsgConfirm.Show(ResourcesMsg.mNotDelTypeBecauseHasReq) == MessageBoxResult.No)
                    return false;

                return type.SetUnActive();
            }
            else
                return Delete(type);
        }

        #endregion

        #region Misc
        /// <summary>
        /// Проверить на возможность удаления с помощью бизнес-объекта
        /// </summary>
        /// <param name="type">ВО</param>
        /// <returns>Могут быть удалены или возникла ошибка - null</returns>
        public bool? WasEverExported(UI_RequisitionType type)
        {
            try
            {
                // A thrown error becomes null rather than false, which keeps a failed check
                // distinct from a type that was never exported.
                return type.WasEverExported();
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return null;
        }
        #endregion
    }
}
