/*
 * Prepares data for the critical store items report. The constructor records which store is meant.
 * For a ship store it takes the current ship and loads its type when the module runs for a
 * company, then it loads the report. LoadReportData gets the store's critical items from
 * StoreManager and wraps each one in a StoreItemVM that records whether its quantity reaches the
 * minimum.
 */
using DBServices.PMS;
using Shared;
using System;
using System.Collections.ObjectModel;
using UIMessager.Services.Message;

using BaseLib;
using PMSModule.UIEntities;
using DBServices.UsualEntity;

namespace PMSModule.Reports
{
    //класс данных для отчета сформированного запаса ШЗИ
    internal class ReportStoreCritical_Data : BaseLib.Services.NotifyPropertyChanged
    {
        #region свойства

        //текущий корабль
        private Ship _CurrentShip;
        public Ship CurrentShip
        {
            get { return _CurrentShip; }
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => this.CurrentShip);
            }
        }

        //перечень данных о ШЗИ в запасе
        private ObservableCollection<StoreItemVM> _storeItems;
        public ObservableCollection<StoreItemVM> CriticalItems
        {
            get { return _storeItems; }
            set
            {
                _storeItems = value;
                RaisePropertyChanged(() => this.CriticalItems);
            }
        }
        //сегодняшняя дата
        public DateTime dateFrom { get { return DateTime.Today; } }

        //признак запаса корабля
        private bool _IsShipStore;
        public bool IsShipStore
        {
            get { return _IsShipStore; }
            // Only the constructor sets this. LoadReportData reads it to choose which store to
            // query.
            private set
            {
                _IsShipStore = value;
                RaisePropertyChanged(() => this.IsShipStore);
            }

        }

        #endregion

        #region конструктор

        /// <summary>
        /// Класс данных для отчета сформированного запаса ШЗИ
        /// </summary>
        /// <param name="isShipStore">Признак запаса корабля</param>
        public ReportStoreCritical_Data(bool isShipStore)
        {
            IsShipStore = isShipStore;
            // For any other store, CurrentShip stays null.
            if (IsShipStore)
            {
                CurrentShip = Shared.Module.CurrentShip;
                //загрузка данных о типе корабля
                if (AppManager.CommonInfo.Module_IsTypeCompany)
                    ShipManager.LoadShipType(CurrentShip);
            }

            //загрузка данных отчета
            LoadReportData();
        }

        #endregion

        #region методы

        //загрузка данных для отчета
        public void LoadReportData()
        {
            //данные позиций запаса, для которого сформирован запас
            var storeItems = StoreManager.LoadStoreItemsCritical(IsShipStore);

            // Each call assigns a fresh empty collection and then fills it, so earlier results are
            // replaced. Because items are added after the assignment, bound views receive each
            // addition through the collection's own change events.
            CriticalItems = new ObservableCollection<StoreItemVM>();
            foreach (var item in storeItems)
            {
                CriticalItems.Add(new StoreItemVM(new UI_StoreItem(item)));
            }
        }



        #endregion

        /// <summary>
        /// Pairs a UI store item with a flag telling whether its stock meets the minimum.
        /// </summary>
        internal class StoreItemVM : BaseLib.Services.NotifyPropertyChanged
        {
            private UI_StoreItem _StoreItem;

            public UI_StoreItem StoreItem
            {
                get { return _StoreItem; }
                set
                {
                    _StoreItem = value;
                    RaisePropertyChanged(() => this.StoreItem);
                }
            }

            public bool IsEnough { get; set; }

            public StoreItemVM(UI_StoreItem storeItem)
            {
                StoreItem = storeItem;
                // Number equal to NumberMin counts as enough. For example, Number 5 with NumberMin
                // 5 gives true, and Number 4 gives false.
                IsEnough = StoreItem.NumberMin <= StoreItem.Number ? true : false;
                RefreshProperties();
            }

        }
    }
}
