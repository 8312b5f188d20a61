/*
 * Wraps a stored job history record and its counter readings so views can bind to them and edit
 * them. Scalar properties read and write the wrapped entity directly and raise a change
 * notification for themselves. The related job, plan and responsible person are wrapped or stubbed
 * on first read and then cached. Counter readings become UI_JobHistoryCounterRecord wrappers when
 * an entity is set. GetEntity writes those wrappers back into the entity, together with copies of
 * the store inventory and attached file lists. LoadChangeInfo fetches creation and edit details on
 * demand, and the counter reading class adds helpers that tell date-based readings from
 * counter-based ones.
 */
using DBServices;
using DBServices.EDM;
using DBServices.PMS;
using PMSModule.UIEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ViewModelBaseSolutions.UIEntityHelper;
using DBServices.PMS;
using System.Collections.ObjectModel;
using MVVMHelper.Validators;


namespace PMSModule.UI.Job
{
    public class UI_JobHistoryRecord: UI_ChangingEntity<PMS_JobHistoryRecord>
    {        
        /// <summary>
        /// Cached wrappers and lists. The three object fields are filled lazily by their getters.
        /// The counter list is filled by SetEntity or its setter, and the inventory and file lists
        /// only by their setters.
        /// </summary>
        private PMSModule.UIEntities.UI_Job _Job;
        private PMSModule.UIEntities.UI_JobPlan _JobPlan;
        private DBServices.UsualEntity.Person _Responsible;

        private List<UI_JobHistoryCounterRecord> _JobHistoryCounterRecords;
        private List<PMS_StoreInventoryRecord> _StoreInventoryRecords;
        private List<PMS_FileInfoManagedByShip> _AttachedFiles;
                
        /// <summary>
        /// Дата
        /// </summary>
        public DateTime ExecuteDate
        {
            get
            {
                return _entity.ExecuteDate;
            }
            set
            {
                _entity.ExecuteDate = value;
                RaisePropertyChanged(() => ExecuteDate);
            }
        }

        /// <summary>
        /// Id ответственного
        /// </summary>
        public int? IdResponsible
        {
            get
            {
                return _entity.IdResponsible;
            }
            set
            {
                _entity.IdResponsible = value;
                RaisePropertyChanged(() => IdResponsible);
            }
        }
        

        /// <summary>
        /// Тип записи истории
        /// </summary>
        public DBServices.PMS.JobHistRecordType RecordType
        {
            get
            {
                return _entity.RecordType;
            }
            set
            {
                _entity.RecordType = value;
                RaisePropertyChanged(() => RecordType);
            }
        }
               

        /// <summary>
        /// Комментарий выполнения
        /// </summary>      
        public string JobDoneInfo
        {
            get
            {
                return _entity.JobDoneInfo;
            }
            set
            {
                _entity.JobDoneInfo = value;
                RaisePropertyChanged(() => JobDoneInfo);
            }
        }

        public string ControlState
        {
            get
            {
                return _entity.ControlState;
            }
            set
            {
                _entity.ControlState = value;
                RaisePropertyChanged(() => ControlState);
            }
        }

        /// <summary>
        /// Дата по плану
        /// </summary>
        public DateTime? PlanDate
        {
            // There is no setter, so the plan date can be shown from the entity but not edited
            // through this wrapper.
            get
            {
                return _entity.PlanDate;
            }
        }

        /// <summary>
        /// Id предыдущей записи истории работы при переносе
        /// </summary>
        public int? IdJobHistoryRecordPreviousPostponed
        {
            get
            {
                return _entity.IdJobHistoryRecordPreviousPostponed;
            }
            set
            {
                _entity.IdJobHistoryRecordPreviousPostponed = value;
                RaisePropertyChanged(() => IdJobHistoryRecordPreviousPostponed);
            }
        }


        /// <summary>
        /// Не вовремя выполнена. Отметка. Значения могут быть:
        ///         1) null - в этом случае значение выставляется автоматически при ручном задании дат с учетом разницы между датой плана и датой выполнения + Period_of_Job_Data_Input_In_Days;
        ///         2) true - в этом случае значение выставляется автоматически при ручном задании дат без учета разницы между датой плана и датой выполнения + Period_of_Job_Data_Input_In_Days;
        ///         3) false - устанавливается вручную в виде отметки.
        /// </summary>
        public bool? IsNotOnTime_Do
        {
            get
            {
                return _entity.IsNotOnTime_Do;
            }
            set
            {
                _entity.IsNotOnTime_Do = value;
                RaisePropertyChanged(() => IsNotOnTime_Do);
            }
        }

