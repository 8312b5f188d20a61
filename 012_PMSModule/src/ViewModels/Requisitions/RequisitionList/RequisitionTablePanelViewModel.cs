/*
 * Holds the requisition table and its commands. Requisitions are fetched from RequisitionService
 * for one kind, either for one ship or for all ships when no ship is given, and wrapped in a
 * ListCollectionView. That view is recreated on every reload, so the current selection and the
 * filter predicate are applied again each time. The department, type, ship group and ship type
 * selections are kept in private fields and checked together in isInFilter. Each command's
 * availability depends on the selected requisition's status and on whether the app runs as the
 * company or the ship module. A change of selection requeries the commands.
 */
using BaseLib;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using PMSModule.ViewModels.Requisitions.Requisition;
using Shared.UI.Vessel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using UI;
using UIMessager.Services.Message;
using DBServices.PMS.Requisition;
using ViewModelBaseSolutions.UIEntityHelper;

namespace PMSModule.ViewModels.Requisitions.RequisitionList
{
    internal class RequisitionTablePanelViewModel : NotificationObject
    {
        #region Commands
        public Microsoft.Practices.Prism.Commands.DelegateCommand AddCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand EditCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand ViewCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand DeleteCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand CopyCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand CloseCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand MoveToHistoryCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenPrintFormByCompanyCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenPrintFormByShipCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand SetNotWatchedCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenPrintFormForSupplierCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand ShowChageInfoPopupCommand { get; set; } 
        #endregion

        #region Fields
        private ListCollectionView _RequisitionList; 
        #endregion

        #region Properties
        public ListCollectionView RequisitionList
        {
            get { return _RequisitionList; }
            private set
            {
                _RequisitionList = value;

                RaisePropertyChanged(() => RequisitionList);
            }
        }

        public UI_Requisition SelectedReqItem
        {
            get
            {
                // This is null when no list is loaded, when nothing is selected, or when the
                // current item is not a requisition. Every command guard checks for that.
                return RequisitionList != null ? RequisitionList.CurrentItem as UI_Requisition : null;
            }
        }
        #endregion

        #region Properties (Local)
        private Ship _CurrentShip { get; set; }

        private DBServices.PMS.Requisition.RequisitionKind _RequisitionKind { get; set; }

        private UI_Item<UI_RequisitionDepartment> _CurrentDepartment { get; set; }

        private UI_Item<UI_RequisitionType> _CurrentType { get; set; }

        private UI_Item<UI_ShipGroup> _CurrentShipGroup { get; set; }

        private UI_Item<UI_ShipType> _CurrentShipType { get; set; }

        /// <summary>
        /// Set only from outside. While it is false, ship group and ship type selections are stored
        /// but have no effect in isInFilter.
        /// </summary>
        private bool _IsConsiderFiltersByShipGroupAndShipType { get; set; }
        #endregion

        #region Properties (Others)
        public bool IsCompanyModule
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }

        public bool CanAdd
        {
            // Job requisitions can be added only in the company module. Any other kind can be
            // added only while a single ship is shown. For example, a non-job list in all-ships
            // mode has ShowShipForEachRequisiton set to true, so CanAdd is false.
            get { return _RequisitionKind == DBServices.PMS.Requisition.RequisitionKind.Job ? AppManager.CommonInfo.Module_IsCompany : !ShowShipForEachRequisiton; }
        }

        public bool CanDelete
        {
            // Only Job requisitions are restricted to the company module. DeleteCommand's status
            // check still applies to every kind.
            get { return _RequisitionKind == RequisitionKind.Job ? AppManager.CommonInfo.Module_IsCompany : true; }
        }

        private bool _ShowShipForEachRequisiton;
        public bool ShowShipForEachRequisiton
        {
            get { return _ShowShipForEachRequisiton; }
            set
            {
                if (_ShowShipForEachRequisiton == value)
                    return;

                _ShowShipForEachRequisiton = value;

                RaisePropertyChanged(() => ShowShipForEachRequisiton);
                // CanAdd is derived from this flag, so bindings to it must also be notified
                // whenever the flag changes.
                RaisePropertyChanged(() => CanAdd);
            }
        }
        #endregion

