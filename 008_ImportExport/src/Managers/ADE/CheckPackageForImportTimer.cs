/*
 * Feeds the shared DataExchangeTimer logic for the package-check task. The last run time, period,
 * mode and allowed hour window all come from ADESettings.AdminSettings, which wraps the cached
 * settings in a new object on each read. SetLastActionTime writes only into the settings object it
 * is given. ImportFrom and ImportTill are read with .Value, so both must be set.
 */
using System;
using System.Windows.Threading;
using ImportExport.Services;
using ImportExport.UI;

namespace ImportExport.Managers.ADE
{
    public class CheckPackageForImportTimer : DataExchangeTimer
    {
        public CheckPackageForImportTimer(Action<Action> check) : base(check) { }

        protected override DateTime? GetLastActionTimeInDB()
        {
            return ADESettings.AdminSettings.LastCheckPackageForImport;
        }

        protected override ADEPeriodVariantValue GetPeriod_NotificationMode()
        {
            return ADESettings.AdminSettings.CheckPackageForImportPeriod;
        }

        protected override void SetLastActionTime(DateTime value, UI_ADESettingsForAdmin settings)
        {
            settings.LastCheckPackageForImport = value;
        }

        protected override TaskVariant GetTaskType()
        {
            return TaskVariant.CheckPackageForImport;
        }

        protected override bool StartNow { get { return true; } }

        protected override DataChangeMode GetMode()
        {
            return ADESettings.AdminSettings.ImportMode;
        }

        protected override int GetFirstHour()
        {
            return ADESettings.AdminSettings.ImportFrom.Value;
        }

        protected override int GetLastHour()
        {
            return ADESettings.AdminSettings.ImportTill.Value;
        }

        protected override bool NeedStartTimer()
        {
            // The timer runs only if the base check passes and either the import mode is not Auto
            // or UseImportFromServer is false. So in Auto mode with server import switched on,
            // this timer stays off.
            return base.NeedStartTimer() && (GetMode() != DataChangeMode.Auto || ADESettings.AdminSettings.UseImportFromServer == false);
        }
    }
}