        /// <summary>
        /// Значение вычисляемое
        /// </summary>
        public bool? IsNotOnTime_Result
        {
            // Read-only here, and no computation takes place in this wrapper; the value is
            // whatever the entity holds.
            get
            {
                return _entity.IsNotOnTime_Result;
            }
        }


        /// <summary>
        /// Job
        /// </summary>
        public UI_Job Job
        {
            get
            {
                // The wrapper is built once from _entity.Job and reused. While the entity has no
                // job the getter returns null and tries again on the next read.
                if (_Job == null)
                {
                    if (_entity.Job != null)
                        _Job = new UI_Job(_entity.Job);                    
                }
                return _Job;
            }
            set
            {
                _Job = value;
                _entity.Job = value;
                // Assigning null leaves IdJob unchanged, so clearing Job does not clear the stored
                // job id.
                if (value != null)
                    _entity.IdJob = value.Id;
                RaisePropertyChanged(() => Job);
            }
        }

        /// <summary>
        /// UI_JobPlan
        /// </summary>
        public UI_JobPlan JobPlan
        {
            get
            {
                if (_JobPlan == null)
                {
                    // Both the id and the loaded JobPlan object must be present. An id without a
                    // loaded plan yields null.
                    if (_entity.IdJobPlan.HasValue)
                    {                        
                        if (_entity.JobPlan != null)
                            _JobPlan = new UI_JobPlan(_entity.JobPlan);                        
                    }                    
                }
                return _JobPlan;
            }
            set
            {
                _JobPlan = value;
                _entity.JobPlan = value;
                // Unlike Job, assigning null here also clears IdJobPlan.
                _entity.IdJobPlan = value == null ? null : (int?)value.Id;
                RaisePropertyChanged(() => JobPlan);
            }
        }        

        /// <summary>
        /// Ответственный
        /// </summary>
        public DBServices.UsualEntity.Person Responsible
        {
            get
            {
                if (_Responsible == null)
                {
                    // When only the id is known, a Person stub carrying just that Id is put on the
                    // entity, so callers get an object before the person is loaded. For example,
                    // IdResponsible 7 with no Responsible gives a Person with Id 7 and all other
                    // members at their defaults.
                    if (IdResponsible.HasValue)
                    {
                        if (_entity.Responsible == null)
                        {
                            _entity.Responsible = new DBServices.UsualEntity.Person { Id = IdResponsible.Value }; 
                        }
                    }
                    // The value is cached only when it is not null. While the field is null the
                    // check runs again on each read.
                    _Responsible = _entity.Responsible;
                }
                return _Responsible;
            }
            set
            {
                _Responsible = value;
                // The id is written through the IdResponsible setter, so both properties are
                // notified, but _entity.Responsible keeps its previous object.
                IdResponsible = value == null ? null : (int?)value.Id;
                RaisePropertyChanged(() => Responsible);
            }
        }
                
        /// <summary>
        /// Показания счетчиков
        /// </summary>
        public List<UI_JobHistoryCounterRecord> JobHistoryCounterRecords
        {
            get
            {
                return _JobHistoryCounterRecords;
            }
            set
            {
                _JobHistoryCounterRecords = value;
                RaisePropertyChanged(() => JobHistoryCounterRecords);
            }
        }

        /// <summary>
        /// Детали кладовой, которые использовались для работы
        /// </summary>
        public List<PMS_StoreInventoryRecord> StoreInventoryRecords
        {
            get
            {
                return _StoreInventoryRecords;
            }
            set
            {
                _StoreInventoryRecords = value;
                RaisePropertyChanged(() => StoreInventoryRecords);
            }
        }

        /// <summary>
        /// Полученные при выполнении файлы
        /// </summary>
        public List<PMS_FileInfoManagedByShip> AttachedFiles
        {
            get
            {
                return _AttachedFiles;
            }
            set
            {
                _AttachedFiles = value;
                RaisePropertyChanged(() => AttachedFiles);
            }
        }
                
        /// <summary>
        /// Информация о времени создания и редактирования записи
        /// </summary>
        public IChangeInfo ChangeInfo
        {
            get
            {
                return _entity.ChangeInfoForViewing;
            }
        }
        
        public UI_JobHistoryRecord() : base() { }
        public UI_JobHistoryRecord(PMS_JobHistoryRecord entity)
            : base(entity)
        {
                    
        }

