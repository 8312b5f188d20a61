using System;

namespace PMSModule
{
    /// <summary>
    /// Settings of the maintenance module: the user's own settings, and the periods and limits its
    /// screens open with.
    /// </summary>
    public static class ModuleSettings
    {
        private static PMSUserSettings _UserSettings;

        public static PMSUserSettings UserSettings
        {
            get { return _UserSettings ?? (_UserSettings = new PMSUserSettings()); }
        }

        /// <summary>
        /// A history list opens on this many months back from today.
        /// </summary>
        public static int HistoryPeriodMounth { get { return 12; } }

        /// <summary>
        /// A report opens on this many months back from today (the shared default).
        /// </summary>
        public static int ReportPeriodMounth { get { return Shared.ModuleSettings.ReportPeriodMounth; } }

        /// <summary>
        /// The last day jobs can be listed and planned on a period: a year from today.
        /// </summary>
        public static DateTime MaxJobOnPeriod { get { return DateTime.Today.AddYears(1); } }

        /// <summary>
        /// The largest file a requisition takes: 100 MB, the program's upload limit.
        /// </summary>
        public static long MaxLengthFileToUploadForRequisition { get { return 1024 * 1024 * 100; } }
    }
}
