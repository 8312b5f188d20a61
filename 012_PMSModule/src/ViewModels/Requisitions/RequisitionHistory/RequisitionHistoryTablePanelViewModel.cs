/*
 * Shows the requisition history for one ship or for all ships as a filtered ListCollectionView,
 * and drives the view, copy, print and change-info commands from its current item. A parent calls
 * LoadFullData* or Reload* to set the ship and period, which fetch the history from
 * RequisitionService and apply the filter again. The Filter* methods store a department, type,
 * ship group or ship type and apply the filter again to the existing view. The ship group and ship
 * type filters take effect only after TakeIntoConsiderationFiltersByShipGroupAndShipType(true).
 * Command states are checked again whenever the list or its current item changes, and the print
 * commands are split by whether the application runs as the company module.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using DBServices.UsualEntity;
using UI;
using ViewModelBaseSolutions.UIEntityHelper;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using Shared.UI.Vessel;
using DBServices.PMS.Requisition;

using BaseLib.AdditionalTypes;
using PMSModule.Services;
using System.Reflection;
using UIMessager.Services.Message;
using PMSModule.Properties;
using BaseLib;

namespace PMSModule.ViewModels.Requisitions.RequisitionHistory
{
    internal class RequisitionHistoryTablePanelViewModel : NotificationObject
    {
        #region ViewCommand
        public DelegateCommand ViewCommand { get; private set; }
        #endregion
        #region ShowChageInfoPopupCommand
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }
        #endregion
        #region CopyCommand
        public DelegateCommand CopyCommand { get; private set; }
        #endregion
        #region PrintByCompanyCommand
        public DelegateCommand PrintByCompanyCommand { get; private set; }
        #endregion
        #region PrintForSupplierCommand
        public DelegateCommand PrintForSupplierCommand { get; private set; }
        #endregion

        #region PrintByShipCommand
        public DelegateCommand PrintByShipCommand { get; private set; }
        #endregion








        #region RequisitionList
        private ListCollectionView _RequisitionList;
        public ListCollectionView RequisitionList
        {
            get { return _RequisitionList; }
            private set
            {
                _RequisitionList = value;
                RaisePropertyChanged(() => RequisitionList);
                // Calling the handler directly updates command states when the whole view is
                // replaced or set to null, which raises no CurrentChanged on its own.
                RequisitionList_CurrentChanged(this, EventArgs.Empty);
            }
        }
        #endregion
        /// <summary>
        /// Null when there is no list, or when the current item is missing or is not a
        /// UI_Requisition.
        /// </summary>
        public UI_Requisition SelectedReqItem { get { return RequisitionList != null ? RequisitionList.CurrentItem as UI_Requisition : null; } }





        /// <summary>
        /// Null means all ships, and that null is passed to GetAllHistory as is.
        /// </summary>
        private DBServices.UsualEntity.Ship _CurrentShip { get; set; }
        private RequisitionKind _RequisitionKind { get; set; }
        /// <summary>
        /// Keeps the last non-null period passed to a Reload* call. Until one arrives it is null,
        /// and a null is passed to GetAllHistory.
        /// </summary>
        private Period _CurrentPeriod { get; set; }
        private UI_Item<UI_RequisitionDepartment> _CurrentDepartment { get; set; }
        private UI_Item<UI_RequisitionType> _CurrentType { get; set; }
        private UI_Item<UI_ShipGroup> _CurrentShipGroup { get; set; }
        private UI_Item<Shared.UI.Vessel.UI_ShipType> _CurrentShipType { get; set; }
        /// <summary>
        /// False until the parent turns it on. While false, isInFilter ignores the ship group and
        /// ship type.
        /// </summary>
        private bool _IsConsiderFiltersByShipGroupAndShipType { get; set; }





        /// <summary>
        /// Parent callback run by ReloadAfterCopy after the list has been reloaded. It may be null.
        /// </summary>
        private Action OnReloadAfterCopy;






        #region ShowShipForEachRequisiton
        bool _ShowShipForEachRequisiton;
        public bool ShowShipForEachRequisiton
        {
            get { return _ShowShipForEachRequisiton; }
            set
            {
                // Skips the change notification when the value is unchanged.
                if (_ShowShipForEachRequisiton == value) return;
                _ShowShipForEachRequisiton = value;
                RaisePropertyChanged(() => ShowShipForEachRequisiton);
            }
        }
        #endregion





        /// <summary>
        /// Checked again on every access, so the print commands follow the module setting in use at
        /// the time.
        /// </summary>
        public bool IsCompanyModule { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }






        #region ShowChangeInfoPopup
        bool _ShowChangeInfoPopup;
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





        /// <summary>
        /// True only for the Spare requisition kind.
        /// </summary>
        public bool CanCopy { get { return _RequisitionKind == RequisitionKind.Spare; } }





        public RequisitionHistoryTablePanelViewModel(RequisitionKind requisitionKind, Action reloadAfterCopy)
        {
            _RequisitionKind = requisitionKind;
            OnReloadAfterCopy = reloadAfterCopy;




            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);

            ViewCommand = new DelegateCommand(OnView, () => SelectedReqItem != null);
            CopyCommand = new DelegateCommand(OnCopy, () => SelectedReqItem != null);
            // The two company print commands and the ship print command require opposite values of
            // IsCompanyModule, so at most one side can be enabled at a time.
            PrintByCompanyCommand = new DelegateCommand(OnPrintByCompany, () => IsCompanyModule && SelectedReqItem != null);
            PrintForSupplierCommand = new DelegateCommand(OnPrintForSupplier, () => IsCompanyModule && SelectedReqItem != null);
            PrintByShipCommand = new DelegateCommand(OnPrintByShip, () => !IsCompanyModule && SelectedReqItem != null);
        }

        /// <summary>
        /// The filters are stored before the reload so that the filter pass after loading already
        /// uses them. Ship group and ship type are left as they were.
        /// </summary>
        public void LoadFullDataForAllShips(UI_Item<UI_RequisitionDepartment> filterDepartment = null, UI_Item<UI_RequisitionType> filterType = null)
        {
            _CurrentDepartment = filterDepartment;
            _CurrentType = filterType;
            ReloadForAllShips();
        }
        public void LoadFullDataForShip(DBServices.UsualEntity.Ship ship, UI_Item<UI_RequisitionDepartment> filterDepartment = null, UI_Item<UI_RequisitionType> filterType = null)
        {
            _CurrentDepartment = filterDepartment;
            _CurrentType = filterType;
            ReloadForShip(ship);
        }

        /// <summary>
        /// A null ship clears the list without querying. The period is replaced only when one is
        /// given, so passing null reuses the previous period.
        /// </summary>
        public void ReloadForShip(DBServices.UsualEntity.Ship ship, Period CurrentPeriod = null)
        {
            _CurrentShip = ship;
            ShowShipForEachRequisiton = false;

            if (_CurrentShip == null) RequisitionList = null;
            else
            {
                if (CurrentPeriod != null) _CurrentPeriod = CurrentPeriod;
                Reload();
            }
        }
        /// <summary>
        /// Passes a null ship to the query and turns on the per-requisition ship display.
        /// </summary>
        public void ReloadForAllShips(Period CurrentPeriod = null)
        {
            _CurrentShip = null;
            ShowShipForEachRequisiton = true;

            if (CurrentPeriod != null) _CurrentPeriod = CurrentPeriod;
            Reload();
        }
        /// <summary>
        /// The filter has to be applied again after loading, because the new view starts with no
        /// filter.
        /// </summary>
        private void Reload(UI_Requisition req = null)
        {
            Initialize_RequisitionList(req);
            filter();
        }

        /// <summary>
        /// Reloads with req selected, then notifies the parent.
        /// </summary>
        private void ReloadAfterCopy(UI_Requisition req)
        {
            Reload(req);
            if (OnReloadAfterCopy != null) OnReloadAfterCopy();
        }

        private void Initialize_RequisitionList(UI_Requisition req = null)
        {
            // With no requisition given, the one currently selected in the old view is kept as the
            // one to select.
            if (req == null && RequisitionList != null) req = RequisitionList.CurrentItem as UI_Requisition;

            List<UI_Requisition> list = new RequisitionService().GetAllHistory(_RequisitionKind, _CurrentPeriod, _CurrentShip);
            // A null result from the service clears the list instead of showing an empty view.
            if (list == null)
            {
                RequisitionList = null;
                return;
            }

            RequisitionList = new ListCollectionView(list);
            // Subscribed before MoveCurrentTo, so the move refreshes the commands. If req is null
            // or not in the new list, the view ends with no current item and the
            // selection-dependent commands are disabled.
            RequisitionList.CurrentChanged += RequisitionList_CurrentChanged;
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
        public void FilterRequisitionListForShipGroup(UI_Item<Shared.UI.Vessel.UI_ShipGroup> shipGroup)
        {
            _CurrentShipGroup = shipGroup;
            filter();
        }
        public void FilterRequisitionListForShipType(UI_Item<Shared.UI.Vessel.UI_ShipType> shipType)
        {
            _CurrentShipType = shipType;
            filter();
        }
        public void TakeIntoConsiderationFiltersByShipGroupAndShipType(bool isConsider)
        {
            // This does not apply the filter again, so the change shows only at the next filter()
            // or reload.
            _IsConsiderFiltersByShipGroupAndShipType = isConsider;
        }

        private void filter()
        {
            if (RequisitionList == null) return;
            // Assigning Filter refreshes the view. The lambda reads the fields each time it runs,
            // so the field values at refresh time decide the result.
            RequisitionList.Filter = (obj) => isInFilter(obj);
        }
        /// <summary>
        /// A requisition passes when it matches every active filter. A filter is active only when
        /// its item has Type UI_TypeItem.Class, and any other Type lets everything through that
        /// check.
        /// </summary>
        private bool isInFilter(object obj)
        {
            UI_Requisition req = obj as UI_Requisition;
            if (req == null) return false;

            if (_CurrentDepartment != null && _CurrentDepartment.Type == UI_TypeItem.Class)
                if (req.IdRequisitionDepartment != _CurrentDepartment.ItemObject.Id) return false;
            // When a type filter is active, requisitions with no type are excluded.
            if (_CurrentType != null && _CurrentType.Type == UI_TypeItem.Class)
                if (req.IdRequisitionType == null || req.IdRequisitionType != _CurrentType.ItemObject.Id) return false;
            // Requisitions without a Ship are never excluded by the ship group or ship type
            // filters.
            if (_IsConsiderFiltersByShipGroupAndShipType && req.Ship != null)
            {
                if (_CurrentShipGroup != null && _CurrentShipGroup.Type == UI_TypeItem.Class)
                {
                    // A ship with no group fails an active group filter. The type check below
                    // treats a ship with no type the same way.
                    if (req.Ship.IdShipGroup == null 
                        || req.Ship.IdShipGroup != _CurrentShipGroup.ItemObject.Id) return false;
                }
                if (_CurrentShipType != null && _CurrentShipType.Type == UI_TypeItem.Class)
                {
                    if (req.Ship.IdShipType == null 
                        || req.Ship.IdShipType != _CurrentShipType.ItemObject.Id) return false;
                }
            }

            return true;
        }






        /// <summary>
        /// Runs from the RequisitionList setter and from the view's CurrentChanged event, so every
        /// selection-dependent command is checked again.
        /// </summary>
        private void RequisitionList_CurrentChanged(object sender, EventArgs e)
        {
            ViewCommand.RaiseCanExecuteChanged();
            CopyCommand.RaiseCanExecuteChanged();
            PrintByCompanyCommand.RaiseCanExecuteChanged();
            PrintForSupplierCommand.RaiseCanExecuteChanged();
            PrintByShipCommand.RaiseCanExecuteChanged();
        }



        private void OnShowChageInfoPopup()
        {
            // The popup opens only when a requisition is selected and the change info loaded.
            if (SelectedReqItem != null && new RequisitionService().LoadChangeInfo(SelectedReqItem)) ShowChangeInfoPopup = true;
        }

        private void OnView()
        {
            // Opens the view with a null second argument, so no callback runs after viewing.
            ViewCreator.RequisitionView_Show(SelectedReqItem, null);
        }
        private void OnCopy()
        {
            // ReloadAfterCopy is handed to the copy view as its callback, so the list reloads and
            // the parent is notified after copying.
            ViewCreator.RequisitionCopyView_Show(SelectedReqItem, ReloadAfterCopy);
        }
        private void OnPrintByCompany()
        {
            ViewCreator.RequisitionOpenPrintFormByCompany_Show(SelectedReqItem);
        }
        private void OnPrintForSupplier()
        {
            ViewCreator.RequisitionOpenPrintFormForSupplier_Show(SelectedReqItem);
        }









        private void OnPrintByShip()
        {
            ViewCreator.RequisitionOpenPrintFormByShip_Show(SelectedReqItem);
        }














    }
}
