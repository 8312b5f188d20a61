/*
 * Connects the requisition screens to the PMS_Requisition data layer. The list methods load
 * entities, convert them to UI_Requisition objects, sort them newest first and compute a display
 * status for each one. When no ship filter is given, they also attach the matching Ship objects.
 * Single requisitions are loaded through GetByIdWithItems; its public wrappers differ only in the
 * loading flags they pass. Save, close and history operations hand their work to the UI object or
 * to static PMS_Requisition methods. The public methods show each error to the user and report it
 * as null, false or 0 instead of throwing.
 */
using DBServices.EDM;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices;
using PMSModule.UI.Requisition;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using ViewModelBaseSolutions.Services;
using UIMessager.Services.Message;

namespace PMSModule.ViewModels.Services.Requisitions
{
    /// <summary>
    /// Класс - сервис для заявок на снабжение
    /// </summary>
    class RequisitionService : TService<UI_Requisition>
    {
        /// <summary>
        /// Получить список всех заявок
        /// </summary>
        /// <param name="ship">Фильтр по судну</param>
        /// <returns>Список заявок</returns>
        public List<UI_Requisition> GetAll(RequisitionKind requisitionKind, Ship ship = null)
        {
            try
            {
                // With no ship given, a null ship id is passed to the query. Each returned entity
                // carries its requisition item count along with the requisition data.
                List<PMS_Requisition> reqList =
                    PMS_Requisition.GetAllActiveWithItemsCountForShip(requisitionKind, ship != null ? ship.ID : (int?)null);
                List<UI_Requisition> reqUIList = UIEntityListConvertor.Convert<PMS_Requisition, UI_Requisition>(reqList);

                // OrderByDescending puts the latest Date first. Because LINQ ordering is stable,
                // requisitions with equal dates keep the order the query returned them in. ToList
                // produces a new list, and that new list is what gets returned.
                reqUIList = reqUIList.OrderByDescending(i => i.Date).ToList();
                foreach (UI_Requisition req in reqUIList)
                    DefineStatus(req);

                // Ship objects are looked up only when no ship filter was passed. With a filter,
                // the items keep whatever Ship value the conversion gave them. Errors during the
                // lookup are caught inside setShipForRequisitionList, so the sorted list is still
                // returned.
                if (ship == null)
                    setShipForRequisitionList(reqUIList);
                return reqUIList;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return null;
        }
        private bool setShipForRequisitionList(List<UI_Requisition> reqList)
        {
            try
            {
                // Fills the Ship property of each requisition from ShipFactory's list, matching it
                // by IdShip. The result is false when the ships could not be loaded or an error
                // occurred, and in that case the Ship values are left untouched.
                List<Ship> shipList = null;
                // ShipList is read only after Load reports success. If Load returns false,
                // shipList stays null and the method gives up on the next check.
                if (ShipFactory.Load())
                    shipList = ShipFactory.ShipList;
                if (shipList == null)
                    return false;

                foreach (var item in reqList)
                {
                    // A requisition without IdShip keeps its current Ship value.
                    if (!item.IdShip.HasValue)
                        continue;
                    // This is a linear search for each requisition, so the cost grows with the
                    // number of requisitions times the number of ships. When no ship has the id,
                    // FirstOrDefault sets Ship to null.
                    item.Ship = shipList.Where(i => i.Id == item.IdShip).FirstOrDefault();
                }
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return false;
        }

        /// <summary>
        /// Получить список всех заявок
        /// </summary>
        /// <param name="ship">Фильтр по судну</param>
        /// <returns>Список заявок</returns>
        public List<UI_Requisition> GetAllHistory(RequisitionKind requisitionKind, Period period, Ship ship = null)
        {
            try
            {
                // Both period bounds must have values. If DateFrom or DateTo is null, .Value
                // throws InvalidOperationException; the general catch shows it and the method
                // returns null.
                List<PMS_Requisition> reqList =
                    PMS_Requisition.GetAllClosedWithItemsCountForShip(null, requisitionKind,
                    ship != null ? ship.ID : (int?)null, period.DateFrom.Value, period.DateTo.Value);
                List<UI_Requisition> reqUIList = UIEntityListConvertor.Convert<PMS_Requisition, UI_Requisition>(reqList);

                reqUIList = reqUIList.OrderByDescending(i => i.Date).ToList();
                foreach (UI_Requisition req in reqUIList)
                    DefineStatus(req);

                // As in GetAll, ships are attached only for the unfiltered history list.
                if (ship == null)
                setShipForRequisitionList(reqUIList);
                return reqUIList;

            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return null;
        }

        /// <summary>
        /// Загрузить информацию о правках
        /// </summary>
        public bool LoadChangeInfo(UI_Requisition requistion)
        {
            try
            {
                requistion.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return false;
        }

        /// <summary>
        /// Получить количество заявок на компании
        /// </summary>
        public int GetRequisitionNotClosedByCompanyCount(RequisitionKind requisitionKind, Ship ship)
        {
            // A null ship makes ship.ID throw, and that error is shown like any other. A returned
            // 0 therefore means either no matching requisitions or a failure that has already been
            // reported.
            try { return PMS_Requisition.GetNotClosedByCompanyCount(requisitionKind, ship.ID); }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return 0;
        }
        
        /// <summary>
        /// Получить количество заявок с правками
        /// </summary>
        public int GetRequisitionWithChangesCount(RequisitionKind requisitionKind, Ship ship)
        {
            // The same rule applies here: 0 is returned both for a true count of zero and after a
            // shown error.
            try { return PMS_Requisition.GetWithChangesCount(requisitionKind, ship.ID); }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return 0;
        }

        /// <summary>
        /// Определить статус заявки
        /// </summary>
        /// <param name="requistion">Заяaка</param>
        private void DefineStatus(UI_Requisition requistion)
        {
            // None is the fallback. It remains the result for stored statuses not listed below,
            // and also when the ship-side checks in the Created case throw.
            UIRequisitionStatus status = UIRequisitionStatus.None;
            PMS_Requisition req = requistion.GetEntity();
            switch (req.Status)
            {
                case RequisitionStatus.Creating:
                    status = UIRequisitionStatus.Creating;
                    break;
                case RequisitionStatus.Created:
                    // On the company module, a Created requisition is always shown as pending by
                    // the company, and the import and export history is not checked.
                    if (BaseLib.AppManager.CommonInfo.Module_IsCompany)
                        status = UIRequisitionStatus.PendingByCompany;
                    else
                    {
                        try
                        {
                            // On the ship side, import is checked before export. A requisition
                            // that was exported and later had itself or any of its items imported
                            // therefore shows PendingByCompany. Worked case: never imported,
                            // exported once gives SentByShip; neither imported nor exported stays
                            // Created.
                            if (req.WasEverImported() ||
                                req.WasAnyRequisitionItemsEverImported())
                                status = UIRequisitionStatus.PendingByCompany;
                            else if (req.WasEverExported())
                                status = UIRequisitionStatus.SentByShip;
                            else
                                status = UIRequisitionStatus.Created;
                        }
                        catch (UserMsgException e) { e.Show(); }
                        catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
                    }
                    break;
                case RequisitionStatus.ClosedByShip:
                    status = UIRequisitionStatus.ClosedByShip;
                    break;
                case RequisitionStatus.ClosedByCompany:
                    status = UIRequisitionStatus.ClosedByCompany;
                    break;
                default:
                    break;
            }
            // The status is written even when a check failed, so the requisition then shows None
            // instead of keeping its previous status.
            requistion.Status = status;
        }

        /// <summary>
        /// Получить заявку с расходными элементами для просмотра
        /// </summary>
        public UI_Requisition GetByIdWithItemsReadOnlyByShip(int id)
        {
            // Flags, in order: references loaded, inner info not loaded, object loaded, not for
            // editing.
            return GetByIdWithItems(id, true, false, true, false);
        }

        /// <summary>
        /// Получить заявку с расходными элементами для просмотра
        /// </summary>
        public UI_Requisition GetByIdWithItemsReadOnlyByCompany(int id)
        {
            // Same as the ship read-only view, except that the inner info is also loaded.
            return GetByIdWithItems(id, true, true, true, false);
        }

        /// <summary>
        /// Получить заявку с расходными элементами для редактирования на судне
        /// </summary>
        public UI_Requisition GetByIdWithItemsForEditByShip(int id)
        {
            // For editing on the ship, references are not loaded, and inner info is loaded only
            // when Module_IsTypeCompany is true at the time of the call.
            UI_Requisition requisition = GetByIdWithItems(id, false, 
                BaseLib.AppManager.CommonInfo.Module_IsTypeCompany, 
                true, true);
            return requisition;
        }

        /// <summary>
        /// Получить заявку с расходными элементами для редактирования на компании
        /// </summary>
        public UI_Requisition GetByIdWithItemsForEditByCompany(int id)
        {
            // Every optional part is loaded and the requisition is opened for editing.
            return GetByIdWithItems(id, true, true, true, true);
        }

        /// <summary>
        /// Получить заявку с расходными элементами, для редактирования или просмотра
        /// </summary>
        private UI_Requisition GetByIdWithItems(int id, bool needLoadReferences,
            bool needLoadInnerInfo, bool needLoadObject, bool useForEdit)
        {
            try
            {
                // The two fixed true arguments are passed the same way by every wrapper. Only the
                // four caller flags vary.
                PMS_Requisition req = PMS_Requisition.GetByIdWithItems(id, needLoadReferences, needLoadInnerInfo, 
                    true, true, needLoadObject, useForEdit);
                UI_Requisition uiRequisition = new UI_Requisition(req);
                // The status is computed here, so a single loaded requisition carries the same
                // display status it would have in the lists.
                DefineStatus(uiRequisition);
                return uiRequisition;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return null;
        }

        /// <summary>
        /// Сохранение заявки
        /// </summary>
        /// <param name="requisition">Новая запись</param>
        /// <param name="items">Добавленные расходники</param>
        /// <param name="files">Добавленные файлы</param>
        public bool AddWithItemsFiles(UI_Requisition requisition, List<UI_SpareOrderItem> items, List<UI_FileItem<PMS_RequisitionFileInfo>> files,
            List<KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>>> itemFiles)
        {
            try
            {
                // itemFiles pairs each added spare item with the files attached to it. Errors are
                // shown under the Creation category, and true means Add completed without
                // throwing.
                requisition.Add(items, files, itemFiles);
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Creation, e); }
            return false;
        }

        /// <summary>
        /// Сохранение заявки
        /// </summary>
        /// <param name="requisition">Новая запись</param>
        /// <param name="items">Добавленные расходники</param>
        /// <param name="files">Добавленные файлы</param>
        public bool AddWithItemsJobFiles(UI_Requisition requisition, List<UI_JobOrderItem> items, List<UI_FileItem<PMS_RequisitionFileInfo>> files,
            List<KeyValuePair<UI_JobOrderItem, List<UI_FileItem<PMS_JobOrderItemFileInfo>>>> itemFiles)
        {
            try
            {
                // This is the job-item counterpart of AddWithItemsFiles; the work goes through
                // AddJob with job items and their files.
                requisition.AddJob(items, files, itemFiles);
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Creation, e); }
            return false;
        }
        
        /// <summary>
        /// Сохранение заявки с расходными элементами
        /// </summary>
        /// <param name="requisition">Запись</param>
        /// <param name="itemsForAdding">Добавленные расходники</param>
        /// <param name="itemsForDeleting">На удаление</param>
        /// <param name="filesForAdding">Добавленные файлы</param>
        /// <param name="filesForDeleting">На удаление</param>
        public bool Save(UI_Requisition requisition, List<UI_SpareOrderItem> itemsForAdding, List<UI_SpareOrderItem> itemsForDeleting,
            List<UI_FileItem<PMS_RequisitionFileInfo>> filesForAdding, List<UI_FileItem<PMS_RequisitionFileInfo>> filesForDeleting,
            List<KeyValuePair<UI_SpareOrderItem, List<UI_FileItem<PMS_SpareOrderItemFileInfo>>>> itemFilesForAdding, List<UI_FileItem<PMS_SpareOrderItemFileInfo>> itemFilesForDeleting, out bool wasChanged)
        {
            // The out parameter is assigned before the try block, so it has a value on every path.
            // After an exception it stays false.
            wasChanged = false;
            try
            {
                // The return value and wasChanged mean different things. True means no exception
                // was thrown, while wasChanged reports what requisition.Save returned. A save that
                // succeeds but changes nothing gives true with wasChanged false.
                wasChanged = requisition.Save(itemsForAdding, itemsForDeleting, filesForAdding, filesForDeleting,
                    itemFilesForAdding, itemFilesForDeleting);
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Save, e); }
            return false;
        }

        /// <summary>
        /// Сохранение заявки с расходными элементами
        /// </summary>
        /// <param name="requisition">Запись</param>
        /// <param name="itemsForAdding">Добавленные расходники</param>
        /// <param name="itemsForDeleting">На удаление</param>
        /// <param name="filesForAdding">Добавленные файлы</param>
        /// <param name="filesForDeleting">На удаление</param>
        public bool SaveJob(UI_Requisition requisition, List<UI_JobOrderItem> itemsForAdding, List<UI_JobOrderItem> itemsForDeleting, List<UI_JobOrderItem> itemsForModify,
            List<UI_FileItem<PMS_RequisitionFileInfo>> filesForAdding, List<UI_FileItem<PMS_RequisitionFileInfo>> filesForDeleting,
            List<KeyValuePair<UI_JobOrderItem, List<UI_FileItem<PMS_JobOrderItemFileInfo>>>> itemFilesForAdding, List<UI_FileItem<PMS_JobOrderItemFileInfo>> itemFilesForDeleting, out bool wasChanged)
        {
            // This works like Save, but for job items. It takes an extra list of modified items,
            // and wasChanged comes from SaveJob.
            wasChanged = false;
            try
            {
                wasChanged = requisition.SaveJob(itemsForAdding, itemsForDeleting, itemsForModify, filesForAdding, filesForDeleting,
                    itemFilesForAdding, itemFilesForDeleting);
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Save, e); }
            return false;
        }

        /// <summary>
        /// Перенести заявку в историю
        /// </summary>
        /// <param name="requisition">Заявка</param>
        public bool MoveToHistory(UI_Requisition requisition)
        {
            try
            {
                // The static data-layer method receives the underlying entity, not the UI wrapper.
                // Failures are shown under the Save category.
                PMS_Requisition.MoveToHistory(requisition.GetEntity());
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Save, e); }
            return false;
        }

