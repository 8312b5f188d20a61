/*
 * Builds the data for a store inventory report over a chosen period. The constructor fixes the
 * store kind, the current ship for a ship store, and the company logo. LoadReportData then fetches
 * store items for the dates and wraps each one in a StoreItem_Container, which wraps each
 * inventory record in a StoreInventory_Container that points back to its item. The header values
 * for user name and rank are worked out each time they are read.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using ReportsHelper;
using Resources.Properties;
using Shared.User;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using Shared;
using PMSModule;
using PMSModule.UIEntities;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using PMSModule.UI.CompanySettings;

namespace PMSModule.Reports
{
    internal class ReportStoreInventory_Data : IReportDataForPeriod
    {

        public Ship CurrentShip
        {
            get => _CurrentShip;
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => CurrentShip);
            }
        }
        Ship _CurrentShip = null;
        UI_CompanySetting setting = null;


        /// <summary>
        /// This is null when no company setting could be loaded, because the constructor leaves
        /// setting null in that case.
        /// </summary>
        public UI_File<PMS_CompanySettingLogoFileInfo> Logo => setting?.Logo;

        public string CompanyName => AppManager.CommonInfo.CompanyName;
        public DateTime DatePrint => DateTime.Today;
        /// <summary>
        /// The user is captured once, when this object is created, so UserName and UserRank
        /// describe that user even if the current user later changes.
        /// </summary>
        Shared.User.UI_User user = AppManager.CurrentUser as Shared.User.UI_User;
        public string UserName
        {
            get
            {
                // A user linked to a person shows the person's name; otherwise the account name is
                // shown, falling back to the login when the name is null.
                if (user.PMSAccess.IsPerson)
                    return user.PMSAccess.Person.Name;
                else
                    return user.Name != null ? user.Name : user.Login;
            }
        }
        public string UserRank
        {
            get
            {
                // A rank is shown only for a person whose rank id passes Person.HasRank; every
                // other case gives an empty string rather than null.
                if (user.PMSAccess.IsPerson && Person.HasRank(user.PMSAccess.Person.IdRank))
                {
                    Rank rank = new Rank(user.PMSAccess.Person.IdRank);
                    return rank.Name;
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Passed to the store query on every load to choose ship store or non-ship store
        /// inventory.
        /// </summary>
        bool _IsShipStore = false;

        public ReportStoreInventory_Data(bool isShipStore, Period period) : base(period, ModuleSettings.ReportPeriodMounth)
        {
            _IsShipStore = isShipStore;
            // CurrentShip stays null unless this is a ship store report, and the ship type is
            // loaded only in a company-type module.
            if (_IsShipStore)
            {
                CurrentShip = Shared.Module.CurrentShip;
                if (AppManager.CommonInfo.Module_IsTypeCompany)
                    ShipManager.LoadShipType(CurrentShip);
            }

            setting = PMSCompanySetting.CompanySetting;
            if (setting != null)
                setting.LoadLogo();
        }

        public ObservableCollection<StoreItem_Container> StoreItems
        {
            get => _storeItems;
            set
            {
                _storeItems = value;
                RaisePropertyChanged(() => StoreItems);
            }
        }
        ObservableCollection<StoreItem_Container> _storeItems;


        /// <summary>
        /// Both dates must have values, because .Value on a null date throws
        /// InvalidOperationException. StoreItems is assigned once at the end, so listeners get a
        /// single change notification for the whole result.
        /// </summary>
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
            ObservableCollection<PMS_StoreItem> storeItems = StoreManager.LoadStoreItemsInventoryByPeriod(_IsShipStore, DateFrom.Value, DateTo.Value, false);
            ObservableCollection<StoreItem_Container> storeItemContainers = new ObservableCollection<StoreItem_Container>();

            foreach (PMS_StoreItem item in storeItems)
            {
                storeItemContainers.Add(new StoreItem_Container(item));
            }

            StoreItems = storeItemContainers;
        }


        /// <summary>
        /// Pairs one store item with its wrapped inventory records and the consumption and
        /// reception totals taken from them.
        /// </summary>
        internal class StoreItem_Container : NotifyPropertyChanged
        {

            public PMS_StoreItem StoreItem
            {
                get => _StoreItem;
                set
                {
                    _StoreItem = value;
                    RaisePropertyChanged(() => StoreItem);
                }
            }

            public ObservableCollection<StoreInventory_Container> StoreInventoryRecordsForPeriod
            {
                get => _StoreInventoryRecordsForPeriod;
                set
                {
                    _StoreInventoryRecordsForPeriod = value;
                    RaisePropertyChanged(() => StoreInventoryRecordsForPeriod);
                }
            }

            public decimal TotalConsumptionNum { get;  set; }

            public decimal TotalReceptionNum { get;  set; }

            /// <summary>
            /// False both when the collection is null and when it is empty.
            /// </summary>
            public bool HasInventoryRecordsForPeriod => StoreInventoryRecordsForPeriod != null && StoreInventoryRecordsForPeriod.Count() > 0;

            PMS_StoreItem _StoreItem;
            ObservableCollection<StoreInventory_Container> _StoreInventoryRecordsForPeriod;

            public StoreItem_Container(PMS_StoreItem storeItem)
            {
                StoreItem = storeItem;
                ObservableCollection<StoreInventory_Container> list = new ObservableCollection<StoreInventory_Container>();
                // Every record that the loaded item carries is wrapped, and each wrapper keeps a
                // back-reference to this container so it can reach the item's unit.
                foreach (PMS_StoreInventoryRecord storeInventoryRecord in StoreItem.StoreInventoryRecords)
                {
                    list.Add(new StoreInventory_Container(new UI_StoreInventoryRecord(storeInventoryRecord), this));
                }
                StoreInventoryRecordsForPeriod = list;
                // The totals are computed once here as plain properties, so later changes to the
                // records do not update them. Example: consumption records of 3 and 2 and one
                // non-consumption record of 10 give TotalConsumptionNum 5 and TotalReceptionNum
                // 10.
                TotalConsumptionNum = StoreInventoryRecordsForPeriod.Select(item => item.StoreInventoryRecord).Where(item => item.IsConsumption).Sum(item => item.Number);
                TotalReceptionNum = StoreInventoryRecordsForPeriod.Select(item => item.StoreInventoryRecord).Where(item => !item.IsConsumption).Sum(item => item.Number);
                RefreshProperties();
            }
        }

        /// <summary>
        /// Wraps one inventory record together with the item container it belongs to, so a report
        /// row can show the item's unit.
        /// </summary>
        internal class StoreInventory_Container : NotifyPropertyChanged
        {

            public UI_StoreInventoryRecord StoreInventoryRecord
            {
                get => _StoreInventoryRecord;
                set
                {
                    _StoreInventoryRecord = value;
                    RaisePropertyChanged(() => StoreInventoryRecord);
                }
            }

            public StoreItem_Container StoreItemContainer
            {
                get => _StoreItemContainer;
                set
                {
                    _StoreItemContainer = value;
                    RaisePropertyChanged(() => StoreItemContainer);
                    // Unit is derived from the container, so its change is raised together with
                    // the container's.
                    RaisePropertyChanged(() => Unit);
                }
            }

            /// <summary>
            /// Reads through the container to the item's spare-library unit, so StoreItemContainer
            /// must be set first, which the constructor does.
            /// </summary>
            public UnitValue Unit => StoreItemContainer.StoreItem.SpareLib.Unit;

            UI_StoreInventoryRecord _StoreInventoryRecord;
            StoreItem_Container _StoreItemContainer;

            public StoreInventory_Container(UI_StoreInventoryRecord inventoryrecord, StoreItem_Container store)
            {
                StoreInventoryRecord = inventoryrecord;
                StoreItemContainer = store;
            }
        }
    }
}
