/*
 * Routes the module's messages and exceptions to the LogIE custom log.
 */
using BaseLib.CustomLog;
using ImportExport.Services;

namespace ImportExport.Managers
{
    class Logger
    {
        internal static void LogExeption(System.Exception e, string message)
        {
            Logger<LogIE>.LogExeption(e, message);
        }

        /// <summary>
        /// Messages marked debug-only are dropped unless the user setting LogDebugMessages is on.
        /// </summary>
        internal static void WriteLog(string message, bool onlyForDebug = false)
        {
            if (!onlyForDebug || ModuleSettings.UserSettings.CommonAppSettings.LogDebugMessages)
                Logger<LogIE>.LogMessage(message);
        }
    }
}
