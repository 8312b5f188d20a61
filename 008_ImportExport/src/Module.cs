/*
 * Holds the module's shared settings, file-name constants and version limits, together with
 * callbacks that the hosting program registers. Initialize must run before Settings is used,
 * because Settings is only created there. Three Initialize methods store host callbacks, and each
 * assignment replaces any callback that was stored before. The matching wrapper methods then call
 * these callbacks, but they differ when a callback is missing. ReloadInspectionsDataOnActiveTab
 * returns false and AnalazeDBState does nothing, while PropositionsFormShow and
 * CompanySettingsClear throw.
 */
using System;
using System.Collections.Generic;
using ImportExport.Managers;
using ImportExport.Services;
using BaseLib;

namespace ImportExport
{
    public class Module
    {
        /// <summary>
        /// Version of this module's exchange service. The next constant is the lowest server
        /// service version it accepts.
        /// </summary>
        public static readonly ProgramVersion ServiceVersion = new ProgramVersion(1, 0, 2);
        public static readonly ProgramVersion MinServerServiceVersion = new ProgramVersion(1, 0, 2);
        /// <summary>
        /// Extension of packages made by the company side, while SHIP_EXPORT_EXTENTION is the one
        /// for packages made by a ship.
        /// </summary>
        public static readonly string COMP_EXPORT_EXTENTION
            = ".cep";
        public static readonly string SHIP_EXPORT_EXTENTION
            = ".sep";
        /// <summary>
        /// The following names are the entries and folder used inside a package archive, for
        /// example PackageInfo is read by PackageInfoManager.
        /// </summary>
        public static readonly string PACKET_FILE_NAME
            = "Data.data";
        public static readonly string PACKET_HASH_FILE_NAME
            = "Data.hash";
        public static readonly string VERSION_INFO_FILE_NAME
            = "Version";
        public static readonly string PACKET_INFO_FILE_NAME
            = "PackageInfo";
        public static readonly string PACKET_FILES_DIR_NAME
            = "Files";

        /// <summary>
        /// Packages made by program versions before 2.1.5 have no step statistics.
        /// </summary>
        public static readonly ProgramVersion FIRST_VERSION_WITH_STEP_STATISTIC = new ProgramVersion(2, 1, 5);

        public static string EXPORT_EXTENTION
        {
            get
            {
                // A ship exports .sep and imports .cep; the company side does the reverse, so one
                // side's export is always the other side's import.
                return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
                    ? SHIP_EXPORT_EXTENTION : COMP_EXPORT_EXTENTION;
            }
        }

        public static string IMPORT_EXTENTION
        {
            get
            {
                return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
                    ? COMP_EXPORT_EXTENTION : SHIP_EXPORT_EXTENTION;
            }
        }

        public static ModuleSettings Settings;
        public static List<CommonProgrammInfo.ProjectName> Projects;

        /// <summary>
        /// True while the program runs only to update its database: no exchange with the server
        /// is started then.
        /// </summary>
        public static bool IsProgramInModeUpdate { get; private set; }

        public static void Initialize(bool isProgramInModeUpdate, bool showOperCommentsToShip = false)
        {
            IsProgramInModeUpdate = isProgramInModeUpdate;
            Settings = new ModuleSettings(showOperCommentsToShip);
        }

        public delegate bool ReloadDataMethod();
        private static event ReloadDataMethod _reloadInspectionsDataOnActiveTab;
        private static Action _analazeDBStateMethod;
        public static void InitializeReloadMethod(Action analazeDBStateMethod, ReloadDataMethod reloadInspectionsDataOnActiveTabMethod)
        {
            _analazeDBStateMethod = analazeDBStateMethod;
            // The assignment replaces any handlers stored before instead of adding to them.
            _reloadInspectionsDataOnActiveTab = reloadInspectionsDataOnActiveTabMethod;
        }

        public delegate bool PropositionsFormShowMethod();
        private static event PropositionsFormShowMethod _propositionsFormShowMethod;
        public static void InitializePropositionsFormShowMethod(PropositionsFormShowMethod propositionsFormShowMethod)
        {
            _propositionsFormShowMethod = propositionsFormShowMethod;
        }

        private static event Action _companySettingsClearMethod;
        public static void InitializeCompanySettingsClearMethod(Action companySettingsClearMethod)
        {
            _companySettingsClearMethod = companySettingsClearMethod;
        }

        public static bool ReloadInspectionsDataOnActiveTab()
        {
            // Without a registered callback no reload happens, and false is returned.
            if (_reloadInspectionsDataOnActiveTab != null)
                return _reloadInspectionsDataOnActiveTab();
            return false;
        }
        /// <summary>
        /// Checks the database state again through the program's analyzer, as after a failed
        /// recovery.
        /// </summary>
        public static void AnalazeDBState()
        {
            if (_analazeDBStateMethod != null)
                _analazeDBStateMethod();
        }
        public static bool PropositionsFormShow()
        {
            // Unlike the reload and analyze wrappers, a missing callback here is an error and
            // throws.
            if (_propositionsFormShowMethod != null)
                return _propositionsFormShowMethod();
            else throw new Exception("Need to initialize method PropositionsFormShow!");
        }
        internal static void CompanySettingsClear()
        {
            // Also throws when nothing is registered. The message in the exception names
            // CompanySettingsUpdate.
            if (_companySettingsClearMethod != null)
                _companySettingsClearMethod();
            else throw new Exception("Need to initialize method CompanySettingsUpdate!");
        }
    }
}
