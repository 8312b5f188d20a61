/*
 * Supports the UI's handling of job order items: it numbers a list of items, loads one item for
 * editing, and loads an item's files. Data-layer calls are wrapped so that errors are shown to the
 * user through the message services. Those methods then return null or false instead of throwing,
 * so callers must check the result.
 */
namespace PMSModule.ViewModels.Services.Requisitions
{
    using System.Collections.Generic;
    using System.Linq;
    using ViewModelBaseSolutions.Services;
    using UIMessager.Services.Message;
    using UIMessager.Services.UserMsgManager;
    using DBServices.PMS;
    using DBServices.PMS.Requisition;
    using PMSModule.UI.Requisition;

    internal class JobOrderItemService : TService<UI_JobOrderItem>
    {
        public List<UI_JobOrderItem> EnumerateItems(List<UI_JobOrderItem> sourceItems, bool isRequiredSorting)
        {
            //sorting
            List<UI_JobOrderItem> sortedItems = new List<UI_JobOrderItem>();
            // OrderBy keeps the original order among equal SortId values. When no sorting is asked
            // for, the caller's own list is returned, so the renumbering below changes the
            // caller's items either way.
            if (isRequiredSorting) sortedItems = sourceItems.OrderBy(i => i.SortId).ToList();
            else sortedItems = sourceItems;

            //enumerate index numbers
            int orderNum = 1;
            foreach (UI_JobOrderItem item in sortedItems)
            {
                // Numbers start at 1 and follow list order. For example, SortIds 5, 2, 9 sorted
                // give 2, 5, 9 with IndexNum 1, 2, 3. An empty list is returned unchanged.
                item.IndexNum = orderNum;
                orderNum += 1;
            }
            return sortedItems;
        }

        public UI_JobOrderItem GetByIdForEditingByShip(int id)
        {
            try
            {
                PMS_JobOrderItem baseItem = PMS_JobOrderItem.GetItemByIdForEdit(id);
                return new UI_JobOrderItem(baseItem);
            }
            catch (UserMsgException ex1)
            {
                ex1.Show();
                // A null result means the load failed and the user has already seen the message.
                return null;
            }
            catch (System.Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return null;
            }
        }

        public bool LoadItemFiles(UI_JobOrderItem item, bool useForEdit)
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
            catch (System.Exception ex1)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex1, true);
                return false;
            }
        }
    }
}
