/*
 * Builds the document-list report, grouped by section, for either vessel or company documents. The
 * constructor fixes the mode and the reference date first, then builds the section view, whose
 * current item drives every load. A load resolves the chosen section, or all sections of the type
 * when the "all" entry is current. It fetches the documents of that type once, then splits the
 * active ones into one container per section. The finished list replaces DocsByPartitionItems in
 * one step.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using BaseLib.Services;
using DMSModule.UI.DMS;
using DMSModule.ViewModels;
using DMSModule.ViewModels.Services.DMS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;

namespace DMSModule.Reports
{
    class ReportDocList_Data : NotifyPropertyChanged
    {
        #region *** Fields ***

        /// <summary>
        /// The function supplies the check date for vessel documents. It is called only in the
        /// constructor, so a later change in what it returns does not reach ActualDate.
        /// </summary>
        private Func<DateTime?> _getCheckDateFunc;
        #endregion //Fields

        #region *** Properties ***

        ObservableCollection<DocItem_Container> _docsByPartitionItems;
        public ObservableCollection<DocItem_Container> DocsByPartitionItems
        {
            get { return _docsByPartitionItems; }
            set { _docsByPartitionItems = value; RaisePropertyChanged(() => DocsByPartitionItems); }
        }
        DateTime? _actualDate;
        public DateTime? ActualDate
        {
            get { return _actualDate; }
            set { _actualDate = value; RaisePropertyChanged(() => ActualDate); }
        }
        bool _UseLastExportDate;
        public bool UseLastExportDate
        {
            get { return _UseLastExportDate; }
            set { _UseLastExportDate = value; RaisePropertyChanged(() => UseLastExportDate); }
        }
        bool _IsCompanyDocMode;
        public bool IsCompanyDocMode
        {
            get { return _IsCompanyDocMode; }
            set { _IsCompanyDocMode = value; RaisePropertyChanged(() => IsCompanyDocMode); }
        }

        /// <summary>
        /// Set once in the constructor. It chooses the section list, the document titles and which
        /// document service method is used.
        /// </summary>
        TypeDocumentation _docType;
        public string CompanyName
        {
            get { return AppManager.CommonInfo.CompanyName; }
        }
        DBServices.UsualEntity.Ship _CurrentShip;
        public DBServices.UsualEntity.Ship CurrentShip
        {
            get { return _CurrentShip; }
            set { _CurrentShip = value; RaisePropertyChanged(() => CurrentShip); }
        }
        ICollectionView _PartitionList;
        public ICollectionView PartitionList
        {
            get { return _PartitionList; }
            private set { _PartitionList = value; RaisePropertyChanged(() => PartitionList); }
        }
        #endregion //Properties

        #region *** Constructor ***

        public ReportDocList_Data(TypeDocumentation typeDocumentation, Func<DateTime?> getCheckDateFunc, Boolean useLastExportDate)
        {
            _getCheckDateFunc = getCheckDateFunc;
            UseLastExportDate = useLastExportDate;
            _docType = typeDocumentation;
            // Vessel mode binds the report to the module's current ship and the date from the
            // function. Company mode has no ship and uses today's date.
            if (_docType == TypeDocumentation.VesselDocuments)
            {
                IsCompanyDocMode = false;
                CurrentShip = Shared.Module.CurrentShip;
                // The function is called twice: once to test for null and once to take the value.
                // If the function is missing or returns null, ActualDate stays null.
                if (_getCheckDateFunc != null && _getCheckDateFunc() != null)
                    ActualDate = _getCheckDateFunc();
                else
                    ActualDate = null;
            }
            else
            {
                IsCompanyDocMode = true;
                CurrentShip = null;
                ActualDate = DateTime.Today;
            }
            PartitionList_Initialize();
        }
        #endregion //Constructor

        #region *** Methods ***

        private void PartitionList_Initialize()
        {
            PartitionList = new ListCollectionView(new PartitionService().GetByDocumentType_Items(_docType));
            // Changing the selected section reloads the report; the first load is for the
            // section selected from the start.
            PartitionList.CurrentChanged += PartitionList_CurrentChanged;
            Filters_PropertyChanged();
        }
        private void PartitionList_CurrentChanged(object sender, EventArgs e)
        {
            Filters_PropertyChanged();
        }

        private void Filters_PropertyChanged()
        {
            LoadReportData();
        }

        public void LoadReportData()
        {
            ObservableCollection<DocItem_Container> dataForReport = new ObservableCollection<DocItem_Container>();
            // Reads the backing field directly. A current item that is not a section entry ends
            // the load and keeps the previous result.
            if (!(_PartitionList.CurrentItem is global::UI.UI_Item<UI_Partition> currItem)) return;
            List<UI_Partition> selectedPartition = new List<UI_Partition>();
            // Type All marks the "all sections" entry, which is expanded to every section of this
            // document type.
            if (currItem.Type == global::UI.UI_TypeItem.All)
            {
                selectedPartition = new PartitionService().GetByDocumentType(_docType);
            }
            else
                selectedPartition.Add(currItem.ItemObject);

            // Document titles are fetched once per load and shared by all sections; the ship and
            // ActualDate are fixed at construction, so reloads vary only by section.
            var docTitles = new DocumentTitleService().GetAllOfType(_docType);
            List<UI_Document> docs;
            if (_docType == TypeDocumentation.VesselDocuments)
                docs = new DocumentService().GetAllForShip(docTitles, _CurrentShip, ActualDate);
            else
                docs = new DocumentService().GetAllForCompany(docTitles, ActualDate);

            foreach (UI_Partition partition in selectedPartition)
            {
                var container = new DocItem_Container(partition);

                // Only active documents whose title belongs to this section are copied. For
                // example, with sections 1 and 2 and active documents only in section 1, section 2
                // still gets a container, and its list is empty.
                docs.Where(l => l.IsActive && l.DocumentTitle.IdPartition == partition.Id).ToList().ForEach(x => container.DocumentItems.Add(x));

                dataForReport.Add(container);
            }

            // Assigning the new collection raises one change notification for the whole report.
            DocsByPartitionItems = dataForReport;
        }


        /// <summary>
        /// Holds one section and its documents for the report; items are added by the loader after
        /// construction.
        /// </summary>
        internal class DocItem_Container : NotifyPropertyChanged
        {
            ObservableCollection<UI_Document> _DocumentItems;
            public ObservableCollection<UI_Document> DocumentItems
            {
                get { return _DocumentItems; }
                set { _DocumentItems = value; RaisePropertyChanged(() => DocumentItems); }
            }
            /// <summary>
            /// Computed from the current count on every read; it raises no change notification of
            /// its own when items are added.
            /// </summary>
            public Boolean IsEmptyItems { get { return _DocumentItems.Count == 0 ? true : false; } }
            UI_Partition _Partition;
            public UI_Partition Partition
            {
                get { return _Partition; }
                set { _Partition = value; RaisePropertyChanged(() => Partition); }
            }

            public DocItem_Container(UI_Partition partition)
            {
                Partition = partition;
                DocumentItems = new ObservableCollection<UI_Document>();
                RefreshProperties();
            }
        }
        #endregion //Methods
    }
}
