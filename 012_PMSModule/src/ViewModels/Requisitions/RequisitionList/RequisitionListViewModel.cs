/*
 * Drives a requisition list screen. It keeps two filter lists, departments and types, and owns the
 * table view model that holds the requisitions. The table works in one of two modes, the module's
 * current ship or all ships, and the flag that picks the mode is pushed into the table on every
 * change. Load builds the filter lists and then the table. After that, selection changes in either
 * filter list, and the ship, ship group and ship type notifications from outside, are each turned
 * into a reload or a filter call on the table.
 */
using BaseLib;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using Shared;
using Shared.UI.Vessel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using UI;
using DBServices.PMS.Requisition;
using System;
using System.Windows;

namespace PMSModule.ViewModels.Requisitions.RequisitionList
{
    internal class RequisitionListViewModel : NotificationObject
    {
        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenRequisitionPendingListCommand { get; private set; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand OpenRequisitionHistoryCommand { get; private set; }


        private RequisitionTablePanelViewModel _RequisitionTablePanelVM;
        public RequisitionTablePanelViewModel RequisitionTablePanelVM
        {
            get { return _RequisitionTablePanelVM; }
            set
            {
                _RequisitionTablePanelVM = value;

                RaisePropertyChanged(() => RequisitionTablePanelVM);
            }
        }

        private ICollectionView _DepartmentList;
        public ICollectionView DepartmentList
        {
            get { return _DepartmentList; }
            private set
            {
                _DepartmentList = value;

                RaisePropertyChanged(() => DepartmentList);
            }
        }

        private ICollectionView _TypeList;
        public ICollectionView TypeList
        {
            get { return _TypeList;}
            private set
            {
                _TypeList = value;

                RaisePropertyChanged(() => TypeList);
            }
        }

        private bool _IsLoaded;

        /// <summary>
        /// Chooses between the all-ships load and the current-ship load, and decides whether ship
        /// changes or ship group and ship type changes reach the table.
        /// </summary>
        private bool _IsRequisitionForAllShips { get; set; }

        private DBServices.PMS.Requisition.RequisitionKind _RequisitionKind { get; set; }

        public RequisitionListViewModel(DBServices.PMS.Requisition.RequisitionKind kind, bool isRequisitionForAllShips)
        {
            _RequisitionKind = kind;
            OpenRequisitionPendingListCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenRequisitionPendingList);
            OpenRequisitionHistoryCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnOpenRequisitionHistory);

            // The table must exist before ChangeIsForAllShipsFlag runs, because that method
            // forwards the flag to it.
            RequisitionTablePanelVM = new RequisitionTablePanelViewModel(kind);
            ChangeIsForAllShipsFlag(isRequisitionForAllShips);
        }

        #region Lists Initializers
        public void Load()
        {
            // Loading happens once, and later calls do nothing. The filter lists are built before
            // the table, so their current items filter its first load.
            if (!_IsLoaded)
            {
                RequisitionDepartmentsList_Initialize();
                RequisitionTypeList_Initialize();
                RequisitionList_Initialize();
                _IsLoaded = true;
            }
        }

        /// <summary>
        /// Rebuilds the department view from the service. If no item is passed, the previous view's
        /// current item is kept. If one is passed, it is wrapped in a new UI_Item so it can be
        /// looked up in the fresh list. On the first call nothing is selected explicitly, and the
        /// new view's default current item, which is the first entry, is used.
        /// </summary>
        private void RequisitionDepartmentsList_Initialize(UI_RequisitionDepartment departmentSelect = null)
        {
            UI_Item<UI_RequisitionDepartment> selectedItem = null;

            if (departmentSelect == null && DepartmentList != null)
                selectedItem = DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment>;

            if (departmentSelect != null)
                selectedItem = new UI_Item<UI_RequisitionDepartment>(departmentSelect);

            List<UI_Item<UI_RequisitionDepartment>> list = (new RequisitionDepartmentService()).GetAll_Items();

            DepartmentList = new ListCollectionView(list);
            // The handler is attached only after the view exists, so the initial current item does
            // not trigger a filter. SelectDepartmentItem, by contrast, does fire it and refilters
            // the table.
            DepartmentList.CurrentChanged += new EventHandler(RequisitionDepartmentsList_CurrentChanged);

            SelectDepartmentItem(selectedItem);
        }

        private void SelectDepartmentItem(UI_Item<UI_RequisitionDepartment> item)
        {
            if (item == null)
                return;

            // If the remembered item is not found in the reloaded list, the selection falls back
            // to the first entry instead of being left before the start.
            if (!DepartmentList.MoveCurrentTo(item))
                DepartmentList.MoveCurrentToFirst();
        }

        private void RequisitionDepartmentsList_CurrentChanged(object sender, EventArgs e)
        {
            OnCurrentDepartmentChanged();
        }

