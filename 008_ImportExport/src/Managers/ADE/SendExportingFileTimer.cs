/*
 * Timer that schedules sending the exported data. It gives DataExchangeTimer the LastExportingData
 * time and ExportingPeriod from the admin settings, plus the export mode and hour window shared
 * with the other export timers, so all of them run in the same window.
 */
using System;

namespace ImportExport.Managers.ADE
{
    public class SendExportingFileTimer : DataExchangeTimer
    {

        public SendExportingFileTimer(Action<Action> send) : base(send) { }

        protected override DateTime? GetLastActionTimeInDB()
        {
            return Services.ADESettings.AdminSettings.LastExportingData;
        }

        protected override ADEPeriodVariantValue GetPeriod_NotificationMode()
        {
            return Services.ADESettings.AdminSettings.ExportingPeriod;
        }

        protected override void SetLastActionTime(DateTime value, UI.UI_ADESettingsForAdmin settings)
        {
            // Called from SaveNewLastDate with a freshly loaded settings object, which the base
            // class then saves and reloads.
            settings.LastExportingData = value;
        }

        protected override TaskVariant GetTaskType()
        {
            return TaskVariant.SendExportingData;
        }

        protected override UI.DataChangeMode GetMode()
        {
            return Services.ADESettings.AdminSettings.ExportMode;
        }

        protected override int GetFirstHour()
        {
            // ExportFrom and ExportTill are read through .Value on each call, so they must already
            // be set whenever a period is computed.
            return Services.ADESettings.AdminSettings.ExportFrom.Value;
        }

        protected override int GetLastHour()
        {
            return Services.ADESettings.AdminSettings.ExportTill.Value;
        }
    }
}
