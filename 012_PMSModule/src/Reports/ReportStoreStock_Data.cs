using DBServices.PMS;
using PMSModule.UI.CompanySettings;
using Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using UIMessager.Services.Message;

using BaseLib;
using PMSModule.UIEntities;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using DBServices.UsualEntity;
using Shared.User;

namespace PMSModule.Reports
{
    //класс данных для отчета сформированного запаса ШЗИ
    internal class ReportStoreStock_Data : BaseLib.Services.NotifyPropertyChanged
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

        //настройки компании
        UI_CompanySetting setting;

        /// <summary>
        /// Лго компании
        /// </summary>
        public UI_File<PMS_CompanySettingLogoFileInfo> Logo { get { return setting?.Logo; } }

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
        UI_User user = BaseLib.AppManager.CurrentUser as Shared.User.UI_User;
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
        private ObservableCollection<UI_StoreItem> _storeItems;
        public ObservableCollection<UI_StoreItem> StoreItems
        {
            get { return _storeItems; }
            set
            {
                _storeItems = value;
                RaisePropertyChanged(() => this.StoreItems);
            }
        }
        //сегодняшняя дата
        public DateTime dateFrom { get { return DateTime.Today; } }
        //признак запаса корабля
        private bool _IsShipStore;
        public bool IsShipStore { get { return _IsShipStore; } }

        //признак показа данных об использовании на лодках и дивизионах (или все на корпус)

        private bool _ShowAdditionalInfo;
        public bool ShowAdditionalInfo
        {
            get { return _ShowAdditionalInfo; }
            set
            {
                _ShowAdditionalInfo = value;
                RaisePropertyChanged(() => this.ShowAdditionalInfo);
            }

        }

        #endregion

        #region конструктор

        /// <summary>
        /// Класс данных для отчета сформированного запаса ШЗИ
        /// </summary>
        /// <param name="isShipStore">Признак запаса корабля</param>
        public ReportStoreStock_Data(bool isShipStore)
        {
            _IsShipStore = isShipStore;
            //показ данных об использовании на лодках и дивизионах (или все на корпус)
            _ShowAdditionalInfo = true;
            if (_IsShipStore)
            {
                // A ship is taken only for a ship store; for any other store CurrentShip stays
                // null.
                CurrentShip = Shared.Module.CurrentShip;
                //загрузка данных о типе корабля
                if (BaseLib.AppManager.CommonInfo.Module_IsTypeCompany)
                    ShipManager.LoadShipType(CurrentShip);
            }

            // The company settings may be missing; in that case the logo is not loaded.
            setting = PMSCompanySetting.CompanySetting;
            if (setting != null)
                setting.LoadLogo();

            //загрузка данных отчета
            LoadReportData();
        }

        #endregion

        #region методы

        //загрузка данных для отчета
        public void LoadReportData()
        {
            //данные позиций запаса, для которого сформирован запас
            ObservableCollection<PMS_StoreItem> storeItems = StoreManager.LoadStoreItemsInventory(_IsShipStore, true);

            //контейнер данных для заполнения путей разделов
            ObservableCollection<UI_StoreItem> storeItemsUI = new ObservableCollection<UI_StoreItem>();

            // A null result from the store manager gives an empty report instead of an error.
            if (storeItems != null)
            {
                foreach (var item in storeItems)
                {
                    UI_StoreItem storeItemUI = new UI_StoreItem(item);
                    // The full section path is built before sorting, because the sort key depends
                    // on it.
                    storeItemUI.DefineSectionFullPath();
                    storeItemsUI.Add(storeItemUI);
                }
            }

            //сортируем по разделу и наименованию
            StoreItems = new ObservableCollection<UI_StoreItem>(storeItemsUI.OrderBy(item => item.SectionFullPath).ThenBy(elem => elem.SpareLib.Name).ToList());
        }

        #endregion

    }
}
