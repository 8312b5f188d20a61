/*
 * Presents a filterable requisition history: it holds ship-group and ship-type collection views, a
 * vessel chooser and an all-ships flag, and forwards each change in them to one
 * RequisitionHistoryViewModel, which does the loading. The constructor wires these in a fixed
 * order. The list view model is created with the initial flag, then the flag handler is attached,
 * the group and type views are built, and the list loads. The vessel chooser loads only after its
 * change event is hooked. Selection changes in either view reach the list through the
 * CurrentChanged handlers.
 */
using DBServices.PMS.Requisition;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.ViewModels.Services.Requisitions;
using Shared.UI.Vessel;
using Shared.ViewModels.Services.Vessel;
using Shared.Vessels;
using System;
using System.Collections.Generic;
using UI;
using System.ComponentModel;
using System.Windows.Data;

namespace PMSModule.ViewModels.Requisitions.RequisitionHistory
{
    class RequisitionHistoryListsViewModel : NotificationObject
    {
        #region Fields
        /// <summary>
        /// Multicast callback fired by the IsShowRequisitionForAllShips setter with the new value;
        /// the constructor attaches RequisitionListVM to it.
        /// </summary>
        private Action<Boolean>     IsShowRequisitionForAllShips_FlagChanged;
        private Action              Reload;
        #endregion Fields

        #region Fields-PROP
        private Boolean             _IsShowRequisitionForAllShips;
        private ICollectionView     _GroupList;
        private ICollectionView     _TypeList;
        private VesselChoiceViewModel _VesselChoiceVM;
        private RequisitionHistoryViewModel _RequisitionListVM;
        #endregion Fields-PROP

        #region Constructor

        /// <summary>
        /// Создание процесса визуализации списка заявок
        /// </summary>
        /// <param name="requisitionKind"> Тип заявки, которые необходимо отображать</param>
        /// <param name="showForAllShips"> Отображать заявки для всех судов</param>
        /// <param name="reload"> Действие для перезагрузки</param>
        public RequisitionHistoryListsViewModel(RequisitionKind requisitionKind, Boolean showForAllShips, Action reload)
        {
            // Set before any handler is attached, so this first assignment only raises
            // PropertyChanged; the initial value reaches the list through its constructor argument
            // instead.
            this.IsShowRequisitionForAllShips = showForAllShips;
            this.RequisitionListVM            = new RequisitionHistoryViewModel(requisitionKind, this.IsShowRequisitionForAllShips, reload);
            // From here on, every change of the flag is pushed to the list view model.
            this.IsShowRequisitionForAllShips_FlagChanged += RequisitionListVM.OnIsForAllShipsFlagChanged;
            ShipGroupList_Initialize();
            ShipTypeList_Initialize();
            RequisitionListVM.Load();
            VesselChoiceVM = new VesselChoiceViewModel(true, false);
            // Hooked before Load below, so any ship change raised while the chooser loads is
            // already forwarded to the list.
            this.VesselChoiceVM.CurrentShip_Change += RequisitionListVM.OnCurrentShipChanged;
            this.VesselChoiceVM.Load();
        }
        #endregion Constructor

        #region Property-PROP
        public Boolean IsShowRequisitionForAllShips
        {
            get { return _IsShowRequisitionForAllShips; }
            set
            {
                _IsShowRequisitionForAllShips = value;
                // There is no equality check: every assignment, even of the same value, notifies
                // the list before bindings are told.
                if (IsShowRequisitionForAllShips_FlagChanged != null)
                        IsShowRequisitionForAllShips_FlagChanged(value);
                RaisePropertyChanged(() => IsShowRequisitionForAllShips);
            }
        }
        public Boolean IsAvaibleShowingRequisitionForAllShips
        {
            // Recomputed on each read and never raised through PropertyChanged, so bindings only
            // see the value they read first.
            get { return !BaseLib.AppManager.CommonInfo.Module_IsTypeShip; }
        }

        /// <summary>
        /// список группвы судов
        /// </summary>
        public ICollectionView GroupList
        {
            get
            {
                return _GroupList;
            }
            private set
            {
                _GroupList = value;
                RaisePropertyChanged(() => GroupList);
            }
        }

        /// <summary>
        /// список типов судов
        /// </summary>
        public ICollectionView TypeList
        {
            get
            {
                return _TypeList;
            }
            private set
            {
                _TypeList = value;
                RaisePropertyChanged(() => TypeList);
            }
        }

