/*
 * Manages requisition destinations for the UI: it creates new ones, lists the active ones as UI
 * entities or selectable items, loads one by id, loads its change info, and chooses between
 * deleting a destination and deactivating it. Each data call is wrapped so that a UserMsgException
 * shows itself, and any other exception is shown as an error message. After an error, the method
 * returns null or false instead of throwing. DeleteOrSetUnactive first checks export history and
 * then use in requisitions, and calls Delete only when both checks are negative.
 */
using DBServices.PMS.Requisition;
using PMSModule.UI.Requisition;
using UI;
using ViewModelBaseSolutions.UIEntityHelper;
using UIMessager.Services.Message;
using static UIMessager.Services.Message.MsgError;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.Services;

namespace PMSModule.ViewModels.Services.Requisitions
{
    class RequisitionDestinationService : TService<UI_RequisitionDestination>
    {
        public UI_RequisitionDestination CreateNew()
        {
            // The new destination starts with IsActive set to true, and nothing is saved here.
            UI_RequisitionDestination NewType = new UI_RequisitionDestination();
            NewType.IsActive = true;
            return NewType;
        }

        public System.Collections.Generic.List<UI_RequisitionDestination> GetAll()
        {
            try
            {
                var dbTypes = PMS_RequisitionDestination.GetAllActive();
                // Reads only active destinations and converts each database entity to its UI
                // counterpart.
                var uiTypes = UIEntityListConvertor.Convert<PMS_RequisitionDestination, UI_RequisitionDestination>(dbTypes);
                return uiTypes;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                // Null tells callers the load failed after the message was already shown; the
                // item-list methods turn it into an empty list.
                return null;
            }
            catch (System.Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex, true);
                return null;
            }
        }

        public System.Collections.Generic.List<UI_Item<UI_RequisitionDestination>> GetAll_Items_WithNonSelectItem()
        {
            var List = GetAll();
            // An empty list lets the item collection still be built after a failed load, so the
            // caller never receives null.
            if (List == null) List = new System.Collections.Generic.List<UI_RequisitionDestination>();
            return new UI_ItemCollection<UI_RequisitionDestination>(List, false, true, null);
        }

        public System.Collections.Generic.List<UI_Item<UI_RequisitionDestination>> GetAll_Items_WithAllItem()
        {
            var List = GetAll();
            if (List == null) List = new System.Collections.Generic.List<UI_RequisitionDestination>();
            // Uses the same source list as GetAll_Items_WithNonSelectItem, with the two boolean
            // flags swapped.
            return new UI_ItemCollection<UI_RequisitionDestination>(List, true, false, null);
        }

        public UI_RequisitionDestination GetById(int id)
        {
            try
            {
                // Loading happens in the id constructor, so a missing record or database failure
                // surfaces as an exception caught below.
                var UiItem = new UI_RequisitionDestination(id);
                return UiItem;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (System.Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex, true);
                return null;
            }
        }
        public bool LoadChangeInfo(UI_RequisitionDestination type)
        {
            try
            {
                // Returns false, after showing the message, when the change info cannot be loaded.
                type.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (System.Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Returns false when the export check fails or the user answers No, leaving the
        /// destination unchanged. IsUsedInReq is checked only for destinations that were never
        /// exported.
        /// </summary>
        public bool DeleteOrSetUnactive(UI_RequisitionDestination destination)
        {
            // بررسی امکان حذف
            var res_WasEverExported = WasEverExported(destination);
            
            // خطایی رخ داده بنابراین عملیاتی انجام نمی شود
            if (res_WasEverExported == null) return false;

            // در صورت صادر شده
            else if (res_WasEverExported == true)
            {
                // اخطار
                if (UIMessager.Services.Message.MsgConfirm.Show(ImportExport.Properties.Resources.mNotDelBecauseWasExported) == System.Windows.MessageBoxResult.No) return false;

                // Once the user confirms, the destination is deactivated instead of deleted, and
                // the result of SetUnActive is returned.
                return destination.SetUnActive();
            }
            
            // در صورتی که استفاده شده
            else if (destination.IsUsedInReq())
            {
                // اخطار
                if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mNotDelTypeBecauseHasReq) == System.Windows.MessageBoxResult.No) return false;

                // هست Set UnActive اقدام به
                return destination.SetUnActive();
            }
            // در صورتی که استفاده نشده است
            else
            {
                // حذف
                return Delete(destination);
            }
        }

        /// <summary>
        /// Returns true or false from the entity, or null when an error was shown, and
        /// DeleteOrSetUnactive treats null as a reason to stop.
        /// </summary>
        public bool? WasEverExported(UI_RequisitionDestination destination)
        {
            try
            {
                return destination.WasEverExported();
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (System.Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex, true);
                return null;
            }
        }

    }
}
