/*
 * Copies a job period into its serializable form for an export package. Each record carries the
 * period's own job and counter ids (the Outer fields) and the IDOuter values of the referenced job
 * and counter. Numeric notification and period values and their year, month and day parts are
 * copied as they are. The class points the add and edit properties at the package's job period
 * lists.
 */
using System.Collections.Generic;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using DBServices.PMS.Job;
using DBServices.PMS;

namespace ImportExport.Managers.Converters
{
    public class JobPeriodToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_JobPeriod, SerializableJobPeriod>
    {
        public JobPeriodToSerializeConverter() { }

        public JobPeriodToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override void SetFields(SerializableJobPeriod serializableEntity, PMS_JobPeriod entity)
        {
            serializableEntity.IdJobOuter = entity.IdJob;
            // Job is read without a null check, so every exported period needs its Job reference;
            // the counter reference below is optional.
            serializableEntity.IdJob = entity.Job.IDOuter;

            serializableEntity.IdObjCounterOuter = entity.IdObjCounter;

            // With no referenced counter, IdObjCounter keeps its default while IdObjCounterOuter
            // still carries the period's own counter id.
            if (entity.RefObject_Counter != null)
                serializableEntity.IdObjCounter = entity.RefObject_Counter.IDOuter;

            serializableEntity.Notification = entity.Notification==null ? (decimal?)null: entity.Notification.Value;
            // Without a calendar notification the three notification parts stay at their defaults;
            // the numeric Notification above is set either way.
            if (entity.CalendarNotification!=null)            
            {
                serializableEntity.Notification_Y = entity.CalendarNotification.Value_inYears;
                serializableEntity.Notification_M = entity.CalendarNotification.Value_inMonths;
                serializableEntity.Notification_D = entity.CalendarNotification.Value_inDays;
            }
            
            serializableEntity.Period = entity.Period==null ? (decimal?)null : entity.Period.Value;

            // Same rule as the notification: the year, month and day parts are filled only when
            // CalendarPeriod exists.
            if (entity.CalendarPeriod!=null)
            {
                serializableEntity.Period_Y = entity.CalendarPeriod.Value_inYears;
                serializableEntity.Period_M = entity.CalendarPeriod.Value_inMonths;
                serializableEntity.Period_D = entity.CalendarPeriod.Value_inDays;
            }
        }

        protected override List<SerializableJobPeriod> Package_ListForAdd
        {
            get { return Package.JobPeriodsToAdd; }
            set { Package.JobPeriodsToAdd = value; }
        }

        protected override List<SerializableJobPeriod> Package_ListForEdit
        {
            get { return Package.JobPeriodsToModify; }
            set { Package.JobPeriodsToModify = value; }
        }
    }
}
