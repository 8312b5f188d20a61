/*
 * Specializes DataExchangeTimer for the periodic check for a package to download. It feeds the
 * base timer values read from AdminSettings: the last check time, the period, the import mode and
 * the import hour window. The check delegate is passed straight to the base constructor.
 * SetLastActionTime writes the new time into the settings object it is given, not into
 * AdminSettings.
 */
using System;
using static ImportExport.Services.ADESettings;
using BaseApplicationClasses;
using UIMessager.Services.UserMsgManager;
using UIMessager.Services.Message;
using Shared;
using ImportExport.UI;

namespace ImportExport.Managers.ADE
{
    public class CheckDownloadingPackageTimer : DataExchangeTimer
    {
        /// <param name="check">Run check function with passed action, on fault call action and start again</param>
        public CheckDownloadingPackageTimer(Action<Action> check) : base(check) { }

        /// <summary>
        /// last check of package for download
        /// </summary>
        protected override DateTime? GetLastActionTimeInDB()
        {
            return AdminSettings.LastCheckPackageForDownload;
        }

        protected override ADEPeriodVariantValue GetPeriod_NotificationMode()
        {
            return AdminSettings.CheckPackageForImportPeriod;
        }

        protected override void SetLastActionTime(DateTime value, UI.UI_ADESettingsForAdmin settings) {
            settings.LastCheckPackageForDownload = value;
        }

        protected override TaskVariant GetTaskType()
        {
            return TaskVariant.CheckDownloadingPackage; 
        }

        protected override bool StartNow
        {
            // Fixed to true for this timer instead of being read from settings.
            get { return true; }
        }

        protected override DataChangeMode GetMode()
        {
            return AdminSettings.ImportMode;
        }

        protected override int GetFirstHour()
        {
            // ImportFrom is cast to int, so the base receives the window start as a whole hour
            // number; ImportTill is handled the same way below.
            return (int)AdminSettings.ImportFrom;
        }

        protected override int GetLastHour()
        {
            return (int)AdminSettings.ImportTill;
        }

        protected override bool NeedStartTimer()
        {
            // Both tests must pass, so when UseImportFromServer is off this returns false whatever
            // the base check says.
            return base.NeedStartTimer() && AdminSettings.UseImportFromServer;
        }
    }
}
