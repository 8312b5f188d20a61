/*
 * Backs the list of job order items in a requisition, in one of three modes set by the
 * constructor: viewing, modification with add, delete and refresh callbacks, or closing with
 * callbacks for after an item closes and for closing the requisition. Rights_Initialize derives
 * the editing and display flags from the mode, the module type and the requisition status.
 * Commands_Initialize builds commands whose availability depends on ItemList's current item. The
 * owner must call ItemList_Initialize to supply items; until it does, ItemList is null and every
 * command that needs a current item stays disabled. Commands open windows through ViewCreator and
 * pass the owner's callbacks on.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Data;


using BaseLib;
using DBServices.PMS.Requisition;

using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;

using ViewModelBaseSolutions.ModifyVM;

using PMSModule.UI.Requisition;
using PMSModule.Forms.FileLibrary;
using PMSModule.ViewModels.Services.Requisitions;

using PMSModule.Properties;

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Job
{
    internal class RequisitionItemListJobViewModel : NotificationObject
    {
        #region поля команды vm
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand CloseCommand { get; private set; } 
        public DelegateCommand OpenSpareFilesCommand { get; private set; }
        public DelegateCommand OpenItemFilesCommand { get; private set; }
        #endregion
        #region поля vm
        ListCollectionView _ItemList;
        public ListCollectionView ItemList
        {
            get { return _ItemList; }
            private set 
            { 
                _ItemList = value;
                RaisePropertyChanged(() => ItemList);
                
            }
        }
        #endregion

        #region поля управления доступностью редактирования
        UI_Requisition _Requisition { get; set; }
        Mode _ModeVM { get; set; }
        public bool CanEditRequistion { get; private set; }
        public bool CanEditItem { get; private set; }
        public bool CanCloseItem { get; private set; }
        /// <summary>
        /// Evaluated on each read from the global application info, not cached.
        /// </summary>
        public bool IsCompanyModule
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }
        public bool IsShowInfoFromCompany { get; private set; }
        public bool IsShowReceiptInfo { get; private set; }
        #endregion
        #region public enums
        /// <summary>
        /// Viewing is only reached through the first constructor; the other two fix the mode to
        /// Closing or Modification.
        /// </summary>
        public enum Mode
        {
            Viewing,
            Modification,
            Closing
        };
        #endregion
        #region public свойства
        #endregion
        #region private свойства
        Action<UI_JobOrderItem> _AddItem { get; set; }
        Action<UI_JobOrderItem> _DeleteItem { get; set; }
        Action<UI_JobOrderItem> _RefreshItemListAfterSaveChanged { get; set; }

        Action _CloseRequisitionMethod { get; set; } //delegate method for close requisition
        Action _AfterItemClosingMethod { get; set; } //delegate method for do after item closing
        #endregion
        #region конструкторы, деструкторы
        /// <summary>
        /// Takes the mode directly and stores no callbacks, so adding, deleting or closing the
        /// requisition from this instance has nothing to report to.
        /// </summary>
        public RequisitionItemListJobViewModel(UI_Requisition requisition, Mode mode)
        {
            _Requisition = requisition;
            _ModeVM = mode;

            Rights_Initialize();
            Commands_Initialize();
        }
        public RequisitionItemListJobViewModel(UI_Requisition requisition, Action afterItemClosingMethod, Action closeRequisitionMethod)
        {
            _Requisition = requisition;
            _ModeVM = Mode.Closing;
            _AfterItemClosingMethod = afterItemClosingMethod;
            _CloseRequisitionMethod = closeRequisitionMethod;

            Rights_Initialize();
            Commands_Initialize();
        }
        public RequisitionItemListJobViewModel(UI_Requisition requisition, Action<UI_JobOrderItem> addItem, Action<UI_JobOrderItem> deleteItem,
            Action<UI_JobOrderItem> initializeRequistionItemList)
        {
            _Requisition = requisition;
            _AddItem = addItem;
            _DeleteItem = deleteItem;
            _RefreshItemListAfterSaveChanged = initializeRequistionItemList;

            _ModeVM = Mode.Modification;

            Rights_Initialize();
            Commands_Initialize();
        }
        #endregion


        #region private методы 
        void Rights_Initialize()
        {
            // Example: Modification in the company module gives CanEditRequistion false but
            // CanEditItem true; Closing gives only CanCloseItem.
            CanEditRequistion = _ModeVM == Mode.Modification && !IsCompanyModule;
            CanEditItem = _ModeVM == Mode.Modification;
            CanCloseItem = _ModeVM == Mode.Closing;

            // Uses the enum's numeric order, so every status at or after PendingByCompany shows
            // both the company info and the receipt info.
            IsShowInfoFromCompany = _Requisition.Status >= UIRequisitionStatus.PendingByCompany;
            IsShowReceiptInfo = IsShowInfoFromCompany;
        }
        void Commands_Initialize()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            // Only confirmed items or items with no status yet can be edited.
            EditCommand = new DelegateCommand(OnEdit, () => { return ItemList != null && ItemList.CurrentItem != null 
                && (!(ItemList.CurrentItem as UI_JobOrderItem).Status.HasValue || (ItemList.CurrentItem as UI_JobOrderItem).Status.Value == OrderItemStatus.Confirmed); });
            // Delete needs only a current item and does not check its status, unlike Edit and
            // Close.
            DeleteCommand = new DelegateCommand(OnDelete, () => { return ItemList != null && ItemList.CurrentItem != null; });
            // Only items in delivery can be closed.
            CloseCommand = new DelegateCommand(OnClose, () => { return ItemList != null && ItemList.CurrentItem != null && 
                (ItemList.CurrentItem as UI_JobOrderItem).Status == OrderItemStatus.Delivery; });
            OpenSpareFilesCommand = new DelegateCommand(OnOpenSpareFiles, () => { return ItemList != null && ItemList.CurrentItem != null; });
            OpenItemFilesCommand = new DelegateCommand(OnOpenItemFiles, () => { return ItemList != null && ItemList.CurrentItem != null; });
        }
        /// <summary>
        /// Prism's DelegateCommand does not re-query on its own, so this must be called whenever
        /// the current item or its status changes.
        /// </summary>
        void RefreshCommandsCanExecuteProperty()
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            CloseCommand.RaiseCanExecuteChanged();
            OpenSpareFilesCommand.RaiseCanExecuteChanged();
            OpenItemFilesCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// When no item is given, the previously current item is kept so the selection survives a
        /// rebuild; passing a null list clears the view.
        /// </summary>
        public void ItemList_Initialize(List<UI_JobOrderItem> itemList, UI_JobOrderItem item = null, bool isRequiredSorting = false)
        {
            if (item == null && ItemList != null)
                item = ItemList.CurrentItem as UI_JobOrderItem;

            if (itemList == null)
                ItemList = null;
            else
            {
                // The service may renumber or sort the items before a new view is built around the
                // returned list.
                itemList = new JobOrderItemService().EnumerateItems(itemList, isRequiredSorting);

                ItemList = new ListCollectionView(itemList);
                // Each rebuild creates a new view, so the handler is attached again to keep
                // command availability in step with the selection.
                ItemList.CurrentChanged += new EventHandler(ItemList_CurrentChanged);
                ItemList.Refresh();

                // If the remembered item is not in the new list, no item ends up current.
                ItemList.MoveCurrentTo(item);
            }

        }
        void ItemList_CurrentChanged(object sender, EventArgs e)
        {
            RefreshCommandsCanExecuteProperty();
        }  
        /// <summary>
        /// Files are loaded lazily: saved items (Id above zero) load from the service, and unsaved
        /// items get an empty list; for editing, a checked collection wraps the files and recounts
        /// them on each change.
        /// </summary>
        void CurrentItemFiles_Initialize(bool forEdit)
        {
            UI_JobOrderItem currentItem = ItemList.CurrentItem as UI_JobOrderItem;
            if (currentItem.Files == null)
            {
                if (currentItem.Id > 0)
                    new JobOrderItemService().LoadItemFiles(currentItem, forEdit);
                else
                    currentItem.Files = new List<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<PMS_JobOrderItemFileInfo>>();
            }

            if(forEdit && currentItem.Files != null)
                currentItem.FileCheckedItemCollection = new global::UI.UI_CheckedItemCollection<ViewModelBaseSolutions.UIEntityHelper.Files.UI_FileItem<PMS_JobOrderItemFileInfo>>(
                    currentItem.Files, () => { currentItem.CountFilesForItem(); });
        }
        
        #region за командами 
        void OnAddNew()
        {
            // Both callbacks come from the modification constructor; the refresh callback is
            // wrapped as the add window's after-save handler.
            ViewCreator.RequisitionItemJobVesselAdd_Show(_Requisition, _AddItem,
                new ModifyTViewModel<UI_JobOrderItem>.AfterSavingChanges(_RefreshItemListAfterSaveChanged.Invoke));
        }
        void OnEdit()
        {
            // The company edit window gets no save callback, while the vessel window refreshes the
            // owner's list after saving; command availability is re-checked afterwards either way.
            if (IsCompanyModule)
                ViewCreator.RequisitionItemJobCompanyEdit_Show(ItemList.CurrentItem as UI_JobOrderItem);
            else
                ViewCreator.RequisitionItemJobVesselEdit_Show(ItemList.CurrentItem as UI_JobOrderItem,
                    new ModifyTViewModel<UI_JobOrderItem>.AfterSavingChanges(_RefreshItemListAfterSaveChanged.Invoke));

            RefreshCommandsCanExecuteProperty();
        }
        void OnDelete()
        {
            // Only a No answer cancels; the removal itself is left to the owner's delete callback.
            if (UIMessager.Services.Message.MsgConfirm.Show(PMSModule.Properties.ResourcesMsg.mConfirmDelItemFromRequisition) == System.Windows.MessageBoxResult.No)
                return;

            if (_DeleteItem != null)
                _DeleteItem(ItemList.CurrentItem as UI_JobOrderItem);
        }
        void OnClose()
        {
            // The close callback re-checks commands, since the item's status has changed, then
            // notifies the owner.
            ViewCreator.RequisitionItemJobVesselClose_Show(ItemList.CurrentItem as UI_JobOrderItem, _Requisition, (item) =>
            {
                RefreshCommandsCanExecuteProperty();
                if (_AfterItemClosingMethod != null)
                    _AfterItemClosingMethod();
            });

            // Runs after the close window returns; checks whether any item is still confirmed,
            // in delivery or without status.
            List<UI_JobOrderItem> itemList = ItemList.SourceCollection.Cast<UI_JobOrderItem>().ToList();
            // Example: with items Closed and Closed the user is offered to close the requisition;
            // if one is still in Delivery or has no status, there is no prompt.
            List<OrderItemStatus> enableToCloseStatuses = new List<OrderItemStatus>() { OrderItemStatus.Confirmed, OrderItemStatus.Delivery };
            if (!itemList.Where(i => i.Status == null || enableToCloseStatuses.Contains(i.Status.Value)).Any())
            {
                // Only the closing constructor sets this callback, so other modes never offer to
                // close the requisition.
                if (_CloseRequisitionMethod == null)
                    return;

                if (UIMessager.Services.Message.MsgConfirm.Show(PMSModule.Properties.ResourcesMsg.mConfirmCloseRequisitionAfterClosingItems) == System.Windows.MessageBoxResult.No)
                    return;

                _CloseRequisitionMethod();
            }
        }

        void OnOpenSpareFiles()
        {
            // Shows the files of the current item's job in a modal dialog.
            FileListForm fileListForm = new FileListForm((ItemList.CurrentItem as UI_JobOrderItem).Job, false, false);
            fileListForm.ShowDialog();
        }

        void OnOpenItemFiles()
        {
            // Only Modification mode edits files; Viewing and Closing show them read-only.
            bool forEdit = _ModeVM == Mode.Modification;
            UI_JobOrderItem currentItem = ItemList.CurrentItem as UI_JobOrderItem;
            // Initialization runs only when the collection needed for this mode is missing, so
            // later openings reuse what was already loaded.
            if ((forEdit && currentItem.FileCheckedItemCollection == null) || (!forEdit && currentItem.Files == null))
                CurrentItemFiles_Initialize(forEdit);

            // If the files could not be prepared for editing, no window opens.
            if(forEdit && currentItem.FileCheckedItemCollection != null)
                ViewCreator.FilesViewForModification_Show(currentItem.FileCheckedItemCollection, ModuleSettings.MaxLengthFileToUploadForRequisition);
            else if(!forEdit)
                ViewCreator.FilesViewForViewing_Show(currentItem.Files);
        }
        #endregion
        #endregion
    }
}
