/*
 * Supports the UI's handling of spare order items. It numbers lists, loads an item for editing
 * (optionally with its attached files), closes an item, and attaches a store item, a catalogue
 * spare and an equipment object to an item. It also resolves the ship of an item's requisition.
 * Most methods catch exceptions, show them through the message services, and return null, false or
 * default, so callers must treat those values as failure. The two store-item loaders have no error
 * handling, so their exceptions reach the caller. SetSpareForItem depends on
 * GetIdSpareShipForSpareLib, whose null result marks a failed lookup.
 */
namespace PMSModule.ViewModels.Services.Requisitions
{
    using DBServices.PMS;
    using DBServices.PMS.Requisition;
    using PMSModule.Properties;
    using PMSModule.UI.Requisition;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ViewModelBaseSolutions.Services;
    using ViewModelBaseSolutions.UIEntityHelper;
    using ViewModelBaseSolutions.UIEntityHelper.Files;
    using UIMessager.Services.Message;
    using UIMessager.Services.UserMsgManager;
    using ViewModelBaseSolutions;

    internal class SpareOrderItemService : TService<UI_SpareOrderItem>
    {
        public List<UI_SpareOrderItem> EnumerateItems(List<UI_SpareOrderItem> sourceItems, bool isRequiredSorting)
        {
            //sorting
            List<UI_SpareOrderItem> sortedItems = new List<UI_SpareOrderItem>();
            // Numbering works as in the job order service: stable sort by SortId, then 1-based
            // IndexNum. The caller's list is modified directly when sorting is off.
            if (isRequiredSorting) sortedItems = sourceItems.OrderBy(i => i.SortId).ToList();
            else sortedItems = sourceItems;

            //enumerate index numbers
            int orderNum = 1;
            foreach (UI_SpareOrderItem item in sortedItems)
            {
                item.IndexNum = orderNum;
                orderNum += 1;
            }
            return sortedItems;
        }

        public UI_SpareOrderItem GetByIdForEditingByShip(int id, bool loadFiles)
        {
            try
            {
                PMS_SpareOrderItem baseItem = PMS_SpareOrderItem.GetItemByIdForEdit(id, loadFiles);
                UI_SpareOrderItem item = new UI_SpareOrderItem(baseItem);
                // Files are wrapped only when they were requested and the entity actually returned
                // some. Otherwise item.Files keeps whatever the constructor gave it.
                if (loadFiles && baseItem.Files != null)
                {
                    List<UI_FileItem<PMS_SpareOrderItemFileInfo>> uiFileItems = new List<UI_FileItem<PMS_SpareOrderItemFileInfo>>();
                    foreach (PMS_SpareOrderItemFileInfo fileInfo in baseItem.Files) uiFileItems.Add(new UI_FileItem<PMS_SpareOrderItemFileInfo>(fileInfo));

                    item.Files = uiFileItems;
                }
                return item;
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                return null;
            }
            catch (Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return null;
            }
        }

        public bool LoadItemFiles(UI_SpareOrderItem item, bool useForEdit)
        {
            try
            {
                return item.LoadFiles(useForEdit);
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                return false;
            }
            catch (Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return false;
            }
        }

        public bool CloseItem(UI_SpareOrderItem item, List<UI_FileItem<PMS_SpareOrderItemFileInfo>> filesForAdding, List<UI_FileItem<PMS_SpareOrderItemFileInfo>> filesForDeleting, bool registerReceptionInStore)
        {
            // The status is set before the save attempt. If the save fails, the in-memory item
            // stays marked Closed while the method returns false.
            item.Status = OrderItemStatus.Closed;
            try
            {
                // A missing store item is passed as null. Both file lists are converted from UI
                // wrappers to their entity types before the data layer receives them.
                PMS_SpareOrderItem.CloseItem(item.GetEntity(), item.StoreItem != null ? item.StoreItem.GetEntity() : null, UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_SpareOrderItemFileInfo>, PMS_SpareOrderItemFileInfo>(filesForAdding), UIEntityListConvertor.GetTEntityList<UI_FileItem<PMS_SpareOrderItemFileInfo>, PMS_SpareOrderItemFileInfo>(filesForDeleting), registerReceptionInStore);
                return true;
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                return false;
            }
            catch (Exception ex1)
            {
                // Save failures are reported with the SAVE_ERROR kind, not the ERROR kind the
                // other methods use.
                new UserMsg().Show(MsgError.BaseType.SAVE_ERROR, ex1, true);
                return false;
            }
        }

        public void LoadCompanyStoreItemForOrderItem(UI_SpareOrderItem item)
        {
            // Identifies for SpareLib
            if (item.Type != ItemType.SpareLib)
            {
                // Only SpareLib-type items can have a store item, so any earlier link is cleared
                // for other types.
                item.StoreItem = null;
                return;
            }
            // Load by IdSpareLib
            PMS_StoreItem baseItem = StoreManager.GetCompanyStoreItemBySpareLibId(item.SpareLib.Id, true);
            if (baseItem != null)
            {
                // The section full path is built right after wrapping, so the store item is ready
                // for display. When no company store item matches, StoreItem is cleared.
                item.StoreItem = new UIEntities.UI_StoreItem(baseItem);
                item.StoreItem.DefineSectionFullPath();
            }
            else item.StoreItem = null;
        }