        /// <summary>
        /// Закрыть заявку
        /// </summary>
        /// <param name="requisition">Заявка</param>
        public bool Close(UI_Requisition requisition)
        {
            try
            {
                // Closing follows the same pattern: the entity goes to PMS_Requisition.Close, and
                // true means that call did not throw.
                PMS_Requisition.Close(requisition.GetEntity());
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Save, e); }
            return false;
        }
        
        /// <summary>
        /// Изменить признак просмотренности компанией
        /// </summary>
        /// <param name="requisition">Заявка</param>
        public bool SetWatchedValue(UI_Requisition requisition, bool value)
        {
            try
            {
                // The watched flag is set to the given value on the entity through the data layer,
                // and false is returned only when the call throws.
                PMS_Requisition.SetWatchedValue(requisition.GetEntity(), value);
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.Save, e); }
            return false;
        }

        /// <summary>
        /// Получить информацию о файлах, содержащихся в заявке
        /// </summary>
        public List<UI_FileItem<PMS_RequisitionFileInfo>> GetFileList(UI_Requisition requisition)
        {
            try
            {
                // Files are looked up by the requisition's Id and converted one by one into
                // UI_FileItem wrappers. Null is returned after a shown error.
                List<PMS_RequisitionFileInfo> apprFileInfoEntities =
                    PMS_RequisitionFileInfo.GetFilesForRequisition(requisition.Id);
                return UIEntityListConvertor.Convert<PMS_RequisitionFileInfo, UI_FileItem<PMS_RequisitionFileInfo>>(apprFileInfoEntities);
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Error, e); }
            return null;
        }
    }
}