        public override void SetEntity(PMS_JobHistoryRecord entity)
        {
            // The base call comes first so that _entity already holds the new entity when the
            // counter records are built from it.
            base.SetEntity(entity);

            generateJobHistoryCounterRecords();
        }

        private void generateJobHistoryCounterRecords()
        {
            // Runs only when the entity has counter records and no list exists yet. A later
            // SetEntity with another entity keeps the list already built.
            if (_entity.HistoryCounterRecords != null && JobHistoryCounterRecords == null)
            {                
                JobHistoryCounterRecords = UIEntityListConvertor.Convert<PMS_JobHistoryCounterRecord, UI_JobHistoryCounterRecord>(_entity.HistoryCounterRecords.ToList());                
            }
        }
       
        public override PMS_JobHistoryRecord GetEntity()
        {
            // Collections are replaced only for lists that are set. A null list leaves that
            // collection as base.GetEntity returned it.
            var entity = base.GetEntity();

            if (JobHistoryCounterRecords != null)
                entity.HistoryCounterRecords = new ObservableCollection<PMS_JobHistoryCounterRecord>(JobHistoryCounterRecords.Select(i => i.GetEntity()));

            if (StoreInventoryRecords != null)
                entity.StoreInventoryRecords = new ObservableCollection<PMS_StoreInventoryRecord>(StoreInventoryRecords);

            if (AttachedFiles != null)
                entity.AttachedFiles = new ObservableCollection<PMS_FileInfoManagedByShip>(AttachedFiles);
            
            return entity;
        }
        public void LoadChangeInfo()
        {
            // Loading happens before the notification so that bindings read the loaded info rather
            // than the old value.
            _entity.LoadChangeInfoForView();

            RaisePropertyChanged(() => ChangeInfo);
        }

        #region Validate member
        /// <summary>
        /// No column of this record reports a validation message.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Wraps one counter or calendar reading of a history record. Plan, postponed and on-entry
    /// values sit side by side for both the counter and the date form.
    /// </summary>
    public class UI_JobHistoryCounterRecord : UI_EntityBase<PMS_JobHistoryCounterRecord>
    {
        /// <summary>
        /// Lazily built wrapper around the entity's calendar period.
        /// </summary>
        private UI_JobDatePeriod _CalendarPeriod;

        public override int Id { 
            get 
            {
                // Read-only and taken straight from the entity, so the id cannot be changed
                // through the wrapper.
                return _entity.Id;
            } 
        }

        /// <summary>
        /// Ссылка на запись истории работы
        /// </summary>
        public int IdJobHistoryRecord
        {
            get
            {
                return _entity.IdJobHistoryRecord;
            }
            set
            {
                _entity.IdJobHistoryRecord = value;
                RaisePropertyChanged(() => IdJobHistoryRecord);
            }
        }

        /// <summary>
        /// Тип счетчика
        /// </summary>
        public int? IdCounterType
        {
            get
            {
                return _entity.IdCounterType;
            }
            set
            {
                _entity.IdCounterType = value;
                RaisePropertyChanged(() => IdCounterType);
            }
        }

        /// <summary>
        /// Ссылка на счетчик
        /// </summary>
        public int? IdCounter
        {
            get
            {
                return _entity.IdCounter;
            }
            set
            {
                _entity.IdCounter = value;
                RaisePropertyChanged(() => IdCounter);
            }
        }

        /// <summary>
        /// Показания счетчика
        /// </summary>
        public decimal? CounterValue
        {
            get
            {
                return _entity.CounterValue;
            }
            set
            {
                _entity.CounterValue = value;
                RaisePropertyChanged(() => CounterValue);
            }
        }

        /// <summary>
        /// Дата
        /// </summary>
        public DateTime? DateValue
        {
            get
            {
                return _entity.DateValue;
            }
            set
            {
                _entity.DateValue = value;
                RaisePropertyChanged(() => DateValue);
            }
        }

        /// <summary>
        /// Период для производной работы
        /// </summary>
        public decimal? Period
        {
            get
            {
                return _entity.Period;
            }
            set
            {
                _entity.Period = value; 
                RaisePropertyChanged(() => Period);
            }
        }
                
        /// <summary>
        /// Календарный период
        /// </summary>
        public UI_JobDatePeriod CalendarPeriod
        {
            get
            {
                if (_CalendarPeriod == null)
                {                    
                    // Built once, even when _entity.CalendarPeriod is null. A period assigned to
                    // the entity afterwards is not seen through this cached wrapper.
                    _CalendarPeriod = new UI_JobDatePeriod(_entity.CalendarPeriod);
                }
                return _CalendarPeriod;
            }
        }


