/*
 * Builds the data for the change-document report, one row per document, each carrying the changes
 * made within the report period. The partition list is a collection view over the sections. Its
 * current item picks one section, or every section when the "all" entry is current. The first load
 * runs during construction, and the report reloads on each change of that item, using the dates of
 * the shared Period. The result replaces DocumentItems in a single step.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using BaseLib.Services;
using DMSModule.Reports.SMS;
using DMSModule.UI.SMS;
using DMSModule.ViewModels.Services.SMS;
using ReportsHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Data;

namespace DMSModule.Reports
{
    /// <summary>
    /// Receives the period and a monthly-period module setting through its base; the partition list
    /// is built only after that base call has run.
    /// </summary>
    internal class ReportChangeDocument_Data : IReportDataForPeriod
    {
        #region *** Fields ***
        ObservableCollection<DocumentItemViewModel> _DocumentItems;
        public ObservableCollection<DocumentItemViewModel> DocumentItems
        {
            get { return _DocumentItems; }
            set { _DocumentItems = value; RaisePropertyChanged(() => DocumentItems); }
        }

        public string CompanyName
        {
            get { return AppManager.CommonInfo.CompanyName; }
        }

        ICollectionView _PartitionList;
        public ICollectionView PartitionList
        {
            get { return _PartitionList; }
            private set { _PartitionList = value; RaisePropertyChanged(() => PartitionList); }
        }
        #endregion //Fields

        #region *** Constructor and Init***


        /// <summary>
        /// The base call runs before PartitionList_Initialize, so Period is already in place when
        /// the first load happens.
        /// </summary>
        public ReportChangeDocument_Data(Period period)
            : base(period, Shared.ModuleSettings.ReportPeriodMounth)

        {
            PartitionList_Initialize();
        }

        #endregion //Constructor

        #region *** Methods ***
        /// <summary>
        /// Both dates must have values, because each is read with .Value for every document. If the
        /// current item is not a section entry, the method returns early and the previous
        /// DocumentItems stays in place.
        /// </summary>
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
            ObservableCollection<DocumentItemViewModel> dataForReport = new ObservableCollection<DocumentItemViewModel>();

            if (!(PartitionList.CurrentItem is global::UI.UI_Item<UI_SmsPartition> currItem)) return;
            List<UI_SmsPartition> selectedPartition = new List<UI_SmsPartition>();
            // Type All is the "all sections" entry and expands to every section.
            if (currItem.Type == global::UI.UI_TypeItem.All)
            {
                // For the "all" entry, the section list comes from the service, not from the
                // view's own items.
                selectedPartition = new SmsPartitionService().GetAll();
            }
            else
                selectedPartition.Add(currItem.ItemObject);

            foreach (UI_SmsPartition partition in selectedPartition)
            {
                // Documents are fetched separately for each section, so a document appears under
                // every section whose service lookup returns it.
                var docs = new SmsDocumentService().GetAllByPartition(partition.Id);

                foreach (UI_SmsDocument docItem in docs)
                {
                    DocumentItemViewModel item = new DocumentItemViewModel(docItem);
                    // Only the changes whose dates fall between DateFrom and DateTo are attached;
                    // a document with no such changes is still added to the report.
                    item.ChangeItems = new SmsChangeDocumentService().GetAllByIdDoc(docItem.Id, DateFrom.Value, DateTo.Value);
                    // This flag is set once, here; it is not recomputed if ChangeItems is replaced
                    // later.
                    item.IsEmptyChangeItems = item.ChangeItems.Count == 0 ? true : false;
                    dataForReport.Add(item);
                }
            }

            // The finished collection is assigned in one step, so bound views get one property
            // change rather than one per added row.
            DocumentItems = dataForReport;
        }
        private void PartitionList_Initialize()
        {
            // Subscribing after the view is built means the first load comes from the explicit
            // call below, not from the event.
            PartitionList = new ListCollectionView(new SmsPartitionService().GetAll_Items());
            PartitionList.CurrentChanged += PartitionList_CurrentChanged;
            Filters_PropertyChanged();
        }
        private void PartitionList_CurrentChanged(object sender, EventArgs e)
        {
            Filters_PropertyChanged();
        }
        private void Filters_PropertyChanged()
        {
            // While no Period exists, nothing is loaded and DocumentItems keeps its value.
            if (Period == null)
                return;
            this.LoadReportData(Period.DateFrom.Value, Period.DateTo.Value);
        }
        #endregion //Methods
    }
}
