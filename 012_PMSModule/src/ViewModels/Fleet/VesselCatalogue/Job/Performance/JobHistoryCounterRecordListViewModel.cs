/*
 * Pairs one job history record with an optional list of counter-record view models so a view can
 * bind to both. The constructor sets both values once, and the private setters raise change
 * notifications. Type is read straight from the record.
 */
using DBServices.PMS;
using PMSModule.UI.Job;
using System.Collections.Generic;
using System.Windows.Data;
using Microsoft.Practices.Prism.ViewModel;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    public class JobHistoryCounterRecordListViewModel: NotificationObject
    {
        #region entities
        private UI_JobHistoryRecord _JobHistoryRecord;
        public UI_JobHistoryRecord JobHistoryRecord
        {
            get { return _JobHistoryRecord; }
            private set
            {
                _JobHistoryRecord = value;
                RaisePropertyChanged(() => JobHistoryRecord);
            }
        }
        private ListCollectionView _JobHistoryCounterRecords;
        public ListCollectionView JobHistoryCounterRecords
        {
            get { return _JobHistoryCounterRecords; }
            private set
            {
                _JobHistoryCounterRecords = value;
                RaisePropertyChanged(() => JobHistoryCounterRecords);
            }
        }
        #endregion
        /// <summary>
        /// Reads through JobHistoryRecord, so it throws a NullReferenceException if the constructor
        /// was given a null record.
        /// </summary>
        public JobHistRecordType Type 
        { 
            get { return JobHistoryRecord.RecordType; } 
        }

        public JobHistoryCounterRecordListViewModel(UI_JobHistoryRecord jobHistoryRecord, 
                    List<JobHistoryCounterRecordBaseViewModel> jobHistoryCounterRecordVMList)
        {
            JobHistoryRecord = jobHistoryRecord;
            // When the list is null, JobHistoryCounterRecords stays null; the base view model's
            // IsValid treats that case as valid.
            if(jobHistoryCounterRecordVMList != null)
            JobHistoryCounterRecords = new ListCollectionView(jobHistoryCounterRecordVMList);
        }
    }
}