        private void RequisitionTypeList_Initialize(UI_RequisitionType typeSelect = null)
        {
            UI_Item<UI_RequisitionType> selectedItem = null;

            if (typeSelect == null && TypeList != null)
                selectedItem = TypeList.CurrentItem as UI_Item<UI_RequisitionType>;

            if (typeSelect != null)
                selectedItem = new UI_Item<UI_RequisitionType>(typeSelect);

            List<UI_Item<UI_RequisitionType>> list = (new RequisitionTypeService()).GetAll_Items_WithAllItem();

            TypeList = new ListCollectionView(list);
            TypeList.CurrentChanged += new EventHandler(RequisitionTypeList_CurrentChanged);

            SelectTypeItem(selectedItem);
        }

        private void SelectTypeItem(UI_Item<UI_RequisitionType> item)
        {
            if (item == null)
                return;

            if (!TypeList.MoveCurrentTo(item))
                TypeList.MoveCurrentToFirst();
        }

        private void RequisitionTypeList_CurrentChanged(object sender, EventArgs e)
        {
            OnCurrentTypeChanged();
        }

        #endregion

        /// <summary>
        /// In all-ships mode the current ship is ignored, so switching ships there causes no
        /// reload.
        /// </summary>
        public void OnCurrentShipChanged()
        {
            if (RequisitionTablePanelVM != null && !_IsRequisitionForAllShips)
                RequisitionTablePanelVM.ReloadForShip(Module.CurrentShip);
        }

        /// <summary>
        /// The table must already exist. The flag is stored and forwarded before the reload, so the
        /// reload picks the matching mode and uses the matching ship group and type filter setting.
        /// </summary>
        public void OnIsForAllShipsFlagChanged(bool flag)
        {
            if (RequisitionTablePanelVM != null)
            {
                ChangeIsForAllShipsFlag(flag);
                Reload();
            }
        }

        private void Reload()
        {
            if (_IsRequisitionForAllShips)
                RequisitionTablePanelVM.ReloadForAllShips();
            else
                RequisitionTablePanelVM.ReloadForShip(Module.CurrentShip);
        }

        /// <summary>
        /// Ship group and ship type filters apply only in all-ships mode. In single-ship mode every
        /// listed requisition already belongs to one ship.
        /// </summary>
        public void OnCurrentShipGroupChanged(UI_Item<UI_ShipGroup> shipGroup)
        {
            if (RequisitionTablePanelVM != null && _IsRequisitionForAllShips)
                RequisitionTablePanelVM.FilterRequisitionListForShipGroup(shipGroup);
        }

        public void OnCurrentShipTypeChanged(UI_Item<UI_ShipType> shipType)
        {
            if (RequisitionTablePanelVM != null && _IsRequisitionForAllShips)
                RequisitionTablePanelVM.FilterRequisitionListForShipType(shipType);
        }

        /// <summary>
        /// A null current item, which happens before loading or on an empty list, leaves the table
        /// filter unchanged.
        /// </summary>
        private void OnCurrentDepartmentChanged()
        {
            if (DepartmentList == null || DepartmentList.CurrentItem == null)
                return;

            RequisitionTablePanelVM.FilterRequisitionListForDepartment(DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment>);
        }

        private void OnCurrentTypeChanged()
        {
            if (TypeList == null || TypeList.CurrentItem == null)
                return;

            RequisitionTablePanelVM.FilterRequisitionListForType(TypeList.CurrentItem as UI_Item<UI_RequisitionType>);
        }

        /// <summary>
        /// Any change to the all-ships mode goes through here, so the flag and the table's ship
        /// group and ship type filter switch always stay equal.
        /// </summary>
        private void ChangeIsForAllShipsFlag(bool flag)
        {
            _IsRequisitionForAllShips = flag;
            RequisitionTablePanelVM.TakeIntoConsiderationFiltersByShipGroupAndShipType(_IsRequisitionForAllShips);
        }

        /// <summary>
        /// Passes the filter lists' current selections, which may be null, so that the first table
        /// load is already filtered by department and type.
        /// </summary>
        private void RequisitionList_Initialize()
        {
            if (_IsRequisitionForAllShips)
                RequisitionTablePanelVM.LoadFullDataForAllShips(DepartmentList != null ? DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment> : null,
                                                                TypeList != null ? TypeList.CurrentItem as UI_Item<UI_RequisitionType> : null);
            else
                RequisitionTablePanelVM.LoadFullDataForShip(Module.CurrentShip, 
                                                            DepartmentList != null ? DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment> : null,
                                                            TypeList != null ? TypeList.CurrentItem as UI_Item<UI_RequisitionType> : null);
        }

        private void OnOpenRequisitionPendingList()
        {

        }

        private void OnOpenRequisitionHistory()
        {
            // Reload is given as the callback, so the table is rebuilt in whichever mode, all
            // ships or current ship, is active when the callback runs.
            ViewCreator.RequisitionHistoryView_Show(_RequisitionKind, _IsRequisitionForAllShips, () => { Reload(); });
        }
    }
}
