using PMSModule.ViewModels.Services.CompanySetting;

namespace PMSModule
{
    /// <summary>
    /// Process-wide cache of company settings, loaded on first read and reloaded only by Update or
    /// after ClearSettings.
    /// </summary>
    public class PMSCompanySetting
    {
        private static UI_CompanySetting _CompanySetting;
        public static UI_CompanySetting CompanySetting {
            get { if (_CompanySetting == null) Update(); return _CompanySetting; }
        }
        
        public static void Update()
        {
            // Takes a deep clone so edits to the cached copy do not reach the service's own
            // instance.
            _CompanySetting = new CompanySettingService().Get(getDeepClone: true);
        }

        public static void ClearSettings()
        {
            // The next read of CompanySetting reloads through Update.
            _CompanySetting = null;
        }
    }
}
