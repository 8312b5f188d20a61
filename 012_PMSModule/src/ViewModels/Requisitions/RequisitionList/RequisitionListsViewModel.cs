/*
 * Connects a shared ship filter bar to two requisition lists, one for Spare and one for Job
 * requisitions. Each filter change is forwarded to both lists: the all-ships flag goes through a
 * delegate, ship group and type through CurrentChanged handlers on rebuilt collection views, and
 * the current ship through VesselChoiceVM events. The constructor's order matters. The children
 * are built before anything that calls them, and the vessel choice is loaded last, after both
 * lists are subscribed. Switching tabs loads only the list that becomes visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using BaseLib;
using Microsoft.Practices.Prism.ViewModel;
using Shared.Vessels;
using Shared.ViewModels.Services.Vessel;

namespace PMSModule.ViewModels.Requisitions.RequisitionList
{
    using UIEntities = Shared.UI.Vessel;

    class RequisitionListsViewModel : NotificationObject
    {
        #region Init
        // Vars
        Action<bool> IsShowRequisitionForAllShips_FlagChanged;

        // Initializes
        public RequisitionListsViewModel(bool showForAllShips, bool isSpareRequisitionTab = true)
        {
            // Set before the child view models exist, so the flag-change delegate is still null
            // and the setter only stores the value; the children get the flag through their
            // constructors instead.
            IsShowRequisitionForAllShips = showForAllShips;
            SpareRequisitionListVM = new RequisitionListViewModel(DBServices.PMS
                        .Requisition.RequisitionKind.Spare, IsShowRequisitionForAllShips);
            JobRequisitionListVM = new RequisitionListViewModel(DBServices.PMS
                        .Requisition.RequisitionKind.Job, IsShowRequisitionForAllShips);


            // Both lists subscribe to one delegate, so a later change of
            // IsShowRequisitionForAllShips reaches the Spare and Job lists together.
            IsShowRequisitionForAllShips_FlagChanged += SpareRequisitionListVM.OnIsForAllShipsFlagChanged;
            IsShowRequisitionForAllShips_FlagChanged += JobRequisitionListVM.OnIsForAllShipsFlagChanged;

            // Here both views are still null and no selection is passed, so these calls only build
            // the views and do not notify the child lists.
            ShipGroupList_Initialize();
            ShipTypeList_Initialize();
            // Must run after both child view models exist, because the setter calls Load on one of
            // them.
            IsSpareRequisitionTab = isSpareRequisitionTab;

            VesselChoiceVM = new VesselChoiceViewModel(true, false);
            VesselChoiceVM.CurrentShip_Change += SpareRequisitionListVM.OnCurrentShipChanged;
            VesselChoiceVM.CurrentShip_Change += JobRequisitionListVM.OnCurrentShipChanged;
            // Load runs only after both handlers are attached, so any CurrentShip_Change it raises
            // reaches both lists.
            VesselChoiceVM.Load();
        }

        #endregion

        #region VisibilityProperties
        private bool _IsSpareRequisitionTab;
        public bool IsSpareRequisitionTab
        {
            get
            { return _IsSpareRequisitionTab; }
            set
            {
                // True loads the Spare list and false loads the Job list. There is no equality
                // check, so assigning the same value loads that list again.
                _IsSpareRequisitionTab = value;
                if (value) SpareRequisitionListVM.Load();
                else JobRequisitionListVM.Load();
                RaisePropertyChanged(() => IsSpareRequisitionTab);
            }
        }

        private bool _IsShowRequisitionForAllShips;
        public bool IsShowRequisitionForAllShips
        {
            get
            { return _IsShowRequisitionForAllShips; }
            set
            {
                _IsShowRequisitionForAllShips = value;
                // The null check covers the constructor's first assignment, which happens before
                // any handler is attached.
                if (IsShowRequisitionForAllShips_FlagChanged != null)
                    IsShowRequisitionForAllShips_FlagChanged(value);
                RaisePropertyChanged(() => IsShowRequisitionForAllShips);
            }
        }

        /// <summary>
        /// True only when AppManager.CommonInfo.Module_IsTypeShip is false.
        /// </summary>
        public bool IsAvaibleShowingRequisitionForAllShips { get { return !AppManager.CommonInfo.Module_IsTypeShip; } }
        #endregion

        #region GroupList
        private ICollectionView _GroupList;
        public ICollectionView GroupList
        {
            get
            { return _GroupList; }
            private set { _GroupList = value; RaisePropertyChanged(() => GroupList); }
        }
        #endregion

        #region TypeList
        private ICollectionView _TypeList;
        public ICollectionView TypeList
        {
            get
            { return _TypeList; }
            private set { _TypeList = value; RaisePropertyChanged(() => TypeList); }
        }

        #endregion

        #region VesselChoiceVM
        private VesselChoiceViewModel _VesselChoiceVM;
        public VesselChoiceViewModel VesselChoiceVM
        {
            get
            { return _VesselChoiceVM; }
            private set { _VesselChoiceVM = value; RaisePropertyChanged(() => VesselChoiceVM); }
        }
        #endregion

        #region SpareRequisitionListVM
        private RequisitionListViewModel _SpareRequisitionListVM;
        public RequisitionListViewModel SpareRequisitionListVM
        {
            get { return _SpareRequisitionListVM; }
            set { _SpareRequisitionListVM = value; RaisePropertyChanged(() => SpareRequisitionListVM); }
        }
        #endregion

        #region JobRequisitionListVM
        private RequisitionListViewModel _JobRequisitionListVM;
        public RequisitionListViewModel JobRequisitionListVM
        {
            get
            { return _JobRequisitionListVM; }
            set { _JobRequisitionListVM = value; RaisePropertyChanged(() => JobRequisitionListVM); }
        }
        #endregion

        #region GroupList

        /// <summary>
        /// Rebuilds GroupList from the service and restores a selection. An explicit groupSelect
        /// wins; otherwise the previous view's current item is kept. For example, with groupSelect
        /// null and the old view on group G, the new view moves to G, or to its first entry when G
        /// is not found.
        /// </summary>
        private void ShipGroupList_Initialize(UIEntities.UI_ShipGroup groupSelect = null)
        {
            global::UI.UI_Item<UIEntities.UI_ShipGroup> item = null;
            if (groupSelect == null && GroupList != null && GroupList.CurrentItem != null)
                item = GroupList.CurrentItem as global::UI.UI_Item<UIEntities.UI_ShipGroup>;

            if (groupSelect != null)
                item = new global::UI.UI_Item<UIEntities.UI_ShipGroup>(groupSelect);

            var list = new ShipGroupService().GetAll_Items_WithAllItem();
            GroupList = new ListCollectionView(list);
            // The handler is attached before SelectGroupItem, so a restored selection is passed on
            // to both child lists.
            GroupList.CurrentChanged += ShipGroupList_CurrentChanged;

            SelectGroupItem(item);
        }

        private void SelectGroupItem(global::UI.UI_Item<UIEntities.UI_ShipGroup> item)
        {
            if (item == null) return;
            // MoveCurrentTo matches by equality; when it fails, the first entry becomes current.
            if (!GroupList.MoveCurrentTo(item))
                GroupList.MoveCurrentToFirst();
        }

        private void ShipGroupList_CurrentChanged(object sender, EventArgs e)
        {
            // The cast gives null when there is no current item, and that null is passed to both
            // lists.
            SpareRequisitionListVM.OnCurrentShipGroupChanged(GroupList.CurrentItem
                as global::UI.UI_Item<UIEntities.UI_ShipGroup>);
            JobRequisitionListVM.OnCurrentShipGroupChanged(GroupList.CurrentItem
                as global::UI.UI_Item<UIEntities.UI_ShipGroup>);
        }
        #endregion

        #region TypeList

        /// <summary>
        /// Works like ShipGroupList_Initialize, but for ship types and TypeList, with the same
        /// selection rules.
        /// </summary>
        private void ShipTypeList_Initialize(UIEntities.UI_ShipType typeSelect = null)
        {
            global::UI.UI_Item<UIEntities.UI_ShipType> item = null;
            if (typeSelect == null && TypeList != null && TypeList.CurrentItem != null)
                item = TypeList.CurrentItem as global::UI.UI_Item<UIEntities.UI_ShipType>;

            if (typeSelect != null)
                item = new global::UI.UI_Item<UIEntities.UI_ShipType>(typeSelect);

            var list = new ShipTypeService().GetAll_Items_WithAllItem();
            TypeList = new ListCollectionView(list);
            TypeList.CurrentChanged += ShipTypeList_CurrentChanged;

            SelectTypeItem(item);
        }

        private void SelectTypeItem(global::UI.UI_Item<UIEntities.UI_ShipType> item)
        {
            if (item == null) return;
            if (!TypeList.MoveCurrentTo(item))
                TypeList.MoveCurrentToFirst();
        }

        private void ShipTypeList_CurrentChanged(object sender, EventArgs e)
        {
            // Both lists receive the same current type, cast as for groups.
            SpareRequisitionListVM.OnCurrentShipTypeChanged(TypeList.CurrentItem
                as global::UI.UI_Item<UIEntities.UI_ShipType>);
            JobRequisitionListVM.OnCurrentShipTypeChanged(TypeList.CurrentItem
                as global::UI.UI_Item<UIEntities.UI_ShipType>);
        }
        #endregion
    }
}
