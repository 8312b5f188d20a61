/*
 * Shows a requisition read-only and, on the company side, allows moving a ship-closed requisition
 * to history. It reloads the requisition by id through either the company or the ship query, fills
 * a Viewing-mode item list and a file list, and then creates MoveToHistoryCommand. The command is
 * enabled only while the loaded requisition's status is ClosedByShip. After a successful move the
 * status is set locally and the optional callback is invoked.
 */
#region using

using BaseLib;
using DBServices.PMS.Requisition;
using Microsoft.Practices.Prism.Commands;
using PMSModule.Properties;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Spare;
using PMSModule.ViewModels.Services.Requisitions;
using System;
using System.Windows;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using ViewModelBaseSolutions.FlieVM;

#endregion

namespace PMSModule.ViewModels.Requisitions.Requisition.Spare
{
    internal class RequisitionViewingViewModel : RequisitionBaseViewModel
    {
        #region Attibutes

        /// <summary>
        /// Optional callback from the opener; it runs only after a successful move to history.
        /// </summary>
        private Action _DoingAfterMovingToHistory;
        #endregion

        #region Constructors and Destructors

        public RequisitionViewingViewModel(UI_Requisition requisition, Action doingAfterMovingToHistory = null)
        {
            _DoingAfterMovingToHistory = doingAfterMovingToHistory;
            // Company-side information is always shown in the company module, and on the ship side
            // once the passed-in status has reached PendingByCompany.
            ShowInfoFromCompany = (AppManager.CommonInfo.Module_IsCompany || requisition.Status >= UIRequisitionStatus.PendingByCompany);

            // True only in the company module for a requisition the ship has already closed, based
            // on the status of the passed-in object.
            IsEnableToCloseRequisitionByCompany = IsCompanyModule && 
                requisition.Status == UIRequisitionStatus.ClosedByShip;

            Requisition_Initialize(requisition);
            // Created after Requisition_Initialize, so its check reads the reloaded requisition
            // rather than the object passed in.
            MoveToHistoryCommand = new DelegateCommand(OnMoveToHistory,
                 () => _CurrentRequisition != null && _CurrentRequisition.Status == UIRequisitionStatus.ClosedByShip);
        }

        #endregion

        #region Commands

        public DelegateCommand MoveToHistoryCommand { get; private set; }
        #endregion

        public UI_Requisition Requisition { get; set; }
        public RequisitionItemListViewModel RequisitionItemListVM { get; set; }
        protected override UI_Requisition _CurrentRequisition => Requisition;
        public bool ShowInfoFromCompany { get; set; }

        public bool IsEnableToCloseRequisitionByCompany { get; set; }

        #region Methods

        /// <summary>
        /// Initialize Requisition object.
        /// </summary>
        /// <param name="requisition"></param>
        private void Requisition_Initialize(UI_Requisition requisition)
        {
            // Only the Id of the passed-in requisition is used; which read-only query runs depends
            // on IsCompanyModule.
            Requisition = IsCompanyModule ?
                new RequisitionService().GetByIdWithItemsReadOnlyByCompany(requisition.Id) :
                new RequisitionService().GetByIdWithItemsReadOnlyByShip(requisition.Id);

            RequisitionItemList_Initialize();

            RequisitionFileList_Initialize();
        }
        /// <summary>
        /// Initialize the UI of RequisitionItem list.
        /// </summary>
        private void RequisitionItemList_Initialize()
        {
            RequisitionItemListVM = new RequisitionItemListViewModel(
                Requisition, RequisitionItemListViewModel.Mode.Viewing);

            if (Requisition.Items != null)
            {
                foreach (var item in Requisition.Items)
                    new SpareOrderItemService().LoadShipStoreItemForOrderItem(item);
                // Each item's ship store data is loaded before the list is built, as in the other
                // requisition view models.
                RequisitionItemListVM.ItemList_Initialize(Requisition.Items, null, true);
            }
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
        /// 移至船隻History
        /// </summary>
        private void OnMoveToHistory()
        {
            if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmSendRequisitionToHistory) == MessageBoxResult.No)
                return;

            // On failure nothing changes locally and the callback is not invoked.
            if (new RequisitionService().MoveToHistory(_CurrentRequisition))
            {
                // Setting the status locally makes the command's check false, and refreshing it
                // disables the command without a reload.
                _CurrentRequisition.Status = UIRequisitionStatus.ClosedByCompany;
                MoveToHistoryCommand.RaiseCanExecuteChanged();
                _DoingAfterMovingToHistory?.Invoke();
            }
        }

        public TFileListViewModel<UI_FileItem<PMS_RequisitionFileInfo>> FilesVM { get; set; }
        #endregion
    }
}
