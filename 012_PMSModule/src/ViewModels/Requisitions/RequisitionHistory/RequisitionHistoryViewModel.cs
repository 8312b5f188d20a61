/*
 * Coordinates the requisition history screen. It owns the table panel view model, the department
 * and type filter lists and the period, and turns their changes and the parent's ship
 * notifications into calls on the panel. Load runs once and builds the period, the department
 * list, the type list and then the first table load. A department or type selection change is
 * passed to the panel's filters. Period, ship and all-ships flag changes reload the panel, either
 * for Module.CurrentShip or for all ships. Ship group and ship type changes only filter, and only
 * in all-ships mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using Microsoft.Practices.Prism.ViewModel;
using ViewModelBaseSolutions.UIEntityHelper;
using BaseLib.AdditionalTypes;
using DBServices.UsualEntity;
using Shared;
using Shared.UI.Vessel;
using UI;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using DBServices.PMS.Requisition;

namespace PMSModule.ViewModels.Requisitions.RequisitionHistory
{
    internal class RequisitionHistoryViewModel : NotificationObject
    {
        #region RequisitionHistoryTablePanelVM
        RequisitionHistoryTablePanelViewModel _RequisitionHistoryTablePanelVM;
        public RequisitionHistoryTablePanelViewModel RequisitionHistoryTablePanelVM
        {
            get { return _RequisitionHistoryTablePanelVM; }
            set
            {
                _RequisitionHistoryTablePanelVM = value;
                RaisePropertyChanged(() => RequisitionHistoryTablePanelVM);
            }
        }
        #endregion

        #region DepartmentList
        ICollectionView _DepartmentList;
        public ICollectionView DepartmentList
        {
            get { return _DepartmentList; }
            private set
            {
                _DepartmentList = value;
                RaisePropertyChanged(() => DepartmentList);
            }
        }
        #endregion

        #region TypeList
        ICollectionView _TypeList;
        public ICollectionView TypeList
        {
            get { return _TypeList; }
            private set
            {
                _TypeList = value;
                RaisePropertyChanged(() => TypeList);
            }
        }
        #endregion




        #region CurrentPeriod
        Period _CurrentPeriod;
        public Period CurrentPeriod
        {
            get { return _CurrentPeriod; }
            set
            {
                _CurrentPeriod = value;
                RaisePropertyChanged(() => CurrentPeriod);
            }
        }
        #endregion












        /// <summary>
        /// Set once at the end of the first Load, so later calls to Load do nothing.
        /// </summary>
        private bool _IsLoaded;
        private RequisitionKind _RequisitionKind;
        private bool _IsRequisitionForAllShips { get; set; }




        public RequisitionHistoryViewModel(RequisitionKind requisitionKind, bool isRequisitionForAllShips, Action reloadAfterCopy)
        {
            _RequisitionKind = requisitionKind;
            RequisitionHistoryTablePanelVM = new RequisitionHistoryTablePanelViewModel(requisitionKind, reloadAfterCopy);
            // The mode flag reaches the panel before any load, so its ship group and ship type
            // filtering already matches the mode.
            ChangeIsForAllShipsFlag(isRequisitionForAllShips);
        }






        public void Load()
        {
            if (!_IsLoaded)
            {
                // The period is set up before the list is loaded. SetPeriod raises PeriodChanged,
                // which already reloads the table, and Initialize_RequisitionList then loads it
                // again. The department and type lists are built first, so their current items
                // filter that load.
                Initialize_Period();
                Initialize_RequisitionDepartmentsList();
                Initialize_RequisitionTypeList();
                Initialize_RequisitionList();

                _IsLoaded = true;
            }
        }




        private void Initialize_Period()
        {
            CurrentPeriod = new Period();
            // Subscribed before SetPeriod, so the period's first change reaches
            // Period_PeriodChanged.
            CurrentPeriod.PeriodChanged += Period_PeriodChanged;
            CurrentPeriod.SetPeriod(-ModuleSettings.HistoryPeriodMounth);
        }
        /// <summary>
        /// A department that is passed in wins; otherwise the old list's current item is kept. A
        /// passed department is wrapped in a new UI_Item, so finding it depends on how
        /// MoveCurrentTo compares items.
        /// </summary>
        private void Initialize_RequisitionDepartmentsList(UI_RequisitionDepartment departmentSelect = null)
        {
            UI_Item<UI_RequisitionDepartment> select = null;
            if (departmentSelect == null && DepartmentList != null) select = DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment>;
            if (departmentSelect != null) select = new UI_Item<UI_RequisitionDepartment>(departmentSelect);

            DepartmentList = new ListCollectionView(new RequisitionDepartmentService().GetAll_Items());
            // Subscribed before the selection is restored, so a restored selection is passed to
            // the panel's department filter.
            DepartmentList.CurrentChanged += RequisitionDepartmentsList_CurrentChanged;

            SelectDepartmentItem(select);
        }
        private void SelectDepartmentItem(UI_Item<UI_RequisitionDepartment> item)
        {
            if (item == null) return;
            // An item that cannot be found falls back to the first entry. A null item leaves the
            // view on its default current item and raises no change.
            if (!DepartmentList.MoveCurrentTo(item)) DepartmentList.MoveCurrentToFirst();
        }
        private void RequisitionDepartmentsList_CurrentChanged(object sender, EventArgs e)
        {
            OnCurrentDepartmentChanged();
        }





        private void Initialize_RequisitionTypeList(UI_RequisitionType typeSelect = null)
        {
            UI_Item<UI_RequisitionType> select = null;
            if (typeSelect == null && TypeList != null) select = TypeList.CurrentItem as UI_Item<UI_RequisitionType>;
            if (typeSelect != null) select = new UI_Item<UI_RequisitionType>(typeSelect);

            List<UI_Item<UI_RequisitionType>> list = new RequisitionTypeService().GetAll_Items_WithAllItem();
            TypeList = new ListCollectionView(list);
            TypeList.CurrentChanged += RequisitionTypeList_CurrentChanged;

            SelectTypeItem(select);
        }
        private void SelectTypeItem(UI_Item<UI_RequisitionType> item)
        {
            if (item == null) return;
            // Same fallback as for departments: an item that is not found selects the first entry.
            if (!TypeList.MoveCurrentTo(item)) TypeList.MoveCurrentToFirst();
        }
        private void RequisitionTypeList_CurrentChanged(object sender, EventArgs e)
        {
            OnCurrentTypeChanged();
        }





        /// <summary>
        /// The dates passed to the handler are not read. The reload takes the whole CurrentPeriod
        /// and picks all ships or Module.CurrentShip from the mode flag.
        /// </summary>
        private void Period_PeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            if (_IsRequisitionForAllShips) RequisitionHistoryTablePanelVM.ReloadForAllShips(CurrentPeriod);
            else RequisitionHistoryTablePanelVM.ReloadForShip(Module.CurrentShip, CurrentPeriod);
        }





        public void OnCurrentShipChanged()
        {
            // A ship change reloads for the current ship, except in all-ships mode.
            if (RequisitionHistoryTablePanelVM != null && !_IsRequisitionForAllShips) RequisitionHistoryTablePanelVM.ReloadForShip(Module.CurrentShip, CurrentPeriod);
        }
        /// <summary>
        /// The panel's filter flag is updated before the reload, so the following filter pass uses
        /// the new mode.
        /// </summary>
        public void OnIsForAllShipsFlagChanged(bool flag)
        {
            if (RequisitionHistoryTablePanelVM != null)
            {
                ChangeIsForAllShipsFlag(flag);
                if (_IsRequisitionForAllShips) RequisitionHistoryTablePanelVM.ReloadForAllShips(CurrentPeriod);
                else RequisitionHistoryTablePanelVM.ReloadForShip(Module.CurrentShip, CurrentPeriod);
            }
        }
        public void OnCurrentShipGroupChanged(UI_Item<UI_ShipGroup> shipGroup)
        {
            // Outside all-ships mode the group is not passed on, so the panel keeps whatever group
            // it had before.
            if (RequisitionHistoryTablePanelVM != null && _IsRequisitionForAllShips) RequisitionHistoryTablePanelVM.FilterRequisitionListForShipGroup(shipGroup);
        }
        public void OnCurrentShipTypeChanged(UI_Item<UI_ShipType> shipType)
        {
            if (RequisitionHistoryTablePanelVM != null && _IsRequisitionForAllShips) RequisitionHistoryTablePanelVM.FilterRequisitionListForShipType(shipType);
        }

        private void OnCurrentDepartmentChanged()
        {
            // A missing list or an empty selection leaves the panel's department filter unchanged.
            if (DepartmentList == null || DepartmentList.CurrentItem == null) return;
            RequisitionHistoryTablePanelVM.FilterRequisitionListForDepartment(DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment>);
        }
        private void OnCurrentTypeChanged()
        {
            // A missing list or an empty selection leaves the panel's type filter unchanged.
            if (TypeList == null || TypeList.CurrentItem == null) return;
            RequisitionHistoryTablePanelVM.FilterRequisitionListForType(TypeList.CurrentItem as UI_Item<UI_RequisitionType>);
        }

        private void ChangeIsForAllShipsFlag(bool flag)
        {
            _IsRequisitionForAllShips = flag;
            // Keeps the panel's ship group and ship type filtering matched to the mode, on in
            // all-ships mode and off otherwise.
            RequisitionHistoryTablePanelVM.TakeIntoConsiderationFiltersByShipGroupAndShipType(_IsRequisitionForAllShips);
        }

        private void Initialize_RequisitionList()
        {
            // The current department and type items are passed in, so the first load is filtered
            // by them. While a list is not built yet, null is passed and that filter stays
            // inactive.
            if (_IsRequisitionForAllShips)
                RequisitionHistoryTablePanelVM.LoadFullDataForAllShips(
                    DepartmentList != null ? DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment> : null,
                    TypeList != null ? TypeList.CurrentItem as UI_Item<UI_RequisitionType> : null);
            else
                RequisitionHistoryTablePanelVM.LoadFullDataForShip(Module.CurrentShip,
                    DepartmentList != null ? DepartmentList.CurrentItem as UI_Item<UI_RequisitionDepartment> : null,
                    TypeList != null ? TypeList.CurrentItem as UI_Item<UI_RequisitionType> : null);
        }
    }
}
