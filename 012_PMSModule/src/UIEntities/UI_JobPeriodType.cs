/*
 * Wraps a job period entity as a checkable list item and builds its display name from the period's
 * counter fields, falling back to the name given at construction.
 */
#region

using System;
using System.Data.Objects.DataClasses;
using DBServices.Services;
using DBServices.PMS;
using ViewModelBaseSolutions;

#endregion

namespace PMSModule.UIEntities
{
	public class UI_JobPeriodType : CheckedItem<PMS_ChangingEntity>
	{
		public UI_IJobPeriod Period
		{
			get { return (UI_IJobPeriod)_entity; }
			set { _entity = (PMS_ChangingEntity)value; }
		}

		public String PeriodName
		{
			get
			{
				// With a counter name the text reads like "Hours (Main engine)"; with only a
				// counter type it is just the type name.
				return Period.CounterName != null
					? string.Format("{0} ({1})", Period.CounterTypeName, Period.CounterName)
					: Period.CounterTypeName != null
					  ? Period.CounterTypeName
					  : _Name;
			}
		}

		public UI_JobPeriodType(UI_IJobPeriod period)
			: base((PMS_ChangingEntity)period)
		{
		}

		public UI_JobPeriodType(UI_IJobPeriod period, String periodName)
			: base((PMS_ChangingEntity)period, periodName)
		{
		}
	}
}
