/*
 * Holds one per-instance flag and a process-wide UserSettings that is created lazily.
 */
using BaseLib;

namespace ImportExport.Services
{
    public class ModuleSettings
    {
        private static UserSettings _UserSettings;
        
        public bool ShowOperCommentsToShip { get; private set; }

        public static int JournalPeriodMounth
        {
            get { return 6; }
        }

        public ModuleSettings(bool showOperCommentsToShip)
        {
            ShowOperCommentsToShip = showOperCommentsToShip;
        }

        public static UserSettings UserSettings
        {
            // The first access creates the instance, and every later access returns the same one.
            get { return _UserSettings ?? (_UserSettings = new UserSettings()); }
        }
    }
}
