/*
 * Static logging entry points keyed by a CustomLog subtype. Each closed Logger<T> gets its own
 * static fields, so each T writes to its own subfolder. That folder lies under the user profile in
 * AppManager.UserDocumentsDir and is created on first use. Messages and exceptions go to one Log
 * built from the program name, module and version.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace BaseLib.CustomLog
{
    public class Logger<T> where T : CustomLog, new()
    {
        /// <summary>
        /// Static fields initialise in textual order, so LogDir is ready before _Logger is built
        /// from it.
        /// </summary>
        private static String LogDir = GetDocumentDirPath(AppManager.UserDocumentsDir);
        private static Log _Logger = new Log(LogDir, AppManager.CommonInfo.ProgramName + " " + AppManager.CommonInfo.Module + " " + AppManager.CommonInfo.Version, "Log");

        public static void LogExeption(Exception e, string message)
        {
            Logger<T>._Logger.Write(e, message);
        }

        public static void LogMessage(string message)
        {
            Logger<T>._Logger.Write(message);
        }

        public static void OpenLogDir()
        {
            if (!Directory.Exists(LogDir)) return;

            try
            {
                Process p_Log = new Process();
                // Starting a process on a directory path makes the shell open the folder. Any
                // failure is swallowed.
                p_Log.StartInfo = new ProcessStartInfo(LogDir);
                p_Log.Start();
            }
            catch { }
        }

        protected static string GetDocumentDirPath(string DocumentDirName)
        {
            // A temporary T is created only to ask for its subfolder name. Creation errors are
            // ignored, so the returned path may not exist, which OpenLogDir checks.
            string datadir = System.IO.Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), DocumentDirName, (new T()).GetSubFolderName());
            try { Directory.CreateDirectory(datadir); }
            catch { }
            return datadir;
        }
    }

    public class Log1C : CustomLog
    {
        public override string GetSubFolderName()
        {
            return "Log1C";
        }
    }

    public abstract class CustomLog
    {
        public abstract string GetSubFolderName();
    }
}
