/*
 * Timer that schedules the check-for-export task by plugging the check-related admin settings into
 * DataExchangeTimer. It reads its own last run time and notification period, but uses the shared
 * ExportMode and ExportFrom/ExportTill hours, so it switches mode and window together with the
 * other export timers.
 */
using System;
using ImportExport.UI;

namespace ImportExport.Managers.ADE
{
    public class CheckDataForExportTimer : DataExchangeTimer
    {

        public CheckDataForExportTimer(Action<Action> check) : base(check) { }

        protected override DateTime? GetLastActionTimeInDB()
        {
            return Services.ADESettings.AdminSettings.LastCheckDataForExport;
        }

        protected override ADEPeriodVariantValue GetPeriod_NotificationMode()
        {
            return Services.ADESettings.AdminSettings.CheckDataForExportPeriod;
        }

        /// <summary>
        /// Writes to the settings object passed in by SaveNewLastDate, which then saves it. The
        /// cached Services.ADESettings object is not written here.
        /// </summary>
        protected override void SetLastActionTime(DateTime value, UI.UI_ADESettingsForAdmin settings)
        {
            settings.LastCheckDataForExport = value;
        }

        protected override TaskVariant GetTaskType()
        {
            return TaskVariant.CheckDataForExport;
        }

        protected override DataChangeMode GetMode()
        {
            return Services.ADESettings.AdminSettings.ExportMode;
        }

        protected override int GetFirstHour()
        {
            // Hours are read again on every call, so changes made in the admin settings show up in
            // the next period calculation.
            return Services.ADESettings.AdminSettings.ExportFrom.Value;
        }

        protected override int GetLastHour()
        {
            return Services.ADESettings.AdminSettings.ExportTill.Value;
        }
    }
}
