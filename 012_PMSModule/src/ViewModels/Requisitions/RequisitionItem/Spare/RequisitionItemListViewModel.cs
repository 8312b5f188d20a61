/*
 * Two view models for the spare-part items of a requisition. RequisitionItemListViewModel wraps
 * the items in a ListCollectionView and works out, from the mode its constructor picks and the
 * requisition status, which actions and columns are open. It hands add, delete, refresh and close
 * work to callbacks supplied by its owner. Every command predicate reads ItemList.CurrentItem, so
 * each change of the current item makes the commands re-query.
 * RequisitionItemModifyByCompanyViewModel edits a copy of one item for the office, adjusts related
 * fields when the status changes, and writes the copy back to the source item only in Save.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using DBServices.PMS.Requisition;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using PMSModule.Forms.FileLibrary;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using UIMessager.Services.Message;
using BaseLib;
using UI;

#endregion

namespace PMSModule.ViewModels.Requisitions.RequisitionItem.Spare
{
    /// <summary>
    /// Rights and commands are built once in the constructor. A later change of the requisition
    /// status does not update the flags until a new instance is made.
    /// </summary>
    internal class RequisitionItemListViewModel : NotificationObject
    {
        /// <summary>
        /// Viewing is reached only through the first constructor. The closing constructor always
        /// gives Closing, and the modification constructor always gives Modification.
        /// </summary>
        public enum Mode { Viewing, Modification, Closing }
        #region Properties

        #region Commands
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand AddFromPendingListCommand { get; private set; }
        public DelegateCommand SendBackToPendingListCommand { get; private set; }
        public DelegateCommand CloseCommand { get; private set; }
        public DelegateCommand OpenSpareFilesCommand { get; private set; }
        public DelegateCommand OpenItemFilesCommand { get; private set; }
        #endregion

        public ListCollectionView ItemList
        {
            get { return _ItemList; }
            private set
            {
                _ItemList = value;
                RaisePropertyChanged(() => ItemList);
            }
        }

        #region Rights

        /// <summary>
        /// Fixed at construction. It is read by Rights_Initialize and by OnOpenItemFiles to choose
        /// between editable and read-only file views.
        /// </summary>
        private Mode _ModeVM { get; set; }
        public bool CanEditRequistion { get; private set; }
        public bool CanEditItem { get; private set; }
        public bool CanCloseItem { get; private set; }

        /// <summary>
        /// Computed on every get and never raised through RaisePropertyChanged, so bindings read it
        /// only once.
        /// </summary>
        public bool IsCompanyModule
        { get { return BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }
        public bool IsShowStatus { get; private set; }
        public bool IsShowInfoFromCompany { get; private set; }
        public bool IsShowReceiptInfo { get; private set; }

        #endregion

        #region For edit items

        /// <summary>
        /// Set only by the modification constructor and null otherwise. OnDelete checks _DeleteItem
        /// for null before calling it.
        /// </summary>
        private Action<UI_SpareOrderItem> _AddItem { get; set; }
        private Action<UI_SpareOrderItem> _DeleteItem { get; set; }

        private Action<UI_SpareOrderItem> _RefreshItemListAfterSaveChanged { get; set; }

        /// <summary>
        /// Set only by the closing constructor. OnClose checks both callbacks for null before
        /// calling them.
        /// </summary>
        private Action _CloseRequisitionMethod { get; set; }
        private Action _AfterItemClosingMethod { get; set; }

        #endregion
        #endregion

        private ListCollectionView _ItemList;
        private UI_Requisition _Requisition;

        #region Constructors
        /// <summary>
        /// No callbacks are stored here, so all five callback properties stay null. The mode alone
        /// decides the rights.
        /// </summary>
        public RequisitionItemListViewModel(UI_Requisition requisition, Mode mode)
        {
            _Requisition = requisition;
            _ModeVM = mode;
            Rights_Initialize(); Commands_Initialize();
        }
        public RequisitionItemListViewModel(UI_Requisition requisition, Action afterItemClosingMethod, Action closeRequisitionMethod)
        {
            _Requisition = requisition;
            _ModeVM = Mode.Closing;
            _AfterItemClosingMethod = afterItemClosingMethod;
            _CloseRequisitionMethod = closeRequisitionMethod;
            Rights_Initialize(); Commands_Initialize();
        }
        public RequisitionItemListViewModel(UI_Requisition requisition, Action<UI_SpareOrderItem> addItem, Action<UI_SpareOrderItem> deleteItem, Action<UI_SpareOrderItem> initializeRequistionItemList)
        {
            _Requisition = requisition;
            _AddItem = addItem;
            _DeleteItem = deleteItem;
            _RefreshItemListAfterSaveChanged = initializeRequistionItemList;
            _ModeVM = Mode.Modification;
            Rights_Initialize(); Commands_Initialize();
        }
        /// <summary>
        /// Needs _Requisition and _ModeVM to be set first. For example, Mode.Modification with
        /// status PendingByCompany gives CanEditItem true but CanEditRequistion false.
        /// </summary>
        private void Rights_Initialize()
        {
            CanEditRequistion = _ModeVM == Mode.Modification && _Requisition.Status != UIRequisitionStatus.PendingByCompany;
            CanEditItem = _ModeVM == Mode.Modification;
            CanCloseItem = _ModeVM == Mode.Closing;
            // These checks depend on the order of the status enum values: everything from
            // PendingByCompany on counts as having reached the office.
            IsShowStatus = _Requisition.Status >= UIRequisitionStatus.PendingByCompany;
            // The office module always sees the office fields. The other side sees them only once
            // the requisition has reached PendingByCompany.
            IsShowInfoFromCompany = AppManager.CommonInfo.Module_IsCompany || !(_Requisition.Status < UIRequisitionStatus.PendingByCompany);
            // Receipt info shows when either clause holds: the office module with a status at or
            // after ClosedByShip, or any module with a status at or after PendingByCompany.
            IsShowReceiptInfo = (AppManager.CommonInfo.Module_IsCompany && _Requisition.Status >= UIRequisitionStatus.ClosedByShip) || !(_Requisition.Status < UIRequisitionStatus.PendingByCompany);
        }
        /// <summary>
        /// AddNew and AddFromPendingList get no predicate, so they are always enabled. Each other
        /// predicate first makes sure there is a list and a current item before it casts that item.
        /// </summary>
        private void Commands_Initialize()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);

            AddFromPendingListCommand = new DelegateCommand(OnAddFromPendingList);

            // Edit is allowed only for an item with no status yet or with status Confirmed. Items
            // the office has already handled stay read-only.
            EditCommand = new DelegateCommand(OnEdit, () => ItemList != null && ItemList.CurrentItem != null &&
            (!(ItemList.CurrentItem as UI_SpareOrderItem).Status.HasValue || (ItemList.CurrentItem as UI_SpareOrderItem).Status.Value == OrderItemStatus.Confirmed));

            DeleteCommand = new DelegateCommand(OnDelete, () => ItemList != null && ItemList.CurrentItem != null);

            SendBackToPendingListCommand = new DelegateCommand(OnSendBackToPendingList, () => ItemList != null && ItemList.CurrentItem != null);

            // Only an item with status Delivery can be closed.
            CloseCommand = new DelegateCommand(OnClose, () => ItemList != null && ItemList.CurrentItem != null &&
              (ItemList.CurrentItem as UI_SpareOrderItem).Status == OrderItemStatus.Delivery);

            OpenSpareFilesCommand = new DelegateCommand(OnOpenSpareFiles, () => ItemList != null && ItemList.CurrentItem != null
                && (ItemList.CurrentItem as UI_SpareOrderItem).Type == ItemType.SpareLib);
            OpenItemFilesCommand = new DelegateCommand(OnOpenItemFiles, () => ItemList != null && ItemList.CurrentItem != null);
        }

        /// <summary>
        /// DelegateCommand does not watch the state its predicates read, so the UI re-queries them
        /// only when RaiseCanExecuteChanged is called. The two commands without a predicate are
        /// left out.
        /// </summary>
        private void RefreshCommandsCanExecuteProperty()
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            SendBackToPendingListCommand.RaiseCanExecuteChanged();
            CloseCommand.RaiseCanExecuteChanged();
            OpenSpareFilesCommand.RaiseCanExecuteChanged();
            OpenItemFilesCommand.RaiseCanExecuteChanged();
        }
        #endregion

        /// <summary>
        /// When no item is given, the previously current item is kept so it can be reselected in
        /// the rebuilt view. The list goes through EnumerateItems, sorted if asked, and is wrapped
        /// in a new view. If the item to reselect is not in the new view, MoveCurrentTo leaves no
        /// current item.
        /// </summary>
        public void ItemList_Initialize(List<UI_SpareOrderItem> itemList, UI_SpareOrderItem item = null, bool isRequiredSorting = false)
        {
            if (item == null && ItemList != null) item = ItemList.CurrentItem as UI_SpareOrderItem; //чтобы запомнить текущий для отображения после обновления данных
            // A null list clears the view. With ItemList null, every command predicate returns
            // false.
            if (itemList == null) { ItemList = null; return; }
            itemList = new SpareOrderItemService().EnumerateItems(itemList, isRequiredSorting);
            ItemList = new ListCollectionView(itemList);
            //чтобы при обновлении поддерживался правильный CurrentItem
            //т.к. CurrentItem обновляется только при клике мышкой или нажатии клавиш-стрелок.
            //--после RefreshView() CurrentItem становится равным null
            //---после ItemListViewModel.ItemList_Initialize(_Item.Items);
            ItemList.CurrentChanged += ItemList_CurrentChanged;
            ItemList.Refresh();
            ItemList.MoveCurrentTo(item);
        }
        private void ItemList_CurrentChanged(object sender, EventArgs e)
        {
            RefreshCommandsCanExecuteProperty();
        }

        #region Current items files
        /// <summary>
        /// Files are loaded lazily. An item with Id above zero is taken to be stored, so its files
        /// are loaded through the service, while a new item starts with an empty list. In edit mode
        /// the files are wrapped in a checked collection whose callback recounts the item's files.
        /// It expects a current item, which the OpenItemFiles predicate ensures.
        /// </summary>
        private void CurrentItemFiles_Initialize(bool forEdit)
        {
            var currentItem = ItemList.CurrentItem as UI_SpareOrderItem;
            if (currentItem.Files == null)
            {
                if (currentItem.Id > 0) new SpareOrderItemService().LoadItemFiles(currentItem, forEdit);
                else currentItem.Files = new List<UI_FileItem<PMS_SpareOrderItemFileInfo>>();
            }
            if (forEdit && currentItem.Files != null) currentItem.FileCheckedItemCollection = new global::UI.UI_CheckedItemCollection<UI_FileItem<PMS_SpareOrderItemFileInfo>>(currentItem.Files, () => { currentItem.CountFilesForItem(); });
        }
        #endregion

        #region Action Methods
        private void OnAddNew()
        {
            // The refresh callback is passed so the list can be rebuilt after the editor saves.
            ViewCreator.RequisitionItemVesselEdit_Show(_Requisition, _AddItem, _RefreshItemListAfterSaveChanged.Invoke);
        }
        private void OnEdit()
        {
            // Items of a requisition in PendingByCompany open a separate editor. All other
            // statuses use the vessel editor with the refresh callback.
            if (_Requisition.Status == UIRequisitionStatus.PendingByCompany) ViewCreator.RequisitionItemEditForPendingByCompanyStatus_Show(ItemList.CurrentItem as UI_SpareOrderItem);
            else ViewCreator.RequisitionItemVesselEdit_Show(_Requisition, ItemList.CurrentItem as UI_SpareOrderItem, _RefreshItemListAfterSaveChanged.Invoke);
            // Editing may change the item's status, and the Edit predicate depends on it.
            RefreshCommandsCanExecuteProperty();
        }
        private void OnDelete()
        {
            // Only an explicit No stops the deletion. Any other answer goes on to the delete
            // callback.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelItemFromRequisition) == MessageBoxResult.No) return;
            if (_DeleteItem != null)
                _DeleteItem(ItemList.CurrentItem as UI_SpareOrderItem);
        }
        private void OnAddFromPendingList()
        {

        }
        private void OnSendBackToPendingList()
        {

        }
        /// <summary>
        /// After the close view, the close callback refreshes the commands and then calls
        /// _AfterItemClosingMethod if one was given. The steps below read the current item's status
        /// as it stands once the view call returns.
        /// </summary>
        private void OnClose()
        {
            ViewCreator.RequisitionItemVesselClose_Show(ItemList.CurrentItem as UI_SpareOrderItem, _Requisition, item => { RefreshCommandsCanExecuteProperty(); if (_AfterItemClosingMethod != null) _AfterItemClosingMethod(); });
            // SourceCollection gives the items as they were enumerated, not in the view's sort
            // order.
            var items = (ItemList.SourceCollection).Cast<UI_SpareOrderItem>().ToList();
            // Items with the same IdSpare_Ship but a different IndexNum are the same spare listed
            // more than once. They get the store item of the closed item, but only while that
            // item's status is Closed.
            var dublItems = items.Where(i => i.IdSpare_Ship == (ItemList.CurrentItem as UI_SpareOrderItem).IdSpare_Ship && i.IndexNum != (ItemList.CurrentItem as UI_SpareOrderItem).IndexNum
                && (ItemList.CurrentItem as UI_SpareOrderItem).Status == OrderItemStatus.Closed).ToList();
            foreach (var dubl in dublItems)
                dubl.StoreItem = (ItemList.CurrentItem as UI_SpareOrderItem).StoreItem;
            // Statuses that still count as open for the requisition.
            var enableToCloseStatuses = new List<OrderItemStatus> { OrderItemStatus.Confirmed, OrderItemStatus.Delivery };
            // The requisition can be closed only when no item is left without a status or in
            // Confirmed or Delivery, meaning every item already has a final status. An empty list
            // also passes this check.
            if (!items.Where(i => !i.Status.HasValue || enableToCloseStatuses.Contains(i.Status.Value)).Any())
            {
                // Outside the closing constructor there is no close callback, so the check ends
                // here without asking.
                if (_CloseRequisitionMethod == null) return;
                if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmCloseRequisitionAfterClosingItems) == MessageBoxResult.No) return;

                _CloseRequisitionMethod();
            }
        }
        private void OnOpenSpareFiles()
        {
            // Opens a modal file list for the spare's library entry. The predicate has already
            // made sure the item is of type SpareLib.
            var fileListForm = new FileListForm((ItemList.CurrentItem as UI_SpareOrderItem).SpareLib, false, false, null);
            fileListForm.ShowDialog();
        }
        private void OnOpenItemFiles()
        {
            // Only Modification gives an editable file view. Viewing and Closing both show
            // read-only files.
            var forEdit = (_ModeVM == Mode.Modification);
            var currentItem = ItemList.CurrentItem as UI_SpareOrderItem;
            // Files are initialised only when the needed collection is missing, so opening the
            // view again reuses what was already loaded and any check state.
            if ((forEdit && currentItem.FileCheckedItemCollection == null) || (!forEdit && currentItem.Files == null))
                CurrentItemFiles_Initialize(forEdit);
            // In edit mode, if loading left no checked collection, nothing is shown.
            if (forEdit && currentItem.FileCheckedItemCollection != null) ViewCreator.FilesViewForModification_Show(currentItem.FileCheckedItemCollection, ModuleSettings.MaxLengthFileToUploadForRequisition);
            else if (!forEdit) ViewCreator.FilesViewForViewing_Show(currentItem.Files);
        }
        #endregion
    }

    /// <summary>
    /// Company-side editor for a single existing item. Adding is not supported, and both add
    /// members throw NotSupportedException.
    /// </summary>
    internal class RequisitionItemModifyByCompanyViewModel : RequisitionItemModifyBaseViewModel
    {
        #region Properties
        public ICollectionView StatusList
        {
            get { return _StatusList; }
            private set
            {
                _StatusList = value;
                RaisePropertyChanged(() => StatusList);
            }
        }
        #endregion

        private ICollectionView _StatusList;
        /// <summary>
        /// The item being edited. It is written only in Save, so closing the editor without saving
        /// leaves it as it was.
        /// </summary>
        private UI_SpareOrderItem _ItemForEditSource;

        /// <summary>
        /// Edit by the company: changes go onto a copy and reach itemForEdit only in Save. The spare
        /// is chosen for no particular ship, as the company does.
        /// </summary>
        public RequisitionItemModifyByCompanyViewModel(UI_SpareOrderItem itemForEdit)
            : base(null)
        {
            // Assigned before initialisation because GetTModelForEditing reads it.
            _ItemForEditSource = itemForEdit;
            this.Initialize_ActionEdit();
            VM_Initialize();
        }

        protected override void VM_Initialize()
        {
            // The base is initialised before the status list is built.
            base.VM_Initialize(); StatusList_Initialize();
        }
        private void StatusList_Initialize()
        {
            // The office may not set an item to Closed (the ship closes it), so that value is removed. A null
            // entry is put first so that "no status" can be chosen.
            var statuses = UI_EnumItem<OrderItemStatus, RequisitionItemStatusForCompanyEditConverter>.GetValues();
            var pendingStatus = statuses.Find(i => i.Value == OrderItemStatus.Closed);
            statuses.Remove(pendingStatus);
            statuses.Insert(0, new UI_EnumItem<OrderItemStatus, RequisitionItemStatusForCompanyEditConverter>(null));
            StatusList = new ListCollectionView(statuses);
            // The handler reads the status from ModifyTModel, not from the entry selected in this
            // list.
            StatusList.CurrentChanged += StatusList_CurrentChanged;
        }

        private void StatusList_CurrentChanged(object sender, EventArgs e)
        {
            OnStatusChanged();
        }

        /// <summary>
        /// Returns early while no model exists yet. It always tells the spare panel the item
        /// changed, then adjusts fields by status; statuses with no case here get nothing more.
        /// </summary>
        private void OnStatusChanged()
        {
            if (ModifyTModel == null) return;
            SparePanelVM.OnSpareOrderItemChanged();
            // With no status, NumberConfirm keeps its value and only its change notice is raised.
            if (!ModifyTModel.Status.HasValue) ModifyTModel.RaiseNumberConfirmPropertyChanged();
            else
                switch (ModifyTModel.Status.Value)
                {
                    case OrderItemStatus.Confirmed:
                    case OrderItemStatus.Delivery:
                        // When the status is Confirmed or Delivery, the confirmed quantity
                        // defaults to the requested Number, and only if it is still empty. For
                        // example, with Number 5 and no confirmed quantity, NumberConfirm becomes
                        // 5. Focus moves to the quantity whether or not a value was already set.
                        if (!ModifyTModel.NumberConfirm.HasValue) ModifyTModel.NumberConfirm = ModifyTModel.Number; IsFocusedToNumber = true;
                        break;
                    case OrderItemStatus.Rejected:
                        // A rejected item drops all three comments and its confirmed quantity. For
                        // example, NumberConfirm 5 becomes null.
                        ModifyTModel.SuperintendentComment = null; ModifyTModel.ProviderComment = null; ModifyTModel.PerformerCompanyComment = null;
                        ModifyTModel.NumberConfirm = null;
                        break;
                }
        }

        protected override UI_SpareOrderItem GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The store item is set up from the source first. A fresh copy is then returned, so edits
        /// in the form never touch the source directly.
        /// </summary>
        protected override UI_SpareOrderItem GetTModelForEditing()
        {
            StoreItem_Initialize(_ItemForEditSource);
            var model = new UI_SpareOrderItem();
            model.CopyFieldForEditing(_ItemForEditSource);
            return model;
        }

        protected override bool Add(UI_SpareOrderItem obj)
        {
            throw new NotSupportedException();
        }

        protected override bool Save(UI_SpareOrderItem obj, out bool changesHaveBeenMade)
        {
            // The copy's fields go back onto the source item. The bool returned by
            // CopyFieldForEditing reports whether anything changed. Nothing is stored here, and
            // the result is always true.
            changesHaveBeenMade = _ItemForEditSource.CopyFieldForEditing(obj);
            return true;
        }

        protected override bool IsValid(UI_SpareOrderItem obj, out string errorMsg)
        {
            // Adds no checks beyond the base ones.
            return base.IsValid(obj, out errorMsg);
        }

        protected override bool WasEdittingTModelChanged()
        {
            // Counts as changed when the working copy no longer matches the source item's editable
            // fields.
            return !ModifyTModel.CompareInitialDataForEditing(_ItemForEditSource);
        }
    }
}
