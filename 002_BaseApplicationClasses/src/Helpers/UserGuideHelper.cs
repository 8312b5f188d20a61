/*
 * Opens the user guide by starting a process on a help file. When the language is English it tries
 * the first .chm file in UserGuide\en. Any other language, or an English attempt that finds
 * nothing, moves on to the first .pdf in UserGuide\ru.
 */
using System;
using BaseLib;
using System.IO;
using System.Diagnostics;
using BaseLib.Project_features;
using BaseApplicationClasses.Services;
using System.Collections.Generic;
using System.Linq;

namespace BaseApplicationClasses.Helpers
{
    public class UserGuideHelper
    {
        private static string HelpFormatFile_En = "*.chm";
        private static string HelpFormatFile_Ru = "*.pdf";

        /// <summary>
        /// Recomputed on each access from AppManager.CurrentDir, so a change of that directory is
        /// picked up.
        /// </summary>
        private static string HelpDir_En { get { return Path.Combine(AppManager.CurrentDir, "UserGuide", "en"); } }
        private static string HelpDir_Ru { get { return Path.Combine(AppManager.CurrentDir, "UserGuide", "ru"); } }

        public static void OpenUserGuideFile()
        {
            try
            {
                if (LanguageHelper.CurrentApplicationLanguage == LanguageTypes.EN)
                    if (OpenUserGuideInDir(HelpDir_En, HelpFormatFile_En)) return;

                // Logged only when neither folder yields a file; a failure to start the viewer is
                // caught below instead.
                if (!OpenUserGuideInDir(HelpDir_Ru, HelpFormatFile_Ru))
                    AppManager.WriteLog("User Guide files were not found!");
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't open User Guide File!");
            }
        }

        private static Boolean OpenUserGuideInDir(String dirName, String fileFormat)
        {
            if (!Directory.Exists(dirName)) return false;

            // EnumerateFiles returns files unsorted, so with several matches this code does not
            // fix which one opens.
            List<String> fileList = Directory.EnumerateFiles(dirName, fileFormat).ToList();
            if (fileList.Count > 0)
            {
                Process HelpProcess = new Process
                {
                    StartInfo = new ProcessStartInfo(fileList[0])
                };

                HelpProcess.Start();
                return true;
            }
            else
            {
                return false; 
            }
        }
    }
}
