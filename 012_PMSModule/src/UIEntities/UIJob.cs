/*
 * Wraps the persistence entities for template jobs, their periods and job history records in types
 * that implement UI_IJob and UI_IJobPeriod. Two static managers pick the template or catalogue
 * class by the exact runtime type of the owner. UI_TJob loads its periods through LoadPeriods,
 * which refills PeriodList and the base Periods list with the same objects and clears the cached
 * period-type list. UI_JobHistoryRecord pairs a job's periods with history counter records in
 * CounterValueWithPeriodList. The pairs are built either from stored history or as new records
 * seeded with current counter values or today's date.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DBServices;
using DBServices.PMS;
using PMSModule.UI;
using DBServices.EDM;

namespace PMSModule.UIEntities
{
    /// <summary>
    /// Dispatch compares GetType() for equality, so only the exact types PMS_TObject and PMS_Object
    /// match and their subclasses do not.
    /// </summary>
    public static class UI_IJob_Manager
    {
        /// <summary>
        /// Precondition: the owner must be exactly PMS_TObject (giving a template job) or
        /// PMS_Object (giving a catalogue job) and must implement IChangingEntity. For any other
        /// owner, newJob is still null when the Id is assigned.
        /// </summary>
        public static UI_IJob CreateIJobForObjectOwner(PMS_IChangingEntityExpansion owner)
        {
            UI_IJob newJob = null;
            if (owner.GetType() == typeof(PMS_TObject)) newJob = new UI_TJob();
            if(owner.GetType() == typeof(PMS_Object) )newJob = new UI_Job();
            newJob.IdOwnerObject = ((IChangingEntity)owner).Id;
            return newJob;
        }

        /// <summary>
        /// Returns a new instance of the same concrete class, built from the stored record by Id.
        /// Unsaved edits on sourceJob are not carried over, and a job of any other type gives null.
        /// </summary>
        public static UI_IJob Reload(UI_IJob sourceJob)
        {
            if (sourceJob.GetType() == typeof(UI_TJob)) return new UI_TJob(sourceJob.Id);
            if (sourceJob.GetType() == typeof(UI_Job)) return new UI_Job(sourceJob.Id);
            return null;
        }

        /// <summary>
        /// Template owners go through the interface overload of GetAllForTObject, which ignores
        /// onlyWithConfirmedState. Catalogue owners pass the flag through, and an owner of any
        /// other type gives null.
        /// </summary>
        public static ObservableCollection<UI_IJob> GetAllForObjectOwner(PMS_IChangingEntityExpansion owner,bool onlyWithConfirmedState)
        {
            if (owner.GetType() == typeof(PMS_TObject)) return UI_TJob.GetAllForTObject(owner as PMS_TObject);
            if (owner.GetType() == typeof(PMS_Object)) return UI_Job.GetAllForObject(owner as PMS_Object,false,onlyWithConfirmedState);
            return null;
        }
    }


    public static class UI_IJobPeriod_Manager
    {
        /// <summary>
        /// Same exact-type dispatch as CreateIJobForObjectOwner. The owner job must be exactly
        /// UI_TJob or UI_Job, otherwise newJobPeriod is still null when IdOwnerJob is set.
        /// </summary>
        public static UI_IJobPeriod CreateIJobPeriodForJobOwner(UI_IJob ownerJob)
        {
            UI_IJobPeriod newJobPeriod = null;
            if (ownerJob.GetType() == typeof(UI_TJob)) newJobPeriod = new UI_TJobPeriod();
            if (ownerJob.GetType() == typeof(UI_Job)) newJobPeriod = new UI_JobPeriod();
            newJobPeriod.IdOwnerJob = ownerJob.Id;
            return newJobPeriod;
        }
    }

    /// <summary>
    /// Template period adapter. Members about a concrete object counter return fixed values:
    /// IdObjCounter is null and drops writes, CounterName is null and IsCounterMaket is false. The
    /// counter type name and unit are read from CounterType.
    /// </summary>
    public class UI_TJobPeriod : PMS_TJobPeriod, UI_IJobPeriod
    {
        /// <summary>
        /// Calendar wrappers are created lazily from the base values on first read and then reused.
        /// </summary>
        private UI_JobDatePeriod _CalendarPeriod;
        private UI_JobDateNotification _CalendarNotification;

        #region UI_IJobPeriod Members

        /// <summary>
        /// Maps the generic owner id onto IdTJob. The setter raises the notification under the name
        /// IdOwnerJob.
        /// </summary>
        public int IdOwnerJob
        {
            get
            {

                return base.IdTJob;
            }
            set
            {
                base.IdTJob = value;
                base.RaisePropertyChanged(() => this.IdOwnerJob);
            }
        }

        public UI_JobDatePeriod CalendarPeriod
        {
            get
            {
                // The wrapper is created once. If base.CalendarPeriod is replaced later, the
                // property keeps returning the first wrapper.
                if (_CalendarPeriod == null) _CalendarPeriod = new UI_JobDatePeriod(base.CalendarPeriod);
                return _CalendarPeriod;
            }
        }

        public UI_JobDateNotification CalendarNotification
        {
            get
            {
                if (_CalendarNotification == null) _CalendarNotification = new UI_JobDateNotification(base.CalendarNotification);
                return _CalendarNotification;
            }
        }

        public int? IdObjCounter
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public string CounterName
        {
            get { return null; }
        }

        /// <summary>
        /// A template period is itself the template: it never takes values from one.
        /// </summary>
        public bool IsUseTemplate { get { return false; } }

        public string CounterTypeName
        {
            get
            {
                // Gives null rather than throwing when no counter type is attached.
                return base.CounterType == null ? null : base.CounterType.Name ; 
            }
        }

        public bool IsCounterMaket
        {
            get { return false; }
        }

        public string Unit
        {
            get { return base.CounterType == null ? null : base.CounterType.Unit; }
        }
        #endregion

        public UI_TJobPeriod() : base() { }
        public UI_TJobPeriod(int id) : base(id) { }
        private UI_TJobPeriod(object entity, MainContext context) : base(entity, context) { }
        private UI_TJobPeriod(object entity) : base(entity) { }

        /// <summary>
        /// When a context is given, it is passed to each wrapper through the (entity, context)
        /// constructor. Otherwise the entity-only constructor is used.
        /// </summary>
        public static ObservableCollection<UI_TJobPeriod> GetAllForJob(PMS_TJob job, MainContext Context = null)
        {
            ObservableCollection<UI_TJobPeriod> result = new ObservableCollection<UI_TJobPeriod>();
            foreach (var item in PMS_TJobPeriod.getAllForJob(job, Context))
            {
                 
                var uiItem = Context == null ? new UI_TJobPeriod(item) : new UI_TJobPeriod(item, Context);
                
                result.Add(uiItem);
            }
            return result;
        }


        /// <summary>
        /// A non-calendar period resets its numeric Period and Notification to 0. A calendar period
        /// resets through the calendar wrappers, which are created at this point if they were never
        /// read.
        /// </summary>
        public void SetDefaultValue()
        {
            if (base.IsCalendarPeriod == false)
            {
                base.Period = 0; 
                base.Notification = 0;
            }
            else
            {
                this.CalendarPeriod.SetZero();
                this.CalendarNotification.SetZero();
            }
        }


        #region UI_IJobPeriodMembers
        /// <summary>
        /// Explicit implementations that forward to the base entity. They are reachable only
        /// through a UI_IJobPeriod reference.
        /// </summary>
        decimal? UI_IJobPeriod.Period
        {
            get
            {
                return base.Period;
            }
            set
            {
                base.Period = value;
            }
        }

        decimal? UI_IJobPeriod.Notification
        {
            get
            {
                return base.Notification;
            }
            set
            {
                base.Notification = value;
            }
        }

        SpecialUnitValue? UI_IJobPeriod.SpecialUnit
        {
            get
            {
                return base.SpecialUnit;
            }
        }

        int? UI_IJobPeriod.IdCounterType
        {
            get
            {
                return base.IdCounterType;
            }
            set
            {
                base.IdCounterType = value;
            }
        }

        bool UI_IJobPeriod.IsCalendarPeriod
        {
            get { return base.IsCalendarPeriod; }
        }

        /// <summary>
        /// Called by UI_TJob.SetPeriodsForAdding on each period before it is added to Periods.
        /// </summary>
        void UI_IJobPeriod.ProcessingBeforSaving()
        {
            base.ProcessingBeforSaving();
        }
        #endregion
    }

    /// <summary>
    /// Template job adapter over PMS_TJob. Responsible and note members return null and drop
    /// writes, and the type and rank names are read null-safely from the related entities.
    /// </summary>
    public class UI_TJob : PMS_TJob, UI_IJob
    {
        /// <summary>
        /// Cache of period-type items, built from the loaded periods. Null means not built yet.
        /// </summary>
        private List<UI_JobPeriodType<UI_TJobPeriod>> _PeriodTypeList;
        #region UI_IJob members

        /// <summary>
        /// A template job is itself the template: it never takes values from one.
        /// </summary>
        public bool IsUseTemplate { get { return false; } }

        /// <summary>
        /// Maps the generic owner id onto IdTObject.
        /// </summary>
        public int IdOwnerObject
        {
            get { return base.IdTObject; }
            set
            {
                base.IdTObject = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IdOwnerObject"));
            }
        }

        /// <summary>
        /// ЦПП Должности ответственного сотрудника
        /// </summary>
        public int? IdResponsible
        {
            get
            {
                // Template jobs carry no responsible position: reads give null and writes are
                // dropped.
                return null;
            }
            set
            {
                
            }
        }


        public string Note
        {
            get
            {
                // Reads give null and writes are dropped.
                return null;
            }
            set
            {
                
            }
        }

        public string JobTypeName
        {
            get { return base.JobType == null ? null : base.JobType.Name; }
        }

        public string ResponsibleRankName
        {
            get { return base.ResponsibleRank == null ? null : base.ResponsibleRank.Name; }
        }

        /// <summary>
        /// Forwards to the base property unchanged.
        /// </summary>
        public override int? IdJobType { get => base.IdJobType; set => base.IdJobType = value; }
        #endregion

        /// <summary>
        /// Список периодичностей
        /// </summary>
        public ObservableCollection<UI_TJobPeriod> PeriodList { get; set; }

        /// <summary>
        /// Список перодичностей  в виде ViewModel
        /// </summary>
        public ObservableCollection<UI_IJobPeriod> IPeriodList
        {
            // Builds a new collection on every read and holds the same period objects. Adding or
            // removing items there does not change PeriodList, but editing an item does. The
            // result is null until periods are loaded.
            get
            {
                if (PeriodList == null) return null;
                ObservableCollection<UI_IJobPeriod> result = new ObservableCollection<UI_IJobPeriod>();
                foreach (UI_TJobPeriod item in PeriodList)
                    result.Add(item);
                return result;
            }
        } 

        public List<UI_JobPeriodTypeCheckedItem> PeriodTypeList { 
            get 
            {
                // Built once per load from the first non-null IPeriodList. LoadPeriods clears this
                // cache and raises the change notification.
                if (_PeriodTypeList == null) generateJobPeriodTypeList();
                // When IPeriodList is null, nothing is cached, so an empty list comes back and the
                // build is retried on the next read. Otherwise a fresh copy of the cached items is
                // returned on each read.
                if (_PeriodTypeList == null) return new List<UI_JobPeriodTypeCheckedItem>();
                return new List<UI_JobPeriodTypeCheckedItem>(_PeriodTypeList.Cast<UI_JobPeriodTypeCheckedItem>()); 
            }             
        }

        #region constructore
        public UI_TJob() : base() { }

        public UI_TJob(int id) : base(id) { }
        
        private UI_TJob(object entity) : base(entity) { }
        #endregion

        #region Static methods

        /// <summary>
        /// Spares are defined on each wrapper only when LoadWithTJobSpares is set, matching what
        /// the loader was asked to fetch.
        /// </summary>
        public static ObservableCollection<UI_TJob> GetAllForTObject(PMS_TObject tObject, bool LoadWithFullInfo,bool LoadWithTJobSpares=false, bool LoadWithTJobFiles = false)
        {
            ObservableCollection<UI_TJob> result = new ObservableCollection<UI_TJob>();

            foreach (var item in PMS_TJob.getAllForTObject(tObject, LoadWithFullInfo, false, LoadWithTJobSpares, LoadWithTJobFiles))
            {
                UI_TJob newTJob = new UI_TJob(item);
                if (LoadWithTJobSpares) newTJob.DefineSparesProperty();
                result.Add(newTJob);
            }
            return result;
        }

        /// <summary>
        /// Interface-typed overload used by UI_IJob_Manager. It loads with every optional flag off.
        /// </summary>
        public static ObservableCollection<UI_IJob> GetAllForTObject(PMS_TObject tObject)
        {
            ObservableCollection<UI_IJob> result = new ObservableCollection<UI_IJob>();

            foreach (var item in PMS_TJob.getAllForTObject(tObject, false, false, false, false))
            {
                result.Add(new UI_TJob(item));
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Загрузить перодичность
        /// </summary>
        /// <param name="loadFullInfo">Загружать всю информацию</param>
        /// <param name="loadInJobContext">Грузить внутри данного контекста</param>
        public void LoadPeriods(bool loadFullInfo, bool loadInJobContext)
        {
            // Order matters. PeriodList is replaced first, then the type cache is cleared so the
            // next PeriodTypeList read rebuilds it from the new periods. The base Periods list is
            // refilled with the same objects, and the notifications follow.
            PeriodList = loadInJobContext ? UI_TJobPeriod.GetAllForJob(this, _context) : UI_TJobPeriod.GetAllForJob(this);
            _PeriodTypeList = null;
            // Periods holds the same instances as PeriodList, so edits made through the UI objects
            // are what the base entity holds.
            Periods = new List<PMS_TJobPeriod>(PeriodList.Cast<PMS_TJobPeriod>());
            OnPropertyChanged(new PropertyChangedEventArgs("PeriodList"));
            OnPropertyChanged(new PropertyChangedEventArgs("IPeriodList"));
            OnPropertyChanged(new PropertyChangedEventArgs("PeriodTypeList"));
        }

        /// <summary>
        /// Replaces Periods entirely. Each period runs its pre-save processing before it is added,
        /// and an item that is not a PMS_TJobPeriod is added as null.
        /// </summary>
        public void SetPeriodsForAdding(List<UI_IJobPeriod> periodsForAdding )
        {
            Periods = new List<PMS_TJobPeriod>();
            foreach (UI_IJobPeriod periodItem in periodsForAdding)
            {
                periodItem.ProcessingBeforSaving();
                Periods.Add(periodItem as PMS_TJobPeriod );
            }
        }
        /// <summary>
        /// Does nothing while periods are not loaded. Each item comes from PeriodList, so the cast
        /// to UI_TJobPeriod holds.
        /// </summary>
        private void generateJobPeriodTypeList()
        {
            if (IPeriodList == null) return;
            this._PeriodTypeList = new List<UI_JobPeriodType<UI_TJobPeriod>>();
            foreach (UI_TJobPeriod item in IPeriodList)
            {
                this._PeriodTypeList.Add(new UI_JobPeriodType<UI_TJobPeriod>(item));
            }
        }

        /// <summary>
        /// Cast is applied to every element, so an element that is not a PMS_TJobPeriod throws
        /// InvalidCastException, and a null list throws ArgumentNullException.
        /// </summary>
        public bool Save(List<UI_IJobPeriod> periodsForAdding, List<UI_IJobPeriod> periodsForDeleting)
        {
            return base.Save(periodsForAdding.Cast<PMS_TJobPeriod>().ToList(), periodsForDeleting.Cast<PMS_TJobPeriod>().ToList()); 
        }

        /// <summary>
        /// Same conversion as the two-list overload. The catalogue period lists are passed to the
        /// base save unchanged.
        /// </summary>
        public bool Save(List<UI_IJobPeriod> periodsForAdding, List<UI_IJobPeriod> periodsForDeleting, List<PMS_JobPeriod> periodsForAddingToCatalogue, List<PMS_JobPeriod> periodsForDeletingFromCatalogue)
        {
            return base.Save(periodsForAdding.Cast<PMS_TJobPeriod>().ToList(), periodsForDeleting.Cast<PMS_TJobPeriod>().ToList(),periodsForAddingToCatalogue,periodsForDeletingFromCatalogue);
        }



        #region Р Е А Л И З А Ц И Я           И Н Т Е Р Ф Е Й С О В




        #region UI_IJob  Р Е А Л И З А Ц И Я           И Н Т Е Р Ф Е Й С О В


        /// <summary>
        /// Explicit UI_IJob members that forward each read and write to the base entity.
        /// </summary>
        string UI_IJob.Description
        {
            get
            {
                return base.Description;
            }
            set
            {
                base.Description = value;
            }
        }

        int? UI_IJob.IdResponsibleRank
        {
            get
            {
                return base.IdResponsibleRank;
            }
            set
            {
                base.IdResponsibleRank = value;
            }
        }

        string UI_IJob.InstructionRef
        {
            get
            {
                return base.InstructionRef;
            }
            set
            {
                base.InstructionRef = value;
            }
        }

        string UI_IJob.Instruction
        {
            get
            {
                return base.Instruction;
            }
            set
            {
                base.Instruction = value;
            }
        }

        string UI_IJob.AdditionalInfo
        {
            get
            {
                return base.AdditionalInfo;
            }
            set
            {
                base.AdditionalInfo = value;
            }
        }

        int? UI_IJob.NormPerformance
        {
            get
            {
                return base.NormPerformance;
            }
            set
            {
                base.NormPerformance = value;
            }
        }

        bool? UI_IJob.IsOneTime
        {
            get
            {
                return base.IsOneTime;
            }
            set
            {
                base.IsOneTime = value;
            }
        }

        bool? UI_IJob.IsSupervised
        {
            get
            {
                return base.IsSupervised;
            }
            set
            {
                base.IsSupervised = value;
            }
        }

        bool? UI_IJob.IsInMonitoring
        {
            get
            {
                return base.IsInMonitoring;
            }
            set
            {
                base.IsInMonitoring = value;
            }
        }

        string UI_IJob.ShortNameForMonitoring
        {
            get
            {
                return base.ShortNameForMonitoring;
            }
            set
            {
                base.ShortNameForMonitoring = value;
            }
        }

        /// <summary>
        /// Read-only through the interface.
        /// </summary>
        bool UI_IJob.IsReplacement
        {
            get
            {
                return base.IsReplacement;
            }
        }

        PMS_JobType UI_IJob.JobType
        {
            get
            {
                return base.JobType;
            }
            set
            {
                base.JobType = value;
            }
        }



        #endregion


        #endregion

    }

    /// <summary>
    /// Клон JobHistoryRecord только предназначен для использования во ViewModel
    /// </summary>
    public class UI_JobHistoryRecord : PMS_JobHistoryRecord
    {
        /// <summary>
        /// Pairs of job period and counter value for this record. It stays null until one of the
        /// generate methods or the setter assigns it.
        /// </summary>
        private ObservableCollection<UI_JobHistCounterValueWithPeriodRecord> _CounterValueWithPeriodList;
        /// <summary>
        /// Cached UI_Job wrapper of base.Job.
        /// </summary>
        private UI_Job _Job;

        /// <summary>
        /// Вычитываемые значения для проконтрлированных счетчиков
        /// </summary>
        public ObservableCollection<UI_JobHistCounterValueWithPeriodRecord> CounterValueWithPeriodList
        {
            get { return _CounterValueWithPeriodList; }
            set
            {
                _CounterValueWithPeriodList = value;
                base.OnPropertyChanged(new PropertyChangedEventArgs("CounterValueWithPeriodList"));
            }
        }

        /// <summary>
        /// True as soon as a list is assigned, including an empty one. No change notification is
        /// raised for this property.
        /// </summary>
        public bool IsCounterValueWithPeriodListGenerated
        {
            get
            {
                return this.CounterValueWithPeriodList != null;
            }
        }

        public UI_Job Job
        {
            get
            {
                // Wraps base.Job on first read. The setter writes both the cache and base.Job, so
                // the two stay the same object.
                if (_Job == null && base.Job != null)
                    _Job = new UI_Job(base.Job);
                return _Job;
            }
            set { _Job = value;
                base.Job = value;
                base.RaisePropertyChanged(() => this.Job);
            }
        }

        public int? PostponedRemainDays
        {
            get
            {
                // A value is given only for postponed records and only when Module.CheckStatusDate
                // is set.
                if (base.RecordType != JobHistRecordType.Postponed || !Module.CheckStatusDate.HasValue) return null;
                if (base.HistoryCounterRecords == null) return null;
                PMS_JobHistoryCounterRecord postponedJobHistoryCountRecord = base.HistoryCounterRecords.Where(r => r.IsCalendarPeriod).FirstOrDefault();
                // Uses the first calendar counter record. Example: postponed to day 10 with a
                // check date of day 4 gives 6; a date before the check date gives a negative
                // number. TimeSpan.Days drops any partial day.
                return postponedJobHistoryCountRecord == null ? (int?)null : (postponedJobHistoryCountRecord.DateValue_PostponedTo.Value - Module.CheckStatusDate.Value).Days;
            }
        }

        #region constructors
        public UI_JobHistoryRecord() : base() { }
        public UI_JobHistoryRecord(int id) : base(id) { }
        private UI_JobHistoryRecord(object entity) : base(entity) { }
        public UI_JobHistoryRecord(PMS_JobHistoryRecord jobHistoryRecord): base(jobHistoryRecord) { }
        #endregion

        #region static methods
        /// <summary>
        /// Получить последнюю запись по выполнению каталожного или кастомного  Job с определенными типами записей
        /// </summary>
        /// <param name="job">Работа по которой запрашивается история выполнения Job</param>
        /// <param name="withCountersRecords">Загружать какие счетчики выполнялись в рамках данного обслуживания</param>
        /// <param name="types">Список типов записей в истории</param>
        /// <returns>В противном случае null</returns>
        public static UI_JobHistoryRecord GetLastHistRecordForJobByTypes(UI_Job job,bool withCountersRecords, List<JobHistRecordType> types)
        {
            // Counter records are defined on the wrapper only when they were requested, and null
            // is returned when no record matches the types.
            object hist = PMS_JobHistoryRecord.getLastHistRecordForJobByTypes(job.Id, types, withCountersRecords);
            if (hist == null) return null;
            UI_JobHistoryRecord result = new UI_JobHistoryRecord(hist);
            if (withCountersRecords) result.DefineHistoryCounterRecordsProperty();
            return result;
        }
        #endregion
        

        /// <summary>
        /// Reloads the job's periods and pairs each one with this stored record.
        /// </summary>
        public void LoadCounterValueWithPeriodList(UI_Job job)
        {
            this.generateCounterValueWithPeriodListFormHistory(job);
        }

        /// <summary>
        /// Starts new counter records for each of the job's periods. Calendar periods are included
        /// only when createCalendarPeriod is set.
        /// </summary>
        public void CreateCounterValueWithPeriodList(UI_Job job, bool createCalendarPeriod)
        {
            this.generateCounterValueWithPeriodListFormNew(job, createCalendarPeriod);
        }

        /// <summary>
        /// Загрзуить записи для счетчикиов состоящие в историю
        /// </summary>
        /// <param name="loadHistoryCounterRecordsWithCounterInfo">Загружать информацию о счетчиках</param>
        /// <param name="generateCounterValueWithPeriodListCollection">Генерировать коллекцию связывающую запись и жлемент PeriodList Job </param>
        public void LoadCountersRecords(bool loadHistoryCounterRecordsWithCounterInfo, bool generateCounterValueWithPeriodListCollection)
        {
            // Returns early once counter records are present, so no list is built even when
            // generateCounterValueWithPeriodListCollection is true. The same flag fills both
            // loader options.
            if (base.HistoryCounterRecords != null) return;
            base.HistoryCounterRecords = PMS_JobHistoryCounterRecord.GetForJobHistoryRecord(this, loadHistoryCounterRecordsWithCounterInfo, loadHistoryCounterRecordsWithCounterInfo);
            if (generateCounterValueWithPeriodListCollection) generateCounterValueWithPeriodListFormHistory();
        }

        private void generateCounterValueWithPeriodListFormHistory(UI_Job job)
        {
            // The periods are reloaded outside the job's context, so PeriodList reflects storage
            // and not unsaved in-memory periods.
            job.LoadPeriods(true, false);

            this.CounterValueWithPeriodList = new ObservableCollection<UI_JobHistCounterValueWithPeriodRecord>();
            foreach (UI_JobPeriod periodItem in job.PeriodList)
            {
                UI_JobHistCounterValueWithPeriodRecord newUICounterValueWithPeriodRecord = new UI_JobHistCounterValueWithPeriodRecord(periodItem, this);
                this.CounterValueWithPeriodList.Add(newUICounterValueWithPeriodRecord);
                // The counter's last log is loaded only for counter-based periods that have
                // history on this record.
                if (newUICounterValueWithPeriodRecord.HasHistForPeriod && !newUICounterValueWithPeriodRecord.Period.IsCalendarPeriod)
                    newUICounterValueWithPeriodRecord.Period.RefObject_Counter.Counter.LoadLastLogRecord();
            }
        }

        /// <summary>
        /// Builds one pair per stored counter record, with no job periods involved. It expects
        /// HistoryCounterRecords to be non-null.
        /// </summary>
        private void generateCounterValueWithPeriodListFormHistory()
        {
            CounterValueWithPeriodList = new ObservableCollection<UI_JobHistCounterValueWithPeriodRecord>();
            foreach (PMS_JobHistoryCounterRecord counterRecordItem in base.HistoryCounterRecords)
            {
                UI_JobHistCounterValueWithPeriodRecord newJobHistCounterValueWithPeriodRecord = null;
                newJobHistCounterValueWithPeriodRecord = new UI_JobHistCounterValueWithPeriodRecord(counterRecordItem);
                CounterValueWithPeriodList.Add(newJobHistCounterValueWithPeriodRecord);
            }
        }
        private void generateCounterValueWithPeriodListFormNew(UI_Job job,bool generateCalendarPeriod)
        {
            // Any existing HistoryCounterRecords are discarded in favour of a fresh collection, so
            // this fits a record being created.
            job.LoadPeriods(true,false);
            this.HistoryCounterRecords = new System.Collections.ObjectModel.ObservableCollection<PMS_JobHistoryCounterRecord>();
            this.CounterValueWithPeriodList = new ObservableCollection<UI_JobHistCounterValueWithPeriodRecord>();
            
            foreach (UI_JobPeriod periodItem in job.PeriodList)
            {
                if (generateCalendarPeriod == false && periodItem.IsCalendarPeriod == true) continue;
                UI_JobHistCounterValueWithPeriodRecord newUICounterValueWithPeriodRecord = new UI_JobHistCounterValueWithPeriodRecord(periodItem);
                this.CounterValueWithPeriodList.Add(newUICounterValueWithPeriodRecord);
                // HistoryCounterRecords and the pair list share the same HistCounterValue objects,
                // so values entered through the pairs are what the record holds.
                this.HistoryCounterRecords.Add(newUICounterValueWithPeriodRecord.HistCounterValue);
                if (!newUICounterValueWithPeriodRecord.Period.IsCalendarPeriod && !newUICounterValueWithPeriodRecord.Period.IsCounterMaket)
                {
                    // The last log record is loaded before Counter.Value is read into the new
                    // history value. Calendar or maket periods take today's date instead.
                    newUICounterValueWithPeriodRecord.Period.RefObject_Counter.Counter.LoadLastLogRecord();
                    newUICounterValueWithPeriodRecord.HistCounterValue.CounterValue = newUICounterValueWithPeriodRecord.Period.RefObject_Counter.Counter.Value;
                }
                else newUICounterValueWithPeriodRecord.HistCounterValue.DateValue = DateTime.Today.Date;
            }
        }
    }

}
