/*
 * Holds the job history record shown in a detail view and loads, on demand, the data for the
 * active detail tab: counter values by period, spares consumption or attached files.
 * SetJobHistoryRecord and the ActiveTab setter both route to LoadDetailedInfo, which picks one
 * private loader by tab. Each loader calls JobHistoryRecordService only when the record's matching
 * property is still null, so data loaded once stays on the record. Counter values and attached
 * files are then exposed through bindable properties, while spares consumption stays on the record
 * itself.
 */
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using PMSModule.ViewModels.Services.Jobs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// ViewModel для вывода детальной информации о записи о выполнении задания
    /// </summary>
    class DetailedInfoAboutJobHistoryRecordViewModel : NotificationObject
    {

        private JobHistoryDetailedInfoTabsType _ActiveTab;
        /// <summary>
        /// Loads the new tab's data before raising the change notification. Setting the same tab
        /// again still goes through LoadDetailedInfo, but the loaders return early when the data is
        /// already present.
        /// </summary>
        public JobHistoryDetailedInfoTabsType ActiveTab
        {
            get { return _ActiveTab; }
            set
            {
                _ActiveTab = value;
                OnActiveTabChanged();
                RaisePropertyChanged(() => ActiveTab);
            }
        }

        private UI.Job.UI_JobHistoryRecord _SelectedJobHistoryRecord;
        /// <summary>
        /// Assigning this directly only stores the record and notifies; it loads nothing.
        /// SetJobHistoryRecord also fills the active tab's data.
        /// </summary>
        public UI.Job.UI_JobHistoryRecord SelectedJobHistoryRecord
        {
            get { return _SelectedJobHistoryRecord; }
            set
            {
                _SelectedJobHistoryRecord = value;
                RaisePropertyChanged(() => SelectedJobHistoryRecord);
            }
        }

        private JobHistoryCounterRecordListViewModel _JobHistoryCounterRecordListVM;
        public JobHistoryCounterRecordListViewModel JobHistoryCounterRecordListVM
        {
            get { return _JobHistoryCounterRecordListVM; }
            private set
            {
                _JobHistoryCounterRecordListVM = value;
                RaisePropertyChanged(() => JobHistoryCounterRecordListVM);
            }
        }

        private ObservableCollection<DBServices.PMS_FileInfoManagedByShip> _JobHistoryRecordAttachedFiles;
        public ObservableCollection<DBServices.PMS_FileInfoManagedByShip> JobHistoryRecordAttachedFiles
        {
            get { return _JobHistoryRecordAttachedFiles; }
            private set
            {
                _JobHistoryRecordAttachedFiles = value;
                RaisePropertyChanged(() => JobHistoryRecordAttachedFiles);
            }
        }

        /// <summary>
        /// True only when a record is selected, its counter records are loaded, and there is at
        /// least one; if the counters are not loaded yet, it reports false.
        /// </summary>
        public bool HasPeriods
        {
            get { return SelectedJobHistoryRecord != null && SelectedJobHistoryRecord.JobHistoryCounterRecords!=null ? (SelectedJobHistoryRecord.JobHistoryCounterRecords.Count > 0) : false; }
        }

        /// <summary>
        /// Установка записи о выполнении задания для детального просмотра информации
        /// </summary>
        /// <param name="jobHistoryRecord">Запись о выполнении задания</param>
        public void SetJobHistoryRecord(UI.Job.UI_JobHistoryRecord jobHistoryRecord)
        {
            SelectedJobHistoryRecord = jobHistoryRecord;
            // A null record clears the counter list view model; otherwise the active tab's loader
            // runs.
            if (SelectedJobHistoryRecord == null)
            {
                JobHistoryCounterRecordListVM = null;
            }
            else
            {
                LoadDetailedInfo();
            }            
        }

        private void OnActiveTabChanged()
        {
            LoadDetailedInfo();
        }

        /// <summary>
        /// Загрузка данных о записи о выполнении задания
        /// </summary>
        public bool LoadDetailedInfo()
        {
            // Returns false when no record is selected, when the tab is not handled by the switch,
            // or when the loader found no data.
            if (SelectedJobHistoryRecord == null)
                return false;

            switch(ActiveTab)
            {
                case JobHistoryDetailedInfoTabsType.CountersValues:
                    return LoadCounterValues();

                case JobHistoryDetailedInfoTabsType.SparesConsumption:
                    return LoadSparesConsumption();

                case JobHistoryDetailedInfoTabsType.AttachedFiles:
                    return LoadAttachedFiles();
            }

            return false;
        }

        /// <summary>
        /// Загрузка списка счетчиков учета и их значений по периодам для заданной записи о выполнении задания
        /// </summary>
        private bool LoadCounterValues()
        {
            // Skips rebuilding when the current list view model was built for this same record
            // instance. The check compares references, so an equal but distinct record object is
            // rebuilt.
            if (JobHistoryCounterRecordListVM != null && ReferenceEquals(JobHistoryCounterRecordListVM.JobHistoryRecord, SelectedJobHistoryRecord))
                return true;

            // Queries the service only when counters are not on the record yet. The re-check below
            // treats a load that leaves the property null as a failure and drops any earlier list
            // view model.
            if(SelectedJobHistoryRecord.JobHistoryCounterRecords==null)
                new JobHistoryRecordService().LoadCountersValuesForJobHistoryRecord(SelectedJobHistoryRecord);

            if (SelectedJobHistoryRecord.JobHistoryCounterRecords == null)
            {
                JobHistoryCounterRecordListVM = null;
                return false;
            }

            List<JobHistoryCounterRecordBaseViewModel> counterRecords = new List<JobHistoryCounterRecordBaseViewModel>();
            if (SelectedJobHistoryRecord.JobHistoryCounterRecords != null)
            {
                foreach (var entityCounterRecord in SelectedJobHistoryRecord.JobHistoryCounterRecords)
                {
                    JobHistoryCounterRecordBaseViewModel counterRecord = new JobHistoryCounterRecordBaseViewModel(entityCounterRecord, SelectedJobHistoryRecord);
                    counterRecords.Add(counterRecord);
                }
            }
            // The new view model keeps the record it was built for, which the reference check
            // above uses on later calls.
            JobHistoryCounterRecordListVM =new JobHistoryCounterRecordListViewModel(SelectedJobHistoryRecord, counterRecords);
            return true;
        }

        /// <summary>
        /// Загрузка списка запасных частей, потребленных для заданной записи о выполнении задания
        /// </summary>
        private bool LoadSparesConsumption()
        {
            // Success here means only that the record's StoreInventoryRecords is non-null after
            // the load; no separate collection is built.
            if(SelectedJobHistoryRecord.StoreInventoryRecords==null)
                new JobHistoryRecordService().LoadSparesConsumptionForJobHistoryRecord(SelectedJobHistoryRecord);

            return SelectedJobHistoryRecord.StoreInventoryRecords != null;
        }

        /// <summary>
        /// Загрузка списка файлов, прикрепленных к записи о выполнении задания
        /// </summary>
        private bool LoadAttachedFiles()
        {
            if (SelectedJobHistoryRecord.AttachedFiles == null)
                new JobHistoryRecordService().LoadFilesAttachedToJobHistoryRecord(SelectedJobHistoryRecord);

            if (SelectedJobHistoryRecord.AttachedFiles != null)
            {
                // Copies the record's files into a new observable collection for binding. A failed
                // load sets the property to null rather than keeping the earlier collection.
                JobHistoryRecordAttachedFiles = new ObservableCollection<DBServices.PMS_FileInfoManagedByShip>(SelectedJobHistoryRecord.AttachedFiles);
                return true;
            }
            else
            {
                JobHistoryRecordAttachedFiles = null;
                return false;
            }
        }



    }


}
