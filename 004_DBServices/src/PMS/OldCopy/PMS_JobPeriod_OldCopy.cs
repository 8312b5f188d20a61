/*
 * Holds the values a job period had before the last loaded package changed it, in a
 * pms_JobPeriod_OldCopy row tied to the period by IdJobPeriod. GetOldCopy finds the stored row for
 * an owner or starts an empty one. Each Set_ method compares the incoming value with the owner's
 * current one; only when OldCopyManager.IsEqual finds them different does it write the owner's
 * value into the copy and return true. Because the old value is read from the owner, these methods
 * are called before the owner takes the new value. Clear nulls everything, and saving goes through
 * the base AddInTransact.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Старая копия периодичности работы: значения, которые были до изменения последним
    /// загруженным пакетом (null - значение не менялось; an empty number is kept as -1).
    /// </summary>
    public class PMS_JobPeriod_OldCopy : PMS_EntityOldCopy
    {
        internal static string EntitySetName { get { return "pms_JobPeriod_OldCopies"; } }
        internal static string EntityName { get { return "pms_JobPeriod_OldCopy"; } }

        /// <summary>
        /// Typed view of the base _entityObj; the cast throws if the base holds a row of another
        /// type.
        /// </summary>
        private pms_JobPeriod_OldCopy _entity { get { return (pms_JobPeriod_OldCopy)_entityObj; } set { _entityObj = value; } }
        /// <summary>
        /// The period whose current values the Set_ methods read. It stays null after the
        /// single-entity constructor, so Set_ calls on such a copy throw.
        /// </summary>
        private PMS_JobPeriod Owner { get; set; }

        /// <summary>
        /// Unlike the value properties, the Id setter raises no change.
        /// </summary>
        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }

        public int? IdObjCounter { get { return _entity.IdObjCounter; } set { _entity.IdObjCounter = value; RaisePropertyChanged(() => IdObjCounter); } }
        /// <summary>
        /// Null means unchanged; -1 means the value was empty before the change.
        /// </summary>
        public decimal? Period { get { return _entity.Period; } set { _entity.Period = value; RaisePropertyChanged(() => Period); } }
        public decimal? Notification { get { return _entity.Notification; } set { _entity.Notification = value; RaisePropertyChanged(() => Notification); } }
        public int? Period_year { get { return _entity.Period_year; } set { _entity.Period_year = value; RaisePropertyChanged(() => Period_year); } }
        public int? Period_month { get { return _entity.Period_month; } set { _entity.Period_month = value; RaisePropertyChanged(() => Period_month); } }
        public int? Period_day { get { return _entity.Period_day; } set { _entity.Period_day = value; RaisePropertyChanged(() => Period_day); } }
        public int? Notification_year { get { return _entity.Notification_year; } set { _entity.Notification_year = value; RaisePropertyChanged(() => Notification_year); } }
        public int? Notification_month { get { return _entity.Notification_month; } set { _entity.Notification_month = value; RaisePropertyChanged(() => Notification_month); } }
        public int? Notification_day { get { return _entity.Notification_day; } set { _entity.Notification_day = value; RaisePropertyChanged(() => Notification_day); } }

        public PMS_JobPeriod_OldCopy() : base(EntitySetName) { _entity = new pms_JobPeriod_OldCopy(); }
        internal PMS_JobPeriod_OldCopy(pms_JobPeriod_OldCopy entity) : base(EntitySetName, entity) { }
        internal PMS_JobPeriod_OldCopy(pms_JobPeriod_OldCopy entity, PMS_JobPeriod owner) : base(EntitySetName, entity) { Owner = owner; }
        /// <summary>
        /// New copy for a period: Id stays 0, so AddInTransact adds it instead of saving it.
        /// </summary>
        public PMS_JobPeriod_OldCopy(PMS_JobPeriod owner) : this() { Owner = owner; _entity.IdJobPeriod = owner.Id; }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id.
            _entity = _context.pms_JobPeriod_OldCopies.Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject() { return new PMS_JobPeriod_OldCopy(); }

        /// <summary>The stored copy of the period, or a new empty one</summary>
        public static PMS_JobPeriod_OldCopy GetOldCopy(PMS_JobPeriod owner)
        {
            // The lookup runs in a short-lived context that is disposed on return, so a found row
            // is wrapped after its context is gone.
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                pms_JobPeriod_OldCopy entity = context.pms_JobPeriod_OldCopies.FirstOrDefault(item => item.IdJobPeriod == id);
                // The owner is passed in both branches, so Set_ methods work on a stored copy as
                // well as on a new one.
                return entity != null ? new PMS_JobPeriod_OldCopy(entity, owner) : new PMS_JobPeriod_OldCopy(owner);
            }
        }

        #region Запись старых значений

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Period(decimal? newValue)
        {
            // Example: owner Period 500 and new value 600 store 500 and return true. Owner Period
            // null and new value 600 store -1. A new value equal to the owner's writes nothing and
            // returns false.
            decimal? oldValue = Owner.Period;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Period = oldValue ?? -1;
            return true;
        }

        /// <summary>Keeps the current value when the new one differs; true when it does</summary>
        public bool Set_Notification(decimal? newValue)
        {
            // Same rule as Set_Period, applied to Notification.
            decimal? oldValue = Owner.Notification;
            if (OldCopyManager.IsEqual(newValue, oldValue)) return false;
            Notification = oldValue ?? -1;
            return true;
        }

        /// <summary>Keeps the current calendar period when the new one differs; true when it does</summary>
        public bool Set_CalendarePeriod(int? years, int? months, int? days)
        {
            IDateSpan oldValue = Owner.CalendarPeriod;
            // The three new parts are compared with the owner's calendar span as a whole. When any
            // part differs, all three old parts are written through SetValueToCopy, not just the
            // one that changed.
            if (OldCopyManager.IsEqual(years, months, days, oldValue)) return false;
            Period_year = OldCopyManager.SetValueToCopy(oldValue.Value_inYears);
            Period_month = OldCopyManager.SetValueToCopy(oldValue.Value_inMonths);
            Period_day = OldCopyManager.SetValueToCopy(oldValue.Value_inDays);
            return true;
        }

        /// <summary>Keeps the current calendar notification when the new one differs; true when it does</summary>
        public bool Set_CalendarNotification(int? years, int? months, int? days)
        {
            IDateSpan oldValue = Owner.CalendarNotification;
            // Same rule as Set_CalendarePeriod, applied to the owner's calendar notification.
            if (OldCopyManager.IsEqual(years, months, days, oldValue)) return false;
            Notification_year = OldCopyManager.SetValueToCopy(oldValue.Value_inYears);
            Notification_month = OldCopyManager.SetValueToCopy(oldValue.Value_inMonths);
            Notification_day = OldCopyManager.SetValueToCopy(oldValue.Value_inDays);
            return true;
        }

        #endregion

        /// <summary>Forgets all old values (the period is as the last package left it)</summary>
        public override void Clear()
        {
            // IdObjCounter is cleared with the period values, so an emptied copy keeps no counter
            // either.
            IdObjCounter = null;
            Period = null;
            Notification = null;
            Period_year = Period_month = Period_day = null;
            Notification_year = Notification_month = Notification_day = null;
        }

    }
}
