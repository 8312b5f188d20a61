/*
 * Generic form of the checkable job period item, typed to any database entity that is also a job
 * period; it exposes its check state through UI_JobPeriodTypeCheckedItem so callers can handle
 * items of different entity types the same way.
 */
using System;
using DBServices;
using DBServices.Services;

namespace PMSModule.UIEntities
{
    public class UI_JobPeriodType<TEntity> : CheckedItem<TEntity>, UI_JobPeriodTypeCheckedItem
        where TEntity : dbEntity, UI_IJobPeriod
    {
        public UI_IJobPeriod Period
        {
            get { return _entity; }
            // Throws InvalidCastException if the given period is not a TEntity.
            set { _entity = (TEntity)value; }
        }

        public String PeriodName
        {
            get
            {
                return Period.CounterName != null ?
                    $"{Period.CounterTypeName} ({Period.CounterName})" :
                           Period.CounterTypeName != null ? Period.CounterTypeName : _Name;
            }
        }

        public UI_JobPeriodType(TEntity period) : base(period)
        { }

        public UI_JobPeriodType(TEntity period, string periodName) : base(period, periodName)
        {}

        /// <summary>
        /// These explicit interface members only forward to the base CheckedItem values.
        /// </summary>
        bool UI_JobPeriodTypeCheckedItem.IsChecked
        {
            get { return base.IsChecked; }
            set { base.IsChecked = value; }
        }

        bool UI_JobPeriodTypeCheckedItem.IsExist
        {
            get { return base.IsExist; }
        }

        CheckedState UI_JobPeriodTypeCheckedItem.State
        {
            get { return base.State; }
        }
    }
}