        public VesselChoiceViewModel VesselChoiceVM
        {
            get
            {
                return _VesselChoiceVM;
            }
            private set
            {
                _VesselChoiceVM = value;
                RaisePropertyChanged(() => VesselChoiceVM);
            }
        }


        /// <summary>
        /// список заявок по выбранной группе и типу судна и фильтре работ
        /// </summary>
        public RequisitionHistoryViewModel RequisitionListVM
        {
            get
            {
                return _RequisitionListVM;
            }
            set
            {
                _RequisitionListVM = value;
                RaisePropertyChanged(() => RequisitionListVM);
            }
        }
        #endregion Property-PROP

        #region Method-Private
        /// <summary>
        /// Инициализация списка групп 
        /// </summary>
        /// <param name="groupSelect"></param>
        private void ShipGroupList_Initialize(UI_ShipGroup groupSelect = null)
        {
            UI_Item<UI_ShipGroup> itemGroup = null;
            // On a rebuild with no explicit choice, the old view's current item is kept so the
            // selection survives; on the first call GroupList is still null, so nothing is carried
            // over.
            if (groupSelect == null && GroupList != null)
                itemGroup = GroupList.CurrentItem as UI_Item<UI_ShipGroup>;
            // An explicit group wins over the old selection and is wrapped to match the item type
            // of the list.
            if (groupSelect != null)
                itemGroup = new UI_Item<UI_ShipGroup>(groupSelect);
            List<UI_Item<UI_ShipGroup>> list = new ShipGroupService().GetAll_Items_WithAllItem();
            GroupList = new ListCollectionView(list);
            // Subscribed after the view is built, so the view's initial current position is not
            // forwarded; only SelectGroupItem's move or later user choices reach the list.
            GroupList.CurrentChanged += ShipGroupList_CurrentChanged;
            SelectGroupItem(itemGroup);
        }

        /// <summary>
        /// select item to list
        /// </summary>
        /// <param name="item"></param>
        void SelectGroupItem(UI_Item<UI_ShipGroup> item)
        {
            // Null means there is nothing to restore: the view keeps its default current item and
            // no change is forwarded.
            if (item == null) return;
            // MoveCurrentTo returns false when the item is not in the rebuilt list, for example a
            // group no longer returned by the service; the first entry then becomes current.
            if (!GroupList.MoveCurrentTo(item))
                GroupList.MoveCurrentToFirst();
        }

        /// <summary>
        /// При выборке значения группы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShipGroupList_CurrentChanged(object sender, EventArgs e)
        {
            // The as-cast yields null when there is no current item, so the list can receive null
            // here.
            RequisitionListVM.OnCurrentShipGroupChanged(GroupList.CurrentItem as UI_Item<UI_ShipGroup>);
        }

        /// <summary>
        /// инициализация свойства - разбивка судов по типу
        /// </summary>
        /// <param name="typeSelect"></param>
        private void ShipTypeList_Initialize(UI_ShipType typeSelect = null)
        {
            UI_Item<UI_ShipType> itemType = null;
            // Same selection-keeping steps as for groups: reuse the old current type unless an
            // explicit one is given.
            if (typeSelect == null && TypeList != null)
            {
                itemType = TypeList.CurrentItem as UI_Item<UI_ShipType>;
            }
            if (typeSelect != null)
                itemType = new UI_Item<UI_ShipType>(typeSelect);
            List<UI_Item<UI_ShipType>> list = new ShipTypeService().GetAll_Items_WithAllItem();
            TypeList = new ListCollectionView(list);
            // As with groups, attaching after construction keeps the initial current position from
            // being forwarded.
            TypeList.CurrentChanged += ShipTypeList_CurrentChanged;
            SelectTypeItem(itemType);
        }

        /// <summary>
        /// select item to list type
        /// </summary>
        /// <param name="item"></param>
        void SelectTypeItem(UI_Item<UI_ShipType> item)
        {
            if (item == null) return;
            // If the type is not found, the first entry of the rebuilt list becomes current.
            if (!TypeList.MoveCurrentTo(item))
                TypeList.MoveCurrentToFirst();
        }

        /// <summary>
        /// При выборке значения типа
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShipTypeList_CurrentChanged(object sender, EventArgs e)
        {
            // Forwards the selected type, or null if nothing is current, to the list view model.
            RequisitionListVM.OnCurrentShipTypeChanged(TypeList.CurrentItem as UI_Item<UI_ShipType>);
        }

        #endregion Method-Private

    }
}
