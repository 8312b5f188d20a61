using PMSModule.UI.CompanySettings;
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
            // Each read loads its own copy; the cache needs no logo data, so the light read is
            // taken.
            _CompanySetting = new CompanySettingService().Get(readOnly: true);
        }

        public static void ClearSettings()
        {
            // The next read of CompanySetting reloads through Update.
            _CompanySetting = null;
        }
    }
}
