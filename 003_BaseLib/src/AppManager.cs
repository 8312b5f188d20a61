using System;
using System.IO;
using BaseLib.Project_features;

namespace BaseLib
{
    /// <summary>
    /// The running program as the shared code sees it: what it is, who works in it, its folders
    /// and its log.
    /// </summary>
    public static class AppManager
    {
        private static Log _ProgLog;

        public static CommonProgrammInfo CommonInfo { get; set; }
        public static InitializeInfo InitializeInfo { get; set; }
        public static DeveloperContactInfo ContactInfo { get; set; }
        public static AppUser CurrentUser { get; private set; }

        static AppManager()
        {
            CommonInfo = new CommonProgrammInfo();
            ContactInfo = new DeveloperContactInfo();
            CurrentDir = AppDomain.CurrentDomain.BaseDirectory;
        }

        public static void UserLogin(AppUser user)
        {
            CurrentUser = user;
        }

        public static void UserLogout()
        {
            CurrentUser = null;
        }

        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string CurrentDir { get; internal set; }

        /// <summary>
        /// Data shared by all users and all versions, e.g. the licence: CommonApplicationData\ProgramName.
        /// </summary>
        public static string CommonAppDirWithoutVersion
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CommonInfo.ProgramName ?? string.Empty); }
        }

        /// <summary>
        /// Data shared by all users of this module and version, e.g. "...\ProgramName\Ship v2.1.5".
        /// </summary>
        public static string CommonAppDir
        {
            get { return SetupParametersManager.GetSetupParametersFileFolderPath(CommonAppDirWithoutVersion, CommonInfo.Module, CommonInfo.Version.ToString()); }
        }

        /// <summary>
        /// The user's documents for every version: MyDocuments\ProgramName.
        /// </summary>
        public static string UserDocumentsDirWithoutVersion
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), CommonInfo.ProgramName ?? string.Empty); }
        }

        /// <summary>
        /// The user's documents for this module and version, where the log is kept.
        /// </summary>
        public static string UserDocumentsDir
        {
            get { return SetupParametersManager.GetSetupParametersFileFolderPath(UserDocumentsDirWithoutVersion, CommonInfo.Module, CommonInfo.Version.ToString()); }
        }

        /// <summary>
        /// The program log, made in UserDocumentsDir on first use.
        /// </summary>
        public static Log ProgLog
        {
            get { return _ProgLog ?? (_ProgLog = new Log(UserDocumentsDir, string.Format("{0} {1} {2}", CommonInfo.ProgramName, CommonInfo.GetTypeModuleToString(), CommonInfo.Version))); }
            set { _ProgLog = value; }
        }

        public static bool WriteLog(Exception exception, string comments = null)
        {
            return ProgLog.Write(exception, comments);
        }

        public static void WriteLog(string text)
        {
            ProgLog.Write(text);
        }
    }

    /// <summary>
    /// How to reach the program's developer, shown on the licence request and About screens.
    /// </summary>
    public class DeveloperContactInfo
    {
        public string Email { get; set; }
        public string Site { get; set; }
        public string Skype { get; set; }
        public string Tel { get; set; }
        public string SupportTel { get; set; }
    }
}
