using System;
using System.Collections.Generic;
using System.Reflection;
using BaseApplicationClasses;
using BaseApplicationClasses.Helpers;
using BaseLib;
using DBServices;

namespace PMS
{
    /// <summary>
    /// The program's start: AppMain checks the instance, the startup data, the licence and the
    /// updates, then opens the main window that this class makes.
    /// </summary>
    public partial class App : AppMain
    {
        public App()
            : base(AppDomain.CurrentDomain.BaseDirectory)
        {
            // What the program is; the licence check adds the company, vessel and permissions.
            var assembly = GetAssembly();
            var initializeInfo = InitializeInfoManager.GetInitializeInfo(assembly);
            AppManager.CommonInfo = new CommonProgrammInfo()
            {
                ProgramName = assembly.GetName().Name,
                Version = new ProgramVersion(assembly.GetName().Version.ToString()),
                Module = initializeInfo != null ? (CommonProgrammInfo.TypeModule)initializeInfo.ModuleId : CommonProgrammInfo.TypeModule.None,
                Projects = new List<CommonProgrammInfo.ProjectName>()
                {
                    CommonProgrammInfo.ProjectName.PMS, CommonProgrammInfo.ProjectName.SMS,
                    CommonProgrammInfo.ProjectName.HSEQ, CommonProgrammInfo.ProjectName.MRV
                }
            };
            AppManager.ContactInfo = new DeveloperContactInfo();
        }

        protected override MainWindowBase GetMainWindow()
        {
            return new MainWindow();
        }

        protected override Assembly GetAssembly()
        {
            return typeof(App).Assembly;
        }

        /// <summary>
        /// The ship manager's database and the exchange journal; each gets its connection string
        /// from the connection settings saved on this machine (DBSettings).
        /// </summary>
        protected override void InitializeDatabases()
        {
            new DB(DBType.ShipManager, DBType.ShipManager.ToString()).Initialize();
            new DB(DBType.ExportImportInfo, DBType.ExportImportInfo.ToString()).Initialize();
        }
    }
}
