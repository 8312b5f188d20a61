/*
 * Holds, for a report, one PMS object together with its job history records and a flag for an
 * empty history, raising change notifications for both so that bound views refresh when either is
 * replaced.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    internal class ItemObjectsHistoryJobForReportViewModel : NotificationObject
    {
        #region  Fields  
        ObservableCollection<PMS_JobHistoryRecord> _JobHistoryRecordList;
        /// <summary>
        /// Set by callers; nothing here derives it from the list, so it must be kept in step with
        /// JobHistoryRecordList by whoever fills it.
        /// </summary>
        bool _IsEmptyJobHistoryList;
        #endregion

        #region  Constructor and Init  
        public ItemObjectsHistoryJobForReportViewModel()
        {

        }
        #endregion

        #region Properties
        /// <summary>
        /// Plain auto-property with no change notification, so bindings do not refresh if it is
        /// reassigned after the view reads it.
        /// </summary>
        public PMS_Object Object{get;set;}

        public ObservableCollection<PMS_JobHistoryRecord> JobHistoryRecordList
        {
            get { return _JobHistoryRecordList; }
            set
            {
                _JobHistoryRecordList = value;
                RaisePropertyChanged(() => JobHistoryRecordList);               
            }
        }

        public bool IsEmptyJobHistoryList
        {
            get { return _IsEmptyJobHistoryList; }
            set
            {
                _IsEmptyJobHistoryList = value;
                RaisePropertyChanged(() => IsEmptyJobHistoryList);
            }
        }
        #endregion
    }
}
