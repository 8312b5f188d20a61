/**  
    * \file  ReportJobPerformanceData_Data.cs
    * \brief Class describes data of report "Form of recording performance data job"
*/
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLib.Services;
using DBServices.PMS;
using DBServices.UsualEntity;
using static PMSModule.ModuleSettings;
using PMSModule.UI.CompanySettings;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using Shared;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using BaseLib;
using PMSModule.Properties;
using PMSModule.UI.Directories;
using UI;

namespace PMSModule.Reports
{
    /// <summary>
    /// Class describes data of report "Form of recording performance data job"
    /// </summary>
    internal class ReportJobPerformanceData_Data : NotifyPropertyChanged
    {
        #region Properties
        private Ship _CurrentShip;
        /// <summary>
        /// Current ship
        /// </summary>
        public Ship CurrentShip
        {
            get => _CurrentShip;
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => CurrentShip);
            }
        }

        /// <summary>
        /// Company settings are read once in the constructor. Logo uses a null-conditional access,
        /// so it returns null whenever no company setting exists.
        /// </summary>
        private UI_CompanySetting setting;

        /// <summary>
        /// Gets the logo.
        /// </summary>
        /// <value>
        /// The logo.
        /// </value>
        public UI_File<PMS_CompanySettingLogoFileInfo> Logo => setting?.Logo;

        /// <summary>
        /// Gets the name of the company.
        /// </summary>
        /// <value>
        /// The name of the company.
        /// </value>
        public string CompanyName => AppManager.CommonInfo.CompanyName;

        /// <summary>
        /// Holds one entry per object in the walked tree, in pre-order: each parent comes before
        /// its children. For a root A with children B (which has child D) and C, the order is A, B,
        /// D, C.
        /// </summary>
        private List<ItemObjectForReportViewModel> _ObjectsList;
        /// <summary>
        /// Objects List
        /// </summary>
        public List<ItemObjectForReportViewModel> ObjectsList
        {
            get => _ObjectsList;
            private set
            {
                _ObjectsList = value;
                RaisePropertyChanged(() => ObjectsList);
            }
        }

        /// <summary>
        /// The constructor sets this to Module.CheckStatusDate when UseLastExportDate is on, and to
        /// DateTime.Today otherwise.
        /// </summary>
        private DateTime? _ReportDate;
        /// <summary>
        /// Report date
        /// </summary>
        public DateTime? ReportDate
        {
            get => _ReportDate;
            set
            {
                _ReportDate = value;
                RaisePropertyChanged(() => ReportDate);
            }
        }


        private bool _UseLastExportDate;
        /// <summary>
        /// Use last export date
        /// </summary>
        public bool UseLastExportDate
        {
            get => _UseLastExportDate;
            set
            {
                _UseLastExportDate = value;
                RaisePropertyChanged(() => UseLastExportDate);
            }
        }

        private bool _ShowAdditionalInfo;
        /// <summary>
        /// Show additional info
        /// </summary>
        public bool ShowAdditionalInfo
        {
            get => _ShowAdditionalInfo;
            set
            {
                _ShowAdditionalInfo = value;
                RaisePropertyChanged(() => ShowAdditionalInfo);
                // Every assignment through this setter writes the value back to user settings, so
                // the choice persists between report openings.
                UserSettings.ReportJobPerformanceData_ShowAdditionalInfo = value;
            }
        }


        /// <summary>
        /// Only the constructor fills this list, and only for the ship module with engine craft. In
        /// every other case it stays null.
        /// </summary>
        private ObservableCollection<PMS_Counter> _MainCounterList;
        /// <summary>
        /// MainCounterList
        /// </summary>
        public ObservableCollection<PMS_Counter> MainCounterList
        {
            get => _MainCounterList;
            set
            {
                _MainCounterList = value;
                RaisePropertyChanged(() => MainCounterList);
            }
        }
        #endregion



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Object_Node">Root object</param>
        public ReportJobPerformanceData_Data(PMS_Object Object_Node)
        {
            CurrentShip = Shared.Module.CurrentShip;
            // The ship type is loaded only when the module is the company type.
            if (AppManager.CommonInfo.Module_IsTypeCompany) ShipManager.LoadShipType(CurrentShip);
            UseLastExportDate = Module.UseLastExportDate;
            // UseLastExportDate must be assigned first, because this line reads it to pick the
            // date source.
            ReportDate = UseLastExportDate ? Module.CheckStatusDate : DateTime.Today;

            setting = PMSCompanySetting.CompanySetting;
            setting?.LoadLogo();

            // The constructor assigns the backing field directly, not the property. This loads the
            // saved value without writing it straight back to user settings and without raising a
            // change notification.
            _ShowAdditionalInfo = UserSettings.ReportJobPerformanceData_ShowAdditionalInfo;

            // The list must exist before GoChildren runs, because LoadInfoForObject adds to it for
            // every visited node.
            ObjectsList = new List<ItemObjectForReportViewModel>();
            GoChildren(Object_Node);
            #region Countres list
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship &&
                AppManager.CommonInfo.Craft == CommonProgrammInfo.TypeCraft.Engine)
            {
                // The UI_Item is built with UI_TypeItem.All and a null partition, and it is passed
                // together with the flag true.
                MainCounterList = CounterManager.GetCountersWithCurrentValueForSelectPartitionOfShip(new UI_Item<UI_Partition>(UI_TypeItem.All, null), true);
            }
            #endregion
        }

        #region Load data functions

        /// <summary>
        /// Recursive bypass of the tree
        /// </summary>
        /// <param name="Object_Node">Currebt object</param>
        private void GoChildren(PMS_Object Object_Node)
        {
            // Counters are loaded before LoadInfoForObject because that method reads
            // obj.ObjectCounters to build each job's report rows.
            CounterManager.LoadCountersForObj(Object_Node, true, false);
            LoadInfoForObject(Object_Node);

            // Children are loaded only when the collection is still null, so children that are
            // already loaded are reused. An empty collection marks a leaf and ends the recursion,
            // so the recursion depth equals the tree depth.
            if (Object_Node.ObjectChildren == null) Object_Node.LoadChildren(true, false, null);
            foreach (var item in Object_Node.ObjectChildren)
            {
                GoChildren(item);
            }
        }


        /// <summary>
        /// Loading work association information
        /// </summary>
        /// <param name="obj"></param>
        private void LoadInfoForObject(PMS_Object obj)
        {
            // For each job of the object, a NextExecutingInformationForJobViewModel is loaded with
            // the object's counters. Its report rows are then gathered into one list for the
            // object.
            var Jobs = UIEntities.UI_Job.GetAllForObject(obj, true, true);

            var jobForReportVMList = new List<ItemJobCounterForReportViewModel>();
            foreach (UIEntities.UI_Job j in Jobs)
            {
                var nextExecutingInformationForJobViewModel = new NextExecutingInformationForJobViewModel();
                nextExecutingInformationForJobViewModel.Load(j,
                    false,
                    obj.ObjectCounters.Select(i => i.Counter).ToList(),
                    false);

                // A job whose view model produced no row list contributes nothing, and the loop
                // continues with the next job.
                if (nextExecutingInformationForJobViewModel.ItemJobCounterForReportVMList != null)
                    jobForReportVMList.AddRange(nextExecutingInformationForJobViewModel.ItemJobCounterForReportVMList);
            }

            // An entry is added even when no job produced rows. In that case IsEmptyJobList is
            // true, so objects without jobs still appear in the report.
            var itemObjectForReportVM = new ItemObjectForReportViewModel()
            {
                Object = obj,
                ItemJobCounterForReportVMList = jobForReportVMList,
                IsEmptyJobList = jobForReportVMList.Count == 0
            };
            ObjectsList.Add(itemObjectForReportVM);
        }
        #endregion
    }
}
