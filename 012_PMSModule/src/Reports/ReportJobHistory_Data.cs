/*
 * Supplies the data bound by the job-history report. The constructor gathers the current ship, the
 * company logo setting, the root object and the crew-rank filter list, and creates a
 * LoadingReportDataViewModel whose worker is Load. DisplayDataCommand starts that loader.
 * _LoadReportData then recalculates history statuses for the ship over the period and flattens the
 * object tree. It fetches each object's records for the chosen rank and only then publishes them
 * through ObjectsList. Errors are logged and returned as false, and the load can stop between
 * objects.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels.Services;
using PMSModule.UI.CompanySettings;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance;
using ReportsHelper;
using ReportsHelper.ReportsFormType;
using Shared;
using UI;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace PMSModule.Reports
{
    internal class ReportJobHistory_Data : IReportDataForPeriod
    {
        #region Properties

        /// <summary>
        /// Only starts the loader; the report rows come from Load.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand DisplayDataCommand { get; private set; }

        #region Period
        /// <summary>
        /// Read straight from Period; _LoadReportData raises both so bound headers show the dates
        /// of the current run.
        /// </summary>
        public DateTime? DateFrom
        {
            get { return Period.DateFrom; }
        }
        public DateTime? DateTo
        {
            get { return Period.DateTo; }
        }
        #endregion

        private Ship _CurrentShip;
        public Ship CurrentShip
        {
            get { return _CurrentShip; }
            set
            {
                _CurrentShip = value;
                RaisePropertyChanged(() => CurrentShip);
            }
        }

        #region Setting
        /// <summary>
        /// May be null when no company setting exists, and Logo then yields null through the
        /// null-conditional access.
        /// </summary>
        private UI_CompanySetting setting;
        public UI_File<PMS_CompanySettingLogoFileInfo> Logo
        {
            get { return setting?.Logo; }
        }

        public string CompanyName
        {
            get { return BaseLib.AppManager.CommonInfo.CompanyName; }
        }
        #endregion

        #region Джоб
        private PMS_Object Object_Node;

        public string MainObjectName
        {
            get { return Object_Node.ResultName; }
        }
        #endregion

        #region Результат
        /// <summary>
        /// Set to null at the start of a load and replaced only by the fully filled list, so
        /// bindings never see a half-built list.
        /// </summary>
        private ObservableCollection<ItemObjectsHistoryJobForReportViewModel> _ObjectsList;
        public ObservableCollection<ItemObjectsHistoryJobForReportViewModel> ObjectsList
        {
            get
            {
                return _ObjectsList;
            }
            private set
            {
                _ObjectsList = value;
                RaisePropertyChanged(() => ObjectsList);
            }
        }
        #endregion

        #region Responsible
        /// <summary>
        /// Null while ResponsibleList is unset, or when its current item is not a
        /// UI_Item&lt;UI_Rank&gt;.
        /// </summary>
        public UI_Item<UI_Rank> Responsible
        {
            get { return ResponsibleList != null ? (ResponsibleList.CurrentItem as UI_Item<UI_Rank>) : null; }
        }
        private System.ComponentModel.ICollectionView _ResponsibleList;

        public System.ComponentModel.ICollectionView ResponsibleList
        {
            get { return _ResponsibleList; }
            private set { _ResponsibleList = value; RaisePropertyChanged(() => ResponsibleList); }
        }
        #endregion

        #region Report
        /// <summary>
        /// Set to true on the first load and not reset in this class.
        /// </summary>
        private bool _ShowReport;

        public bool ShowReport
        {
            get { return _ShowReport; }
            private set
            {
                _ShowReport = value;
                RaisePropertyChanged(() => ShowReport);
            }
        }

        /// <summary>
        /// The form's OnClosing calls StopLoadingData on this instance.
        /// </summary>
        public LoadingReportDataViewModel LoadingReportDataVM { get; private set; }
        #endregion

        #endregion

        #region Init
        public ReportJobHistory_Data(PMS_Object object_Node, Period period)
            : base(period, ModuleSettings.ReportPeriodMounth)
        {
            CurrentShip = Shared.Module.CurrentShip;
            // The ship type is loaded only in a company-type module.
            if (AppManager.CommonInfo.Module_IsTypeCompany) ShipManager.LoadShipType(CurrentShip);

            setting = PMSCompanySetting.CompanySetting;
            if (setting != null)
                setting.LoadLogo();

            Object_Node = object_Node;

            DisplayDataCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnDisplayData);
            ResponsibleList_Initialize();

            //Основной загрузчик
            LoadingReportDataVM = new LoadingReportDataViewModel(this.Load);
        }

        /// <summary>
        /// Adds nodes depth-first, each parent before its children. Example: root R with children A
        /// (child A1) and B gives the list R, A, A1, B.
        /// </summary>
        private void GoChildren(PMS_Object objNode, ObservableCollection<ItemObjectsHistoryJobForReportViewModel> objList)
        {
            var NodeItem = new ItemObjectsHistoryJobForReportViewModel();
            NodeItem.Object = objNode;
            objList.Add(NodeItem);

            // Children are loaded only when the collection is null; an already loaded empty
            // collection is not reloaded.
            if (objNode.ObjectChildren == null)
                objNode.LoadChildren(true, false, null);
            foreach (PMS_Object itemChild in objNode.ObjectChildren)
            {
                GoChildren(itemChild, objList);
            }
        }

        private void ResponsibleList_Initialize()
        {
            var source = RankService.GetCrewRanks_UIItems_WithAllItem();
            // Wrapped in a ListCollectionView so Responsible can read the selected rank from
            // CurrentItem.
            ResponsibleList = new ListCollectionView(source);
        }
        #endregion

        #region Methods
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
        }
        private void OnDisplayData()
        {
            LoadingReportDataVM.LoadData();
        }
        private void _LoadReportData(DateTime? DateFrom, DateTime? DateTo, DoWorkEventArgs e)
        {
            // Showing the report and clearing the rows first makes the view show an empty report
            // while data loads.
            ShowReport = true;
            ObjectsList = null;
            RaisePropertyChanged(() => this.DateFrom);
            RaisePropertyChanged(() => this.DateTo);
            RaisePropertyChanged(() => this.Responsible);

            //Подготавливаем данные
            PMS_JobHistoryRecord.CalculateStatus(Shared.Module.CurrentShipId, DateFrom.Value, DateTo.Value);

            //Загрузка информации
            var list = new ObservableCollection<ItemObjectsHistoryJobForReportViewModel>();
            // The whole tree is flattened before any history query, so cancellation below is
            // checked once per object.
            GoChildren(Object_Node, list);

            foreach (var item in list)
            {
                // On cancellation the method returns before ObjectsList is assigned, so the rows
                // stay null.
                if (!LoadingReportDataVM.IsContinueLoadData(e)) { return; }

                // A selected item whose ItemObject is null passes a null rank, so no responsible
                // filter is given to the query.
                var jobHistoryRecords = PMS_JobHistoryRecord.GetHistoryForObjectByPeriod(item.Object.Id, DateFrom.Value, DateTo.Value, Responsible.ItemObject != null ? Responsible.ItemObject.GetEntity() : null);
                item.JobHistoryRecordList = new ObservableCollection<PMS_JobHistoryRecord>(jobHistoryRecords);
                item.IsEmptyJobHistoryList = jobHistoryRecords.Count == 0 ? true : false;
            }

            ObjectsList = list;
        }

        /// <summary>
        /// Returns true after a normal or cancelled run. Any exception, including
        /// InvalidOperationException from a period date with no value, is logged and turned into
        /// false.
        /// </summary>
        private bool Load(DoWorkEventArgs e)
        {
            try
            {
                _LoadReportData(Period.DateFrom.Value, Period.DateTo.Value, e);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in Load Report!");
                return false;
            }
        }
        #endregion
    }
}
