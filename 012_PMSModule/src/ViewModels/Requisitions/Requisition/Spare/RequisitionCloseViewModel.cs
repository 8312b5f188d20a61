/*
 * Shows a requisition on the ship side so it can be closed as a whole, and reports back whether
 * the caller's requisition list needs reloading. The constructor builds the commands first and
 * then reloads the requisition by id, fills the item list and loads the file list. The item list
 * view model gets two callbacks: one that re-evaluates CloseCommand and one that closes the
 * requisition directly. When the window is closed, OnClosedWindow compares the current closed-item
 * count with the count recorded at load time to decide whether to call the reload callback.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using DBServices.PMS.Requisition;
using Microsoft.Practices.Prism.Commands;
using PMSModule.Properties;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Spare;
using PMSModule.ViewModels.Services.Requisitions;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using ViewModelBaseSolutions.FlieVM;

#endregion

namespace PMSModule.ViewModels.Requisitions.Requisition.Spare
{
    internal class RequisitionCloseViewModel : RequisitionBaseViewModel
    {
        #region Attibutes

        /// <summary>
        /// Backing field for IsCloseView; it is set to true only after the service has closed the
        /// requisition.
        /// </summary>
        private bool _IsCloseView;
        /// <summary>
        /// Callback given by the opener; OnClosedWindow calls it only when items were closed or the
        /// whole requisition was closed while the window was open.
        /// </summary>
        private Action<UI_Requisition> _ReloadRequisitionListAfterClosingItems;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The call order matters: Command_Initialize must run before Requisition_Initialize,
        /// because RequisitionItemList_Initialize passes CloseCommand.RaiseCanExecuteChanged as a
        /// delegate, and a null CloseCommand would throw there.
        /// </summary>
        public RequisitionCloseViewModel(UI_Requisition requisition, Action<UI_Requisition> reloadRequisitionListAfterClosingItems)
        {
            // Relies on the order of the UIRequisitionStatus values: any status from
            // PendingByCompany onward shows the company-side information. The check uses the
            // status of the passed-in object, not the reloaded one.
            ShowInfoFromCompany = requisition.Status >= UIRequisitionStatus.PendingByCompany;
            IsEnableToCloseRequisitionByCompany = false;
            Command_Initialize();
            _ReloadRequisitionListAfterClosingItems = reloadRequisitionListAfterClosingItems;
            Requisition_Initialize(requisition);
        }
        #endregion

        #region Commands

        /// <summary>
        /// 關閉本申請單（本申請單內已無狀態為Confirmed或Resubmit的項目時才可執行）
        /// </summary>
        public DelegateCommand CloseCommand { get; private set; }


        /// <summary>
        /// 已關閉此視窗
        /// </summary>
        public DelegateCommand ClosedWindowCommand { get; private set; }
        #endregion

        public UI_Requisition Requisition { get; set; }
        public RequisitionItemListViewModel RequisitionItemListVM { get; set; }
        protected override UI_Requisition _CurrentRequisition => Requisition;
        public bool ShowInfoFromCompany { get; set; }

        public bool IsEnableToCloseRequisitionByCompany { get; set; }

        /// <summary>
        /// 是否處於顯示「請務必關閉整張申請單」之視窗畫面。
        /// </summary>
        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }

        /// <summary>
        /// 記錄該Requisition目前狀態「已關閉」的項目之項目數量，
        /// 此為開窗之前的數量，如關閉本視窗之前，這個數量有比原本大的情況發生，
        /// 則會重新讀取Requisition資料
        /// 
        /// </summary>
        private int _ClosedItemCount { get; set; }
        #region Methods

        private void Command_Initialize()
        {
            ClosedWindowCommand = new DelegateCommand(OnClosedWindow);
            CloseCommand = new DelegateCommand(OnClose, () =>
            {
                // Closing is allowed only when no item has a null status or is still Confirmed or
                // Delivery; with no items at all it is allowed, but a null item list blocks it.
                var enableToCloseStatuses = new List<OrderItemStatus>
                    {OrderItemStatus.Confirmed, OrderItemStatus.Delivery};
                return Requisition != null &&
                       Requisition.Items != null &&
                       !Requisition.Items.Where(i => (i.Status == null) || enableToCloseStatuses.Contains(i.Status.Value))
                            .Any();
            }
                );
        }

        /// <summary>
        /// Initialize Requisition object.
        /// </summary>
        /// <param name="requisition"></param>
        private void Requisition_Initialize(UI_Requisition requisition)
        {
            // Only the Id of the passed-in requisition is used; the shown data is always re-read
            // through the ship-side read-only query.
            Requisition = new RequisitionService().GetByIdWithItemsReadOnlyByShip(requisition.Id);

            RequisitionItemList_Initialize();

            RequisitionFileList_Initialize();
        }

        /// <summary>
        /// 初始化本申請單內所有項目的UI
        /// </summary>
        private void RequisitionItemList_Initialize()
        {
            // CloseCommand.RaiseCanExecuteChanged is passed so that item status changes made in
            // the list re-evaluate whether the requisition can be closed.
            RequisitionItemListVM = new RequisitionItemListViewModel(Requisition, CloseCommand.RaiseCanExecuteChanged, CloseRequisition);
            if (Requisition.Items != null)
            {
                foreach (var item in Requisition.Items)
                    new SpareOrderItemService().LoadShipStoreItemForOrderItem(item);
                RequisitionItemListVM.ItemList_Initialize(Requisition.Items, null, true);
                // Baseline for OnClosedWindow. If Items is null, this line is skipped and the
                // baseline stays at 0.
                _ClosedItemCount = Requisition.Items.Where(i => i.Status == OrderItemStatus.Closed).Count();
            }
            // The CanExecute check depends on the items just loaded, so it is refreshed once here.
            CloseCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Initialize the UI of requisition's file list.
        /// </summary>
        private void RequisitionFileList_Initialize()
        {
            FilesVM = new TFileListViewModel<UI_FileItem<PMS_RequisitionFileInfo>>();
            var itemList = new RequisitionService().GetFileList(Requisition);
            FilesVM.FileList_Initialize(itemList, null);
        }

        /// <summary>
        /// 關閉本申請單
        /// </summary>
        private void CloseRequisition()
        {
            // Local state changes only when the service reports success; on failure the status and
            // IsCloseView stay as they were.
            if (new RequisitionService().Close(Requisition))
            {
                Requisition.Status = UIRequisitionStatus.ClosedByShip;
                IsCloseView = true;
            }
        }
        /// <summary>
        ///  確認後關閉本申請單
        /// </summary>
        private void OnClose()
        {
            // Only an explicit No cancels; any other dialog result goes on to close the
            // requisition.
            if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmCloseRequisition) == MessageBoxResult.No)
                return;

            CloseRequisition();
        }

        /// <summary>
        /// 已關閉本視窗，觸發「重新讀取本申請單內：已關閉項目」
        /// </summary>
        private void OnClosedWindow()
        {
            if (_ReloadRequisitionListAfterClosingItems != null && Requisition != null && Requisition.Items != null)
            {
                var newCount = Requisition.Items.Where(i => i.Status == OrderItemStatus.Closed).Count();
                // Example: the window opened with 2 closed items and one more was closed, so
                // newCount is 3 > 2 and the list reloads. Closing the whole requisition also
                // triggers a reload even when the count is unchanged.
                if (newCount > _ClosedItemCount||Requisition.Status==UIRequisitionStatus.ClosedByShip)
                    _ReloadRequisitionListAfterClosingItems(Requisition);
            }
        }

        public TFileListViewModel<UI_FileItem<PMS_RequisitionFileInfo>> FilesVM { get; set; }
        #endregion
    }
}
