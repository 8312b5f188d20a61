/*
 * Builds the data for a counter report grouped by partition. The constructor takes the current
 * ship, loads the company setting and its logo, and builds a selectable partition view. Each
 * change of the selected partition reloads the report for the base period's dates. LoadReportData
 * turns the selection into a list of groups, one per partition, with counter rows for the date
 * range, and publishes them as PartitionItems. If All is selected, that list holds every available
 * partition plus one extra group for counters without a partition. Header properties supply the
 * print date, user name and rank, company name and logo.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.Properties;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Counter;
using ReportsHelper;
using Shared;
using Shared.Forms.Panels;
using Shared.Services;
using Shared.User;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Data;


namespace PMSModule.Reports
{

    internal class ReportCounter_Data : IReportDataForPeriod
    {
        #region GLOBAL FIELDS

        private Ship _CurrentShip;
        /// <summary>
        /// Read once, at construction. UserName and UserRank dereference it without a null check,
        /// so the current user has to be a UI_User.
        /// </summary>
        private UI_User user = AppManager.CurrentUser as UI_User;
        /// <summary>
        /// Set in the constructor. When it is not null, its logo has already been loaded there.
        /// </summary>
        private PMSModule.UI.CompanySettings.UI_CompanySetting setting;


        private ObservableCollection<PartitionRecordItemViewModel> _PartitionItems;
        private ICollectionView _PartitionList;


        #endregion



        #region PROPERTIES

        #region SHIP

        public Ship CurrentShip
        {
            get => _CurrentShip;
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => CurrentShip);
            }
        }

        #endregion

        #region LOGO And Company

        /// <summary>
        /// Null if no company setting was found, since setting stays null in that case.
        /// </summary>
        public ViewModelBaseSolutions.UIEntityHelper.Files.UI_File<PMS_CompanySettingLogoFileInfo> Logo
           => setting?.Logo;
        public string CompanyName
            => AppManager.CommonInfo.CompanyName ;
        #endregion

        #region REPORT INFORAMTION

        /// <summary>
        /// Date only, with a zero time part, and re-read on every access.
        /// </summary>
        public DateTime DatePrint => DateTime.Today;
        public string UserName
        {
            get
            {
                // A user linked to a person shows the person's name. Otherwise the user's Name is
                // shown, falling back to Login only when Name is null, so an empty Name is still
                // returned.
                if (user.PMSAccess.IsPerson)
                    return user.PMSAccess.Person.Name;
                return user.Name != null ? user.Name : user.Login;
            }
        }
        public string UserRank
        {
            get
            {
                // The rank is looked up only for a person who has one. Every other case returns an
                // empty string, not null.
                if (user.PMSAccess.IsPerson && Person.HasRank(user.PMSAccess.Person.IdRank))
                {
                    Rank Rank = new Rank(user.PMSAccess.Person.IdRank);
                    return Rank.Name;
                }
                return "";
            }
        }


        #endregion

        #region REPORT DATA


        /// <summary>
        /// Both hold the last row built by LoadReportData. They are working slots overwritten on
        /// each loop pass, not a selection.
        /// </summary>
        public CounterRecordItemViewModel CounterRecordItemVM { get; set; }
    public PartitionRecordItemViewModel PartitionRecordItemVM { get; set; }


        #region PartitionItems

        public ObservableCollection<PartitionRecordItemViewModel> PartitionItems
        {
            get => _PartitionItems;
            set
            {
                _PartitionItems = value;
                RaisePropertyChanged(() => PartitionItems);
            }
        }


        /// <summary>
        /// A ListCollectionView over the partition choices. Its CurrentItem is the selection that
        /// LoadReportData reads.
        /// </summary>
        public ICollectionView PartitionList
        {
            get => _PartitionList;
            private set
            {
                _PartitionList = value;
                RaisePropertyChanged(() => PartitionList);
            }
        }

        #endregion


        #endregion

        #endregion



        #region INITIALIZE

        /****************************************************************************
         * 
         * 
         ****************************************************************************/
        public ReportCounter_Data(Period period)
            : base(period ,  ModuleSettings.ReportPeriodMounth)
        {
            // Taken from the module's current ship. In company mode its ship type is loaded as
            // well.
            CurrentShip = Shared.Module.CurrentShip;
            if (AppManager.CommonInfo.Module_IsTypeCompany)
                Shared.ShipManager.LoadShipType(CurrentShip);

            setting = PMSCompanySetting.CompanySetting;
            if (setting != null)
                setting.LoadLogo();

            // The handler is attached only after the view exists, so setting the view's initial
            // current item does not start a load here.
            PartitionList_Initialize();
        }


        /// <summary>
        /// The dates are not checked here. They go straight to each CounterRecordItemViewModel.
        /// </summary>
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
            ObservableCollection<PartitionRecordItemViewModel> collReport = new ObservableCollection<PartitionRecordItemViewModel>();

            EntityItem<PMS_Partition> item = PartitionList.CurrentItem as EntityItem<PMS_Partition>;
    
            // With no selected partition it returns without touching PartitionItems, so the
            // previous report stays.
            if (item==null)
                return;

            List<EntityItem<PMS_Partition>> list = new List<EntityItem<PMS_Partition>>();
            //есди выбраны ВСЕ разделы
            if (item.Type == TypeItem.All)
            {              
                // For example, two available partitions give three groups: the two partitions and
                // one None entry.
                ObservableCollection<PMS_Partition> listPartition = DirectoriesManager.GetAvailablePartitions(); // только доступные разделы                                
                foreach (PMS_Partition value in listPartition)
                {                   
                    list.Add(new EntityItem<PMS_Partition>(value));
                }
                list.Add(new EntityItem<PMS_Partition>(TypeItem.None, "")); // добавляем в список для вывода пустой раздел
            }
            else
                list.Add(item);

            foreach (EntityItem<PMS_Partition> row in list)
            {
                string str = null;
                // None gets the localized "without partition" title and Specific gets its own
                // name. Any other type leaves the title null.
                switch (row.Type)
                {
                    case TypeItem.None:
                        str = Properties.Resources.txtWithoutPartition;
                        break;
                    case TypeItem.Specific:
                        str = row.NameItem;
                        break;
                }
                PartitionRecordItemVM = new PartitionRecordItemViewModel(str);
                ObservableCollection<PMS_Counter> lstCounter;
                // One query per group, so the All case queries once per available partition plus
                // once for the None entry.
                lstCounter = CounterManager.GetCountersWithCurrentValueForSelectPartitionOfShip(row, false);                
                foreach (PMS_Counter counter in lstCounter)
                {
                    CounterRecordItemVM = new CounterRecordItemViewModel(counter, DateFrom, DateTo);
                    PartitionRecordItemVM.CounterRecordItemVM.Add(CounterRecordItemVM);
                }
                // True exactly when the group received no counters. The group is still added to
                // the report.
                PartitionRecordItemVM.IsEmptyCounterRecordList = PartitionRecordItemVM.CounterRecordItemVM.Count != 0 ? false : true;
                collReport.Add(PartitionRecordItemVM);
            }
            // Assigned once, after all groups are built, which raises a single change
            // notification.
            PartitionItems = collReport;
        }

      
        #endregion






        #region DIRECTORYS

        #region PartitionList

        private void PartitionList_Initialize()
        {
            ObservableCollection<EntityItem<PMS_Partition>> list, listWithNset;
            ObservableCollection<PMS_Partition> dir = DirectoriesManager.GetPartitionCollectionsItems(out list, out listWithNset, PMSModuleManager.EntityItemNoneType.NotSelected);

            // Its current item becomes the selected partition that LoadReportData reads.
            PartitionList = new ListCollectionView(list);
            PartitionList.CurrentChanged += PartitionList_CurrentChanged;
        }


        #endregion

        #region Filters

        private void PartitionList_CurrentChanged(object sender, EventArgs e)
        {
            Filters_PropertyChanged();
        }


        private void Filters_PropertyChanged()
        {
            // Without a period there are no dates, so selection changes are ignored.
            if (Period == null)
                return;

            // Value requires both dates to be set. A null date throws InvalidOperationException.
            LoadReportData(Period.DateFrom.Value, Period.DateTo.Value);

        }
      

        #endregion

        #endregion






    }
}
