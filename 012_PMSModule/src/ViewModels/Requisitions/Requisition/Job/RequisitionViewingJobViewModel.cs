/*
 * Loads a requisition read-only for viewing and lets a ship-closed requisition be moved to
 * history. The constructor first derives the two display flags from the passed requisition's
 * status. It then replaces that requisition with a fresh copy fetched by id and builds the item
 * and file list view models from the copy. MoveToHistoryCommand acts on that copy. After a
 * successful move it marks the copy closed by company, re-evaluates the command and runs the
 * optional callback.
 */
using MVVMHelper.WindowExtension;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Requisitions.RequisitionItem.Job;
using PMSModule.ViewModels.Services.Requisitions;
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using PMSModule.Reports;
using PMSModule.ViewModels.Services;
using Microsoft.Win32;
using UIMessager.Services.Message;
using PMSModule.ViewModels.Requisitions.RequisitionItem;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using DBServices.PMS.Requisition;
using PMSModule.UI;
using Shared.ViewModels.Panels;
using ViewModelBaseSolutions.FlieVM;

namespace PMSModule.ViewModels.Requisitions.Requisition.Job
{
    /// <summary>
    /// ViewModel for RequisitionViewingJob.xaml
    /// </summary>
    class RequisitionViewingJobViewModel: RequisitionBaseViewModel
    {
        public DelegateCommand MoveToHistoryCommand { get; private set; }

        public UI_Requisition Requisition { get; set; }
        public RequisitionItemListJobViewModel RequisitionItemListJobVM { get; set; }
        /// <summary>
        /// Returns the reloaded copy, not the constructor argument, so the command predicate and
        /// OnMoveToHistory both work on the object fetched in Requisition_Initialize.
        /// </summary>
        protected override UI_Requisition _CurrentRequisition { get { return this.Requisition; } }

        #region ShowInfoFromCompany
        public bool ShowInfoFromCompany { get; set; }
        public bool IsEnableToCloseRequisitionByCompany { get; set; }
        #endregion

        #region Files
        public TFileListViewModel<UI_FileItem<PMS_RequisitionFileInfo>> FilesVM { get; set; }
        #endregion

        /// <summary>
        /// Optional callback run after a successful move to history; when it is null, nothing extra
        /// happens.
        /// </summary>
        private Action _DoingAfterMovingToHistory;

        public RequisitionViewingJobViewModel(UI_Requisition requisition, Action doingAfterMovingToHistory = null)
        {
            this._DoingAfterMovingToHistory = doingAfterMovingToHistory;

            // Company information is shown once the requisition has reached PendingByCompany or any later
            // status, since this relies on the ordering of the status values.
            ShowInfoFromCompany = requisition.Status >= UIRequisitionStatus.PendingByCompany;
            // True only in the company module for a requisition with status ClosedByShip, which is
            // the same status the command's can-execute predicate requires.
            IsEnableToCloseRequisitionByCompany = IsCompanyModule && requisition.Status == UIRequisitionStatus.ClosedByShip;
            
            Requisition_Initialize(requisition);

            #region DelegateCommand
            this.MoveToHistoryCommand = new DelegateCommand(this.OnMoveToHistory, 
                                                            () => _CurrentRequisition != null && _CurrentRequisition.Status == UIRequisitionStatus.ClosedByShip);
            #endregion
        }

        private void Requisition_Initialize(UI_Requisition requisition)
        {
            // The passed requisition contributes only its Id; the fetched object becomes
            // Requisition, so the item and file lists that follow read from the service's copy.
            this.Requisition = IsCompanyModule
                ? new RequisitionService().GetByIdWithItemsReadOnlyByCompany(requisition.Id)
                : new RequisitionService().GetByIdWithItemsReadOnlyByShip(requisition.Id);

            RequisitionItemList_Initialize();
            RequisitionFileList_Initialize();
        }

        private void RequisitionItemList_Initialize()
        {
            RequisitionItemListJobVM = new RequisitionItemListJobViewModel(this.Requisition, RequisitionItemListJobViewModel.Mode.Viewing);
            // When ItemsJob is null the item list view model still exists but stays empty;
            // otherwise items are loaded sorted.
            if (this.Requisition.ItemsJob != null) RequisitionItemListJobVM.ItemList_Initialize(this.Requisition.ItemsJob, isRequiredSorting: true);
        }

        #region FileList
        private void RequisitionFileList_Initialize()
        {

            FilesVM = new TFileListViewModel<UI_FileItem<PMS_RequisitionFileInfo>>();

            List<UI_FileItem<PMS_RequisitionFileInfo>> files = new RequisitionService().GetFileList(this.Requisition);
            FilesVM.FileList_Initialize(files);
        }
        #endregion

        /// <summary>
        /// Перемещение данной заявки в историю
        /// </summary>
        private void OnMoveToHistory()
        {
            // A No answer returns before the service is called; any other result goes on to the
            // move.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmSendRequisitionToHistory) == System.Windows.MessageBoxResult.No) return;

            // Status, command state and callback change only when the service reports true; on
            // false nothing changes and the command stays enabled.
            if (new RequisitionService().MoveToHistory(_CurrentRequisition))
            {
                // ClosedByCompany makes the can-execute predicate false, and
                // RaiseCanExecuteChanged makes bound controls re-query it and disable.
                _CurrentRequisition.Status = UIRequisitionStatus.ClosedByCompany;
                this.MoveToHistoryCommand.RaiseCanExecuteChanged();

                if (_DoingAfterMovingToHistory != null)
                    _DoingAfterMovingToHistory();
            }

        }
    }
}
