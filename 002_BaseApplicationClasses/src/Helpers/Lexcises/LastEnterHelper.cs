/*
 * Keeps a last-entry date and a last id in the user settings, and reads an install date from the
 * local machine registry. Every accessor catches exceptions and logs them. Getters then return
 * null and setters do nothing, so callers must handle a null result. The setters save the settings
 * at once.
 */
namespace BaseApplicationClasses.Helpers.Lexcises
{
    using System;
    using System.IO;

    using BaseLib;

    using Microsoft.Win32;

    /// <summary>
    /// Дата последнего входа в программу.
    /// </summary>
    public class LastEnterHelper
    {
        public static DateTime? GetLastDate()
        {
            try
            {
                return Properties.Settings.Default.lastDate;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex);
            }
            return null;
        }

        public static void SetLastDate(DateTime date)
        {
            try
            {
                // Only the date part is stored; a value of 14:30 on some day is saved as midnight
                // of that day.
                Properties.Settings.Default.lastDate = date.Date;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex);
            }
        }

        public static DateTime? GetLastInstallDate()
        {
            // Path.Combine joins the parts with backslashes on Windows, which is also the registry
            // separator. The key sits under SOFTWARE, a fixed vendor folder, the program name, the
            // module as its integer value and the version, so each module and version has its own
            // key.
            var path = Path.Combine(
                "SOFTWARE",
                "SOLBENIA",
                AppManager.CommonInfo.ProgramName,
                ((int)AppManager.CommonInfo.Module).ToString(),
                AppManager.CommonInfo.Version.ToString());

            try
            {
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path))
                {
                    // A missing key or a missing Date value means there is no install date, not an
                    // error, so nothing is logged.
                    if (key == null)
                        return null;
                    var date = key.GetValue("Date");
                    if (date == null)
                        return null;

                    DateTime newGetDate;
                    // The stored value is read as text and parsed with the current culture. Text
                    // that can't be parsed is logged with its raw content and gives null.
                    if (DateTime.TryParse(date.ToString(), out newGetDate))
                        return newGetDate;

                    AppManager.WriteLog("Loading value from registry failed :" + date);
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Loading value from registry failed.");
                return null;
            }
        }
        
        /// <summary>
        /// Returns null only when reading the setting throws.
        /// </summary>
        public static int? GetLastId()
        {
            try
            {
                return Properties.Settings.Default.lastId;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex);
                return null;
            }
        }

        public static void SetLastId(int lastId)
        {
            try
            {
                Properties.Settings.Default.lastId = lastId;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex);
            }
        }
    }
}
