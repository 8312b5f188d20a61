using ViewModelBaseSolutions.UIEntityHelper.Files;
using DBServices.PMS;
using PMSModule.UI.CompanySettings;
using ReportsHelper;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.UsualEntity;
using Shared;

namespace PMSModule.Reports
{
    //класс данных для отчета по расходу ШЗИ с данного запаса
    internal class ReportStoreConsumption_Data : IReportDataForPeriod
    {

        #region поля

        //текущий корабль
        private DBServices.UsualEntity.Ship _CurrentShip;
        public DBServices.UsualEntity.Ship CurrentShip
        {
            get { return _CurrentShip; }
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => this.CurrentShip);
            }
        }

        //настройки компании
        UI_CompanySetting setting;

        /// <summary>
        /// Лго компании
        /// </summary>
        public UI_File<PMS_CompanySettingLogoFileInfo> Logo { get { return setting != null ? setting.Logo : null; } }

        /// <summary>
        /// Наименование компании
        /// </summary>
        public string CompanyName { get { return BaseLib.AppManager.CommonInfo.CompanyName; } }

        /// <summary>
        /// Дата формирования отчета
        /// </summary>
        public DateTime DatePrint { get { return DateTime.Today; } }

        /// <summary>
        /// Данные о сформировавшем отчет
        /// </summary>
        Shared.User.UI_User user = BaseLib.AppManager.CurrentUser as Shared.User.UI_User;
        public string UserName
        {
            get
            {
                // A user tied to a person prints that person's name; any other user prints the
                // account name, or the login if the name is null.
                if (user.PMSAccess.IsPerson)
                {
                    return user.PMSAccess.Person.Name;
                }
                else
                    return user.Name != null ? user.Name : user.Login;
            }
        }
        public string UserRank
        {
            get
            {
                if (user.PMSAccess.IsPerson)
                {
                    // The rank is loaded only when the person has one; otherwise an empty string
                    // is printed.
                    if (Person.HasRank(user.PMSAccess.Person.IdRank))
                    {
                        Rank rank = new Rank(user.PMSAccess.Person.IdRank);
                        return rank.Name;
                    }
                    else
                        return "";
                }
                else
                    return "";
            }
        }


        //перечень данных о ШЗИ в запасе
        private ObservableCollection<StoreItem_Container> _storeItems;
        public ObservableCollection<StoreItem_Container> StoreItems
        {
            get { return _storeItems; }
            set
            {
                _storeItems = value;
                RaisePropertyChanged(() => this.StoreItems);
            }
        }

        //признак запаса корабля
        private bool _IsShipStore;
        public bool IsShipStore { get { return _IsShipStore; } }

        #endregion

        #region конструктор

        /// <summary>
        /// Класс данных для отчета по расходу из запаса
        /// </summary>
        /// <param name="isShipStore">Признак запаса корабля</param>
        /// <param name="period">Период</param>
        public ReportStoreConsumption_Data(bool isShipStore, BaseLib.AdditionalTypes.Period period) : base(period, ModuleSettings.ReportPeriodMounth)
        {
            // The store flag is written straight to the field because IsShipStore has no setter
            // and raises no notification.
            _IsShipStore = isShipStore;
            if (_IsShipStore)
            {
                // CurrentShip is set only for a ship store and otherwise stays null.
                CurrentShip = Shared.Module.CurrentShip;
                //загрузка данных о типе корабля
                if (BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                    ShipManager.LoadShipType(CurrentShip);
            }

            // The company settings may be missing; in that case the logo is not loaded, and Logo
            // returns null.
            setting = PMSCompanySetting.CompanySetting;
            if (setting != null)
                setting.LoadLogo();
        }

        #endregion

        #region методы

        //загрузка данных для отчета
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
            //загрузка данных по позициям запаса, по котоыр было изменение
            ObservableCollection<PMS_StoreItem> storeItems = StoreManager.LoadStoreItemsInventoryByPeriod(_IsShipStore, DateFrom.Value, DateTo.Value, true);

            // Each item is expanded to one container per inventory record, so an item with three
            // records in the period gives three report rows and an item with none gives no rows.
            ObservableCollection<StoreItem_Container> containers = new ObservableCollection<StoreItem_Container>();
            //формируем контейнеры данных с одной позицией записи инвентаризации
            foreach (var storeItem in storeItems)
            {
                foreach (var record in storeItem.StoreInventoryRecords)
                {
                    containers.Add(new StoreItem_Container(storeItem, record));
                }
            }

            //сортируем данные по дате изменения входящего количества на складе
            StoreItems = new ObservableCollection<StoreItem_Container>(containers.OrderBy(i => i.StoryInventoryRecordConsumption.Date));
        }

        #endregion

        #region вложенный класс - контейнер позиции запаса и записи инвентаризации

        internal class StoreItem_Container : BaseLib.Services.NotifyPropertyChanged
        {
            #region свойства

            //позиция ШЗИ запаса
            private PMS_StoreItem _StoreItem;
            public PMS_StoreItem StoreItem
            {
                get { return _StoreItem; }
                set
                {
                    _StoreItem = value;
                    RaisePropertyChanged(() => StoreItem);
                }
            }

            //запись о расходе на позиции запаса
            private PMS_StoreInventoryRecord _StoryInventoryRecordConsumption;
            public PMS_StoreInventoryRecord StoryInventoryRecordConsumption
            {
                get { return _StoryInventoryRecordConsumption; }
                set
                {
                    _StoryInventoryRecordConsumption = value;
                    RaisePropertyChanged(() => StoryInventoryRecordConsumption);
                }
            }

            #endregion

            #region конструктор

            //конструктор
            public StoreItem_Container(PMS_StoreItem storeItem, PMS_StoreInventoryRecord storyInventoryRecordConsumption)
            {
                StoreItem = storeItem;
                StoryInventoryRecordConsumption = storyInventoryRecordConsumption;
            }

            #endregion

        }
        #endregion

    }
}