        /// <summary>
        /// Перенесено до значения счетчика
        /// </summary>
        public decimal? CounterValue_PostponedTo
        {
            get
            {
                return _entity.CounterValue_PostponedTo;
            }
            set
            {
                _entity.CounterValue_PostponedTo = value;
                RaisePropertyChanged(() => CounterValue_PostponedTo);
            }
        }

        /// <summary>
        /// Перенесено до даты
        /// </summary>
        public DateTime? DateValue_PostponedTo
        {
            get
            {
                return _entity.DateValue_PostponedTo;
            }
            set
            {
                _entity.DateValue_PostponedTo = value;
                RaisePropertyChanged(() => DateValue_PostponedTo);
            }
        }


        /// <summary>
        /// Запланировано до значения счетчика
        /// </summary>
        public decimal? CounterValue_Plan
        {
            get
            {
                return _entity.CounterValue_Plan;
            }
            set
            {
                _entity.CounterValue_Plan = value;
                RaisePropertyChanged(() => CounterValue_Plan);
            }
        }

        /// <summary>
        /// Запланировано до даты
        /// </summary>
        public DateTime? DateValue_Plan
        {
            get
            {
                return _entity.DateValue_Plan;
            }
            set
            {
                _entity.DateValue_Plan = value;
                RaisePropertyChanged(() => DateValue_Plan);
            }
        }


        /// <summary>
        /// Показание на момент ввода
        /// </summary>
        public decimal? CounterValue_OnEnter
        {
            get
            {
                return _entity.CounterValue_OnEnter;
            }
            set
            {
                _entity.CounterValue_OnEnter = value;
                RaisePropertyChanged(() => CounterValue_OnEnter);
            }
        }

        /// <summary>
        /// Дата на момент ввода
        /// </summary>
        public DateTime? DateValue_OnEnter
        {
            get
            {
                return _entity.DateValue_OnEnter;
            }
            set
            {
                _entity.DateValue_OnEnter = value;
                RaisePropertyChanged(() => DateValue_OnEnter);
            }
        }

        #region Helpers

        /// <summary>
        /// Является ли запись показанием календарного (по дате) периода
        /// </summary>
        public bool IsCalendarPeriod
        {
            get
            {
                // A reading with no counter type counts as a date-based reading.
                return !IdCounterType.HasValue; 
            }          
        }

        /// <summary>
        /// Является ли запись записью на которую не указано показание счетчика
        /// </summary>
        public bool IsCounterDontSetToObject
        {
            get
            {
                // True only for counter-type readings that have no counter. For example,
                // IdCounterType 3 with IdCounter null gives true, while IdCounterType null gives
                // false whatever IdCounter holds.
                return !IsCalendarPeriod &&  (!IdCounter.HasValue);                
            }          
        }

        #endregion
       
        public PMS_Counter Counter
        {
            get
            {
                return _entity.Counter;
            }
            set
            {
                _entity.Counter = value;
                // Keeps IdCounter in step with the object. Only Counter is notified, so views
                // bound to IdCounter or IsCounterDontSetToObject get no change event from here.
                _entity.IdCounter = value == null ? null : (int?)value.Id;
                RaisePropertyChanged(() => Counter);
            }
        }       

        public PMS_CounterType CounterType
        {
            get
            {
                return _entity.CounterType;
            }
            set
            {
                _entity.CounterType = value;
                // Assigning null clears IdCounterType, which makes IsCalendarPeriod true. Neither
                // IdCounterType nor the helper properties are notified.
                _entity.IdCounterType = value == null ? null : (int?)value.Id;
                RaisePropertyChanged(() => CounterType);
            }
        }

        /// <summary>
        /// Change tracking is read from the entity, not kept by the wrapper.
        /// </summary>
        public override bool WasPropertiesValuesChanged { get { return _entity.WasPropertiesValuesChanged; } }

        public UI_JobHistoryCounterRecord() : base() { }
        public UI_JobHistoryCounterRecord(PMS_JobHistoryCounterRecord entity)
            : base(entity)
        {

        }
        
        #region Validate member

        public override string this[string columnName]
        {
            get
            {
                // No column of a counter reading reports a validation message.
                return null;
            }
        }

        #endregion
    }
}
