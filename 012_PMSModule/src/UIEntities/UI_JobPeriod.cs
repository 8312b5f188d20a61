/*
 * Wraps a data-layer job period for the UI layer. Its calendar period and notification are exposed
 * as lazily created UI_JobDatePeriod and UI_JobDateNotification wrappers, and the linked counter's
 * fields are flattened into null-tolerant properties. Values taken from the template are returned
 * only while IsUseTemplate is set. The static loaders turn the raw objects from the data layer
 * into observable collections of wrappers. Instances can be sorted: calendar periods compare by
 * the date they reach from today, and numeric periods compare by Period.
 */
namespace PMSModule.UIEntities
{
    #region Using
    using DBServices;
    using DBServices.EDM;
    using DBServices.PMS;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using PMSModule.UI;

    #endregion

    /// <summary>
    /// Периодичность работы (численная или календарная) для слоя UI
    /// </summary>
    public class UI_JobPeriod : PMS_JobPeriod, UI_IJobPeriod, IComparable

    {
        #region properties                

        /// <summary>
        /// Reads and writes IdJob but raises the change notification under the name IdOwnerJob
        /// only.
        /// </summary>
        public int IdOwnerJob { get { return IdJob; } set { IdJob = value; OnPropertyChanged(new PropertyChangedEventArgs("IdOwnerJob")); } }

        /// <summary>
        /// The wrapper is built on the first read and cached, so later reads return the same
        /// instance even if base.CalendarPeriod is replaced afterwards.
        /// </summary>
        public UI_JobDatePeriod CalendarPeriod
        {
            get 
            {
                if (_CalendarPeriod == null)
                    _CalendarPeriod = new UI_JobDatePeriod(base.CalendarPeriod);
                return _CalendarPeriod;
            }
        }
        public UI_JobDatePeriod CalendarPeriodBySelf
        {
            get
            {
                if (_CalendarPeriodBySelf == null)
                    _CalendarPeriodBySelf = new UI_JobDatePeriod(base.CalendarPeriodBySelf);
                return _CalendarPeriodBySelf;
            }
        }
        public UI_JobDatePeriod CalendarPeriodByTempl
        {
            get
            {
                // Nothing is cached while IsUseTemplate is false, so the getter returns null and
                // tries again on the next read. Once a wrapper is created it stays cached.
                if (_CalendarPeriodByTempl == null && ((PMS_EntityObeyTemplate<pms_JobPeriod>)this).IsUseTemplate)
                    _CalendarPeriodByTempl = new UI_JobDatePeriod(TJobPeriod.CalendarPeriod);
                return _CalendarPeriodByTempl;
            }
        }
        /// <summary>
        /// Returns null when no template is used, so callers can tell a missing template value from
        /// a zero period.
        /// </summary>
        public decimal? PeriodByTempl
        {
            get { return ((PMS_EntityObeyTemplate<pms_JobPeriod>)this).IsUseTemplate ? TJobPeriod.Period : null; }
        }

        /// <summary>
        /// Backing caches for the six lazy wrapper properties. They are assigned once and never
        /// reset in this class.
        /// </summary>
        private UI_JobDatePeriod _CalendarPeriod;
        private UI_JobDatePeriod _CalendarPeriodBySelf;
        private UI_JobDatePeriod _CalendarPeriodByTempl;
        private UI_JobDateNotification _CalendarNotification;
        private UI_JobDateNotification _CalendarNotificationBySelf;
        private UI_JobDateNotification _CalendarNotificationByTempl;

        public UI_JobDateNotification CalendarNotification
        {
            get
            {
                if (_CalendarNotification == null)
                    _CalendarNotification = new UI_JobDateNotification(base.CalendarNotification);
                return _CalendarNotification;
            }
        }
        public UI_JobDateNotification CalendarNotificationBySelf
        {
            get
            {
                if (_CalendarNotificationBySelf == null)
                    _CalendarNotificationBySelf = new UI_JobDateNotification(base.CalendarNotificationBySelf);
                return _CalendarNotificationBySelf;
            }
        }
        public UI_JobDateNotification CalendarNotificationByTempl
        {
            get
            {
                // Follows the same rule as CalendarPeriodByTempl: it returns null and caches
                // nothing until the template is in use.
                if (_CalendarNotificationByTempl == null && ((PMS_EntityObeyTemplate<pms_JobPeriod>)this).IsUseTemplate)
                    _CalendarNotificationByTempl = new UI_JobDateNotification(TJobPeriod.CalendarNotification);
                return _CalendarNotificationByTempl;
            }
        }
        public decimal? NotificationByTempl
        {
            get { return ((PMS_EntityObeyTemplate<pms_JobPeriod>)this).IsUseTemplate ? TJobPeriod.Notification : null; }
        }

        #region counter

        public int? IdCounterType
        {
            // The counter properties read through RefObject_Counter and fall back to null, or to
            // false for IsCounterMaket, when no counter object is attached.
            get { return RefObject_Counter == null ? null : (int?)RefObject_Counter.IdCounterType; }
            // The setter discards its value, so IdCounterType cannot be changed through this
            // property.
            set
            {
            }
        }
        public string CounterName
        {
            get { return RefObject_Counter == null ? null : RefObject_Counter.CounterName; }
        }
        public string CounterTypeName
        {
            get { return RefObject_Counter == null ? null : RefObject_Counter.CounterTypeName; }
        }
        public bool IsCounterMaket
        {
            get { return RefObject_Counter == null ? false : RefObject_Counter.IsCounterMaket; }
        }
        public string Unit
        {
            get { return RefObject_Counter == null ? null : RefObject_Counter.Unit; }
        }

