/*
 * Loads export and import settings once into a static field that all instances share. The save
 * method writes that shared copy. Update replaces it with a fresh load, which every instance then
 * sees.
 */
using BaseLib;

namespace ImportExport.Services
{
    public class UserSettings
    {
        private static ExportImportSettings _CommonAppSettings;

        internal ExportImportSettings CommonAppSettings
        {
            get
            {
                if (_CommonAppSettings == null)
                    _CommonAppSettings = new CommonAppSettingsManager<ExportImportSettings>().GetSettings();
                return _CommonAppSettings;
            }
        }

        public bool CommonAppSettingsSave()
        {
            // Reading the property triggers the lazy load, so this catches a manager that returned
            // null.
            if (CommonAppSettings == null) return false;
            return CommonAppSettings.Save();
        }

        public void Update()
        {
            _CommonAppSettings = new CommonAppSettingsManager<ExportImportSettings>().GetSettings();
        }
    }
}