        #region Properties (Popups)
        private bool _ShowChangeInfoPopup;
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;

                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }
        #endregion

        #region Constructora
        public RequisitionTablePanelViewModel(DBServices.PMS.Requisition.RequisitionKind requisitionKind)
        {
            _RequisitionKind = requisitionKind;
            ShowChageInfoPopupCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnShowChageInfoPopup);
            AddCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnAdd);
            // Edit is allowed from the ship up to PendingByCompany and from the office up to
            // ClosedByShip; both rely on the status enum being ordered by
            // workflow stage.
            EditCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnEdit, () => SelectedReqItem != null && 
                ((!IsCompanyModule && SelectedReqItem.Status <= UIRequisitionStatus.PendingByCompany)
                || (IsCompanyModule && SelectedReqItem.Status <= UIRequisitionStatus.ClosedByShip)));
            ViewCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnView, () => SelectedReqItem != null);
            CopyCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnCopy, () => SelectedReqItem != null);
            DeleteCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnDelete, () => SelectedReqItem != null && SelectedReqItem.Status <= UIRequisitionStatus.PendingByCompany);
            // Closing requires exactly PendingByCompany, and moving to history requires exactly
            // ClosedByShip. These two checks use equality, while edit and delete use upper bounds
            // on the status.
            CloseCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnClose, () => SelectedReqItem != null && SelectedReqItem.Status == UIRequisitionStatus.PendingByCompany);
            MoveToHistoryCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnMoveToHistory, () => SelectedReqItem != null && SelectedReqItem.Status == UIRequisitionStatus.ClosedByShip);
            OpenPrintFormByCompanyCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenPrintFormByCompany, () => IsCompanyModule && SelectedReqItem != null);
            OpenPrintFormByShipCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenPrintFormByShip, () => !IsCompanyModule && SelectedReqItem != null);
            OpenPrintFormForSupplierCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenPrintFormForSupplier, () => IsCompanyModule && SelectedReqItem != null);
            // Offered only when both change flags of the selection are already clear, so the
            // command sets them again.
            SetNotWatchedCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnSetNotWatched, 
                () => SelectedReqItem != null && (!SelectedReqItem.IsOldCopyNonEmpty && !SelectedReqItem.ChildrenHasChanges));
        }
        #endregion

        #region Lists Initializers
        /// <summary>
        /// Stores the department and type filters before the reload, so that isInFilter uses them
        /// on the first pass.
        /// </summary>
        public void LoadFullDataForAllShips(UI_Item<UI_RequisitionDepartment> filterDepartment = null, UI_Item<UI_RequisitionType> filterType = null)
        {
            _CurrentDepartment = filterDepartment;
            _CurrentType = filterType;

            ReloadForAllShips();
        }

        public void LoadFullDataForShip(Ship ship, UI_Item<UI_RequisitionDepartment> filterDepartment = null, UI_Item<UI_RequisitionType> filterType = null)
        {
            _CurrentDepartment = filterDepartment;
            _CurrentType = filterType;

            ReloadForShip(ship);
        }

        public void ReloadForShip(Ship ship)
        {
            _CurrentShip = ship;
            // Single-ship mode always hides the per-row ship and, through CanAdd, can enable
            // adding. A null ship clears the table instead of querying the service.
            ShowShipForEachRequisiton = false;

            if (_CurrentShip == null)
                RequisitionList = null;
            else
                Reload();
        }

        public void ReloadForAllShips()
        {
            _CurrentShip = null;
            ShowShipForEachRequisiton = true;
            Reload();
        }
               
        /// <summary>
        /// The view is rebuilt by RequisitionList_Initialize, so the filter has to be set again
        /// afterwards. Without that, the new view would show every requisition. The req argument
        /// lets add, edit, copy and close callbacks select the requisition they returned.
        /// </summary>
        private void Reload(UI_Requisition req = null)
        {
            RequisitionList_Initialize(req);

            filter();
        }

        private void RequisitionList_Initialize(UI_Requisition req = null)
        {
            // With no requisition requested, the previous current item is kept. Whether it is
            // found again in the freshly loaded list depends on how UI_Requisition compares.
            if (req == null && RequisitionList != null)
                req = RequisitionList.CurrentItem as UI_Requisition;

            List<UI_Requisition> list = (new RequisitionService()).GetAll(_RequisitionKind, _CurrentShip);

            // If the service returns null, the list is cleared, and filter and the command guards
            // treat the table as empty.
            if (list == null)
            {
                RequisitionList = null;
                return;
            }

            RequisitionList = new ListCollectionView(list);
            // Each new view needs its own handler for the command requery. The later MoveCurrentTo
            // raises it, which refreshes every command for the restored selection.
            RequisitionList.CurrentChanged += new EventHandler(RequisitionList_CurrentChanged);
            RequisitionList.MoveCurrentTo(req);
        }

        public void FilterRequisitionListForDepartment(UI_Item<UI_RequisitionDepartment> department)
        {
            _CurrentDepartment = department;
            filter();
        }

        public void FilterRequisitionListForType(UI_Item<UI_RequisitionType> type)
        {
            _CurrentType = type;
            filter();
        }

        public void FilterRequisitionListForShipGroup(UI_Item<UI_ShipGroup> shipGroup)
        {
            _CurrentShipGroup = shipGroup;
            filter();
        }

        public void FilterRequisitionListForShipType(UI_Item<UI_ShipType> shipType)
        {
            _CurrentShipType = shipType;
            filter();
        }

        public void TakeIntoConsiderationFiltersByShipGroupAndShipType(bool isConsider)
        {
            _IsConsiderFiltersByShipGroupAndShipType = isConsider;
        }

        private void filter()
        {
            if (RequisitionList == null)
                return;

            // Assigning the predicate, even the same method again, makes the view re-evaluate
            // every row, so each filter setter only stores its value and calls this.
            RequisitionList.Filter = new Predicate<object>(isInFilter);
        }

        private bool isInFilter(object obj)
        {
            UI_Requisition req = obj as UI_Requisition;

            if (req == null)
                return false;

            // A filter item restricts rows only when its Type is Class. A null filter or an item
            // of any other type lets every department through. The type check below follows the
            // same rule.
            if (_CurrentDepartment != null && _CurrentDepartment.Type == UI_TypeItem.Class &&
                req.IdRequisitionDepartment != ((UI_EntityBase<DBServices.PMS.Requisition.PMS_RequisitionDepartment>) _CurrentDepartment.ItemObject).Id)
                return false;

            if (_CurrentType != null && _CurrentType.Type == UI_TypeItem.Class &&
                req.IdRequisitionType != ((UI_EntityBase<DBServices.PMS.Requisition.PMS_RequisitionType>)_CurrentType.ItemObject).Id)
                return false;

            // Ship group and ship type are tested only when enabled and only for requisitions that
            // have a ship, so rows without a ship always pass these two checks.
            if(_IsConsiderFiltersByShipGroupAndShipType && req.Ship != null)
            {
                if (_CurrentShipGroup != null && _CurrentShipGroup.Type == UI_TypeItem.Class &&
                    req.Ship.IdShipGroup != _CurrentShipGroup.ItemObject.Id)
                    return false;

                if (_CurrentShipType != null && _CurrentShipType.Type == UI_TypeItem.Class &&
                    req.Ship.IdShipType != _CurrentShipType.ItemObject.Id)
                    return false;
            }

            return true;
        }
        #endregion

        #region Events
        /// <summary>
        /// A change of selection requeries ten commands. Add and the change-info popup command are
        /// left out; neither has a can-execute guard.
        /// </summary>
        private void RequisitionList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            ViewCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            CopyCommand.RaiseCanExecuteChanged();
            CloseCommand.RaiseCanExecuteChanged();
            MoveToHistoryCommand.RaiseCanExecuteChanged();
            OpenPrintFormByCompanyCommand.RaiseCanExecuteChanged();
            OpenPrintFormByShipCommand.RaiseCanExecuteChanged();
            SetNotWatchedCommand.RaiseCanExecuteChanged();
            OpenPrintFormForSupplierCommand.RaiseCanExecuteChanged();
        }        
        #endregion

        #region Commands methods
        private void OnShowChageInfoPopup()
        {
            // The popup opens only when the service reports that the change info was loaded for
            // the selected requisition.
            if(SelectedReqItem != null && new RequisitionService().LoadChangeInfo(SelectedReqItem))
                ShowChangeInfoPopup = true;
        }

        private void OnAdd()
        {
            // The editor's callback passes back a requisition, and Reload selects it in the
            // rebuilt list.
            ViewCreator.RequisitionAddingView_Show(_RequisitionKind, (r) => Reload(r));
        }

        private void OnEdit()
        {
            // Opening a requisition for editing, viewing or closing, or moving it to history,
            // first clears its change flags. Copying and printing leave them as they are.
            SetWatchedValue(false);
            ViewCreator.RequisitionEdittingView_Show(SelectedReqItem, (r) => Reload(r));
        }

        private void OnCopy()
        {
            ViewCreator.RequisitionCopyView_Show(SelectedReqItem, (r) => Reload(r));
        }

        private void OnView()
        {
            SetWatchedValue(false);
            ViewCreator.RequisitionView_Show(SelectedReqItem, () => { Reload(); });
        }

        private void OnDelete()
        {
            // Any answer other than No, not just Yes, continues with the delete.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelRequisition) == MessageBoxResult.No)
                return;

            if ((new RequisitionService()).Delete(SelectedReqItem))
                Reload();
        }

        private void OnClose()
        {
            SetWatchedValue(false);
            ViewCreator.RequisitionClose_Show(SelectedReqItem, (r) => Reload(r));
        }

        private void OnMoveToHistory()
        {
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmSendRequisitionToHistory) == MessageBoxResult.No)
                return;

            SetWatchedValue(false);
            if ((new RequisitionService()).MoveToHistory(SelectedReqItem))
                Reload();
        }

        private void OnOpenPrintFormByCompany()
        {
            ViewCreator.RequisitionOpenPrintFormByCompany_Show(SelectedReqItem);
        }

        private void OnOpenPrintFormByShip()
        {
            ViewCreator.RequisitionOpenPrintFormByShip_Show(SelectedReqItem);
        }

        private void OnOpenPrintFormForSupplier()
        {
            ViewCreator.RequisitionOpenPrintFormForSupplier_Show(SelectedReqItem);
        }

        private void OnSetNotWatched()
        {
            SetWatchedValue(true);
        }

        private void SetWatchedValue(bool value)
        {
            // Reduces to: value OR IsOldCopyNonEmpty OR ChildrenHasChanges. So setting to true
            // always calls the service, and clearing calls it only if a flag is still set. For
            // example, value=false with both flags false skips the service call.
            if (!(!value && !SelectedReqItem.IsOldCopyNonEmpty) || SelectedReqItem.ChildrenHasChanges)
                if ((new RequisitionService()).SetWatchedValue(SelectedReqItem, value))
                {
                    // Both local flags are set to the same value only after the service reports
                    // success, so the SetNotWatched guard reflects the stored state.
                    SelectedReqItem.IsOldCopyNonEmpty = value;
                    SelectedReqItem.ChildrenHasChanges = value;

                    SetNotWatchedCommand.RaiseCanExecuteChanged();
                }
        }
        #endregion
    }
}
