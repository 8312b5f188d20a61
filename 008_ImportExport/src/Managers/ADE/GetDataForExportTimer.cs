/*
 * Timer that schedules the get-data-for-export task. It supplies DataExchangeTimer with its own
 * last-run time and notification period from the admin settings, together with the shared
 * ExportMode and ExportFrom/ExportTill hours. Only the task type and these two settings differ
 * from the other export timers.
 */
using System;

namespace ImportExport.Managers.ADE
{
    public class GetDataForExportTimer : DataExchangeTimer
    {
        public GetDataForExportTimer(Action<Action> getData) : base(getData) { }

        protected override DateTime? GetLastActionTimeInDB()
        {
            return Services.ADESettings.AdminSettings.LastGetDataForExport;
        }

        protected override ADEPeriodVariantValue GetPeriod_NotificationMode()
        {
            return Services.ADESettings.AdminSettings.GetDataForExportPeriod;
        }

        /// <summary>
        /// Sets the value on the settings copy that the base class saves, not on the cached
        /// settings.
        /// </summary>
        protected override void SetLastActionTime(DateTime value, UI.UI_ADESettingsForAdmin settings)
        {
             settings.LastGetDataForExport = value;
        }

        protected override TaskVariant GetTaskType()
        {
            return TaskVariant.GetDataForExport;
        }

        protected override UI.DataChangeMode GetMode()
        {
            return Services.ADESettings.AdminSettings.ExportMode;
        }

        protected override int GetFirstHour()
        {
            // The window hours are read again on every call, so an edited window takes effect at
            // the next period calculation.
            return Services.ADESettings.AdminSettings.ExportFrom.Value;
        }

        protected override int GetLastHour()
        {
            return Services.ADESettings.AdminSettings.ExportTill.Value;
        }

        
    }
}