        /// <summary>
        /// Works like the company variant but looks the store item up by the item's ship spare id.
        /// IdSpare_Ship must have a value for SpareLib items, or reading .Value throws, and nothing
        /// here catches that.
        /// </summary>
        public void LoadShipStoreItemForOrderItem(UI_SpareOrderItem item)
        {
            // Identifies for SpareLib
            if (item.Type != ItemType.SpareLib)
            {
                item.StoreItem = null;
                return;
            }
            // Load by IdSpare_Ship
            PMS_StoreItem baseItem = StoreManager.GetShipStoreItemBySpareShipId(item.IdSpare_Ship.Value, true);
            if (baseItem != null)
            {
                item.StoreItem = new UIEntities.UI_StoreItem(baseItem);
                item.StoreItem.DefineSectionFullPath();
            }
            else item.StoreItem = null;
        }

        public bool SetSpareForItem(PMS_SpareLib spare, UI_SpareOrderItem item, int? shipId)
        {
            int? source = GetIdSpareShipForSpareLib(spare, shipId);
            // A lifted comparison: a null source (failed lookup) or 0 both fall through. In the
            // company module the spare is still set with ship id 0. In any other module the method
            // returns false and the item is not changed.
            if (source > 0)
            {
                item.SetSpareLib(spare, source.Value);
                return true;
            }
            else if (BaseLib.AppManager.CommonInfo.Module_IsCompany)
            {
                item.SetSpareLib(spare, 0);
                return true;
            }
            else return false;
        }
        private int? GetIdSpareShipForSpareLib(PMS_SpareLib spare, int? shipId)
        {
            try
            {
                int? source = PMS_Spare_Ship.GetIdForShipByCatalogueSpare(shipId, spare);
                // In the ship module a zero id counts as "not found". The exception is reported by
                // the catch below, and null is returned, so SetSpareForItem treats the lookup as
                // failed.
                if (source == 0 && BaseLib.AppManager.CommonInfo.Module_IsShip) throw new Exception(string.Format("Spare ship don't found. For IdSpareLib = {0}", spare.Id));
                else return source;
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                // default for int? is null.
                return default;
            }
            catch (Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return default;
            }
        }

        public bool? IsAlreadyExistedItemsForSpareLib(PMS_SpareLib spare)
        {
            try
            {
                // The nullable result separates "no items" (false) from "check failed" (null).
                return PMS_SpareOrderItem.IsAlreadyExistedItemsForSpareLib(spare.Id);
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                return default;
            }
            catch (Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return default;
            }
        }

        public bool? IsAlreadyExistedItemsForSpare_Ship(PMS_Spare_Ship spareShip)
        {
            try
            {
                return PMS_SpareOrderItem.IsAlreadyExistedItemsForSpare_Ship(spareShip.Id);
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                return default;
            }
            catch (Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return default;
            }
        }

        public void SetObjectForOrderItem(PMS_Object_Spare objSapreRef, UI_SpareOrderItem item, int? idShip)
        {
            // objSapreRef - source DB entity what linked to window ViewObjectsSpareStructureWindow
            // If item has no spare - break;
            if (item.SpareLib == null) return;

            // An object chosen explicitly in the structure window takes precedence over any
            // automatic lookup.
            if (objSapreRef != null)
            {
                // Result from the ViewObjectsSpareStructureWindow.
                item.Object = ObjectManager.GetObjectByRef(objSapreRef);
                return;
            }

            // try to find objects linked to spare
            List<PMS_Object> objs = ObjectManager.GetObjectsLinkedToSpareForShip(idShip, item.SpareLib.Id);
            // If founds nothing - break;
            if (objs == null || objs.Count == 0) return;

            // With exactly one linked object the user is asked to confirm it. With several, a
            // selection window is opened with the candidates. In both cases the item's Object
            // changes only through the user's choice.
            if (objs.Count == 1)
            {
                if (MsgConfirm.Show(string.Format(ResourcesMsg.mConfirmSetObject, objs[0].FullPathWithResultName)) == System.Windows.MessageBoxResult.Yes) item.Object = objs[0];
            }
            else ViewCreator.SelectObjectForSpareOrderItem_Show(item, idShip, objs);
        }

        public int? GetShipId(UI_SpareOrderItem item)
        {
            try
            {
                // A null IdRequisition or IdShip makes .Value throw. The general catch reports it
                // and returns null, so a null result means the ship could not be resolved.
                PMS_Requisition reqDB = new PMS_Requisition(item.IdRequisition.Value);
                return reqDB.IdShip.Value;
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                return default;
            }
            catch (Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return default;
            }
        }
    }
}
