/*
 * Caches the database settings once in a static field, loading them on first access. Each property
 * read wraps that shared cache in a new UI object. Update reloads from the service and raises
 * Updated. ClearSettings forces a reload on the next read.
 */
using System;
using DBServices;
using ImportExport.UI;
using ImportExport.ViewModels;

namespace ImportExport.Services
{
    public class ADESettings
    {
        private static DBServices.ADESettings _Settings;

        public static UI_ADESettingsForSysAdmin SysAdminSettings
        {
            get
            {
                if (_Settings == null) Update();
                return new UI_ADESettingsForSysAdmin(_Settings);
            }
        }

        public static UI_ADESettingsForAdmin AdminSettings
        {
            get
            {
                if (_Settings == null) Update();
                return new UI_ADESettingsForAdmin(_Settings);
            }
        }

        public static void Update()
        {
            _Settings = new ADESettingsService().Get(true);
            // Raised after each reload, and only when at least one handler is attached.
            if (Updated != null) Updated();
        }

        public static event Action Updated;

        internal static void ClearSettings()
        {
            _Settings = null;
        }
    }
}
