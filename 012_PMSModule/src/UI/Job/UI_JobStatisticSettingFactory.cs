/*
 * Caches the job statistic settings in a static field and exposes its data-input period values,
 * loading the settings lazily on first read. Load_JobStatisticSetting always queries
 * JobStatisticSettingService and replaces the cache, while Load_JobStatisticSettingIfNeed skips
 * the query once a value is cached. While the service returns null, both properties yield null and
 * each read queries the service again.
 */
using System;

using PMSModule.UI.Job;
using PMSModule.ViewModels.Services.Jobs;

namespace PMSModule.UI.Job
{
    static class UI_JobStatisticSettingFactory
    {
        #region CurrentConvention
        /// <summary>
        /// Shared by all callers of this static class; a cached non-null value changes only through
        /// an explicit call to Load_JobStatisticSetting.
        /// </summary>
        static UI_JobStatisticSetting _CurrentShipConvention { get; set; }

        public static Boolean Load_JobStatisticSettingIfNeed()
        {
            if (_CurrentShipConvention != null)
                return true;

            return Load_JobStatisticSetting();
        }
        /// <summary>
        /// Forces a reload even when a value is cached, and returns false and clears the cache if
        /// the service returns null.
        /// </summary>
        public static Boolean Load_JobStatisticSetting()
        {
            _CurrentShipConvention = new JobStatisticSettingService().GetForReadOnly();

            return _CurrentShipConvention != null;
        }
        #endregion

        #region PeriodOfJob

        //Period of "Data input" for job
        public static int? PeriodOfJobDataInputInDays
        {
            get
            {
                if (_CurrentShipConvention == null)
                    Load_JobStatisticSettingIfNeed();
                return _CurrentShipConvention == null ? null : _CurrentShipConvention.PeriodOfJobDataInputInDays;
            }
        }
        //Period of "Data input" for job
        public static int? PeriodOfJobDataInputInPercent
        {
            get
            {
                if (_CurrentShipConvention == null)
                    Load_JobStatisticSettingIfNeed();
                return _CurrentShipConvention == null ? null : _CurrentShipConvention.PeriodOfJobDataInputInPercent;
            }
        }
        #endregion
    }
}