        #endregion counter

        #endregion //properties

        #region Constructors

        public UI_JobPeriod() { }
        public UI_JobPeriod(int id) : base(id) { }
        /// <summary>
        /// These private constructors are used only by the static loaders to wrap raw data-layer
        /// objects, with or without a MainContext.
        /// </summary>
        private UI_JobPeriod(object entity, MainContext context) : base(entity, context) { }
        private UI_JobPeriod(object entity) : base(entity) { }

        #endregion //Constructors

        #region Methods

        #region static

        public static ObservableCollection<UI_JobPeriod> GetAllForJob(PMS_Job job, bool loadFullInfo, MainContext Context)
        {
            ObservableCollection<UI_JobPeriod> Result = new ObservableCollection<UI_JobPeriod>();
            List<object> objs = DBServices.PMS.PMS_JobPeriod.getAllForJob(job, loadFullInfo, Context);

            foreach (var obj in objs)
            {                
                // A null Context selects the context-free constructor, so the same loader serves
                // both context-bound and detached loading.
                var uiObj = Context != null ? new UI_JobPeriod(obj, Context) : new UI_JobPeriod(obj);
                Result.Add(uiObj);
            }

            return Result;
        }
        public static ObservableCollection<UI_JobPeriod> GetAllForJobWithCounterType(PMS_Job job)
        {
            ObservableCollection<UI_JobPeriod> Result = new ObservableCollection<UI_JobPeriod>();
            // No context is passed here, and each result is wrapped with the context-free
            // constructor.
            List<object> objs = PMS_JobPeriod.getAllForJobWithCounterType(job);

            foreach (var obj in objs)
                Result.Add(new UI_JobPeriod(obj));

            return Result;
        }

        #endregion

        /// <summary>
        /// Entities that use a template are left untouched. Otherwise only the representation in
        /// use is zeroed: the numeric Period and Notification, or the calendar wrappers. Reading
        /// CalendarPeriod here creates its wrapper if it does not exist yet.
        /// </summary>
        public void SetDefaultValue()
        {
            if (IsUseTemplate)
                return;

            if (!IsCalendarPeriod)
            {                
                Period = 0;
                Notification = 0;
            }
            else
            {
                CalendarPeriod.SetZero();
                CalendarNotification.SetZero();
            }            
        }

        #region override

        /// <summary>
        /// Shows only the numeric Period. When Period has no value, the nullable's ToString gives
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            return Period.ToString();
        }
        
        #endregion

        #region IComparable

        /// <summary>
        /// Any object that is not a UI_JobPeriod compares as equal. When both periods are calendar
        /// periods, each is turned into a date by adding its years, then months, then days to
        /// today's date. All three parts must have values. The result therefore depends on the
        /// current month: one month against 31 days gives a shorter month in a 30-day month and an
        /// equal one in a 31-day month.
        /// </summary>
        public int CompareTo(object obj)
        {           
            if (obj is UI_JobPeriod)
            {
                UI_JobPeriod jp = (UI_JobPeriod)obj;                
                if (jp.IsCalendarPeriod && IsCalendarPeriod)
                {                    
                    var per1 = DateTime.Now.Date.AddYears(jp.CalendarPeriod.Value_inYears.Value)
                                               .AddMonths(jp.CalendarPeriod.Value_inMonths.Value)
                                               .AddDays(jp.CalendarPeriod.Value_inDays.Value);

                    var per2 = DateTime.Now.Date.AddYears(CalendarPeriod.Value_inYears.Value)
                                               .AddMonths(CalendarPeriod.Value_inMonths.Value)
                                               .AddDays(CalendarPeriod.Value_inDays.Value);

                    // per2 belongs to this instance, so a positive result means this period
                    // reaches further than the other.
                    int r = per2.CompareTo(per1);                    
                    return r;
                }
                else
                    return Nullable.Compare(Period, jp.Period);
            }            
            return 0;
        }

        #endregion


        #region interface UI_IJobPeriod

        /// <summary>
        /// These explicit interface members forward directly to the base entity, so code holding a
        /// UI_IJobPeriod edits the stored values without the UI wrappers.
        /// </summary>
        decimal? UI_IJobPeriod.Period
        {
            get { return base.Period; }
            set { base.Period = value; }
        }
        decimal? UI_IJobPeriod.Notification
        {
            get { return base.Notification; }
            set { base.Notification = value; }
        }
        SpecialUnitValue? UI_IJobPeriod.SpecialUnit
        {
            get { return base.SpecialUnit; }
        }
        int? UI_IJobPeriod.IdObjCounter
        {
            get { return base.IdObjCounter; }
            set { base.IdObjCounter = value; }
        }
        bool UI_IJobPeriod.IsCalendarPeriod
        {
            get { return base.IsCalendarPeriod; }
        }
        /// <summary>
        /// Runs the base entity's pre-save processing through the interface.
        /// </summary>
        void UI_IJobPeriod.ProcessingBeforSaving()
        {
            base.ProcessingBeforSaving();
        }

        #endregion interface

        #endregion //Methods
    }
}
