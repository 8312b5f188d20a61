/*
 * Gives the module one lazily created MRVUserSettings, which reads and writes the voyage filter
 * period. It works through a MRVCommonAppSettings object that CommonAppSettingsManager loads once
 * and that is then kept in a static field shared by all instances. Reads fall back to a default
 * period when nothing was loaded, and CommonAppSettingsSave persists the period that was last set.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using BaseLib.Services;
using DBServices;
using Shared;

namespace MRVModule.Settings
{
    public class ModuleSettings
    {
        private static MRVUserSettings _UserSettings;
        public static MRVUserSettings UserSettings
        {
            get
            {
                if (_UserSettings == null)
                    _UserSettings = new MRVUserSettings();
                return _UserSettings;
            }
        }
    }
    public class MRVUserSettings:NotifyPropertyChanged
    {
        private static MRVCommonAppSettings _CommonAppSettings;

        /// <summary>
        /// Period
        /// </summary>
        public Period VoyageFilterPeriod
        {
            get
            {
                if (CommonAppSettings != null && CommonAppSettings.VoyageFilterPeriod!=null)
                    return CommonAppSettings.VoyageFilterPeriod;
                else
                {
                    // The fallback is built anew on every read and never stored, so changing it
                    // has no lasting effect; only the setter puts a period into the loaded
                    // settings.
                    Period p= new Period();
                    p.SetPeriod(-6);
                    return p;
                }
            }
            set
            {
                // With no loaded settings the value is dropped, yet the change notification is
                // still raised.
                if (CommonAppSettings != null)
                    CommonAppSettings.VoyageFilterPeriod = value;
                RaisePropertyChanged(() => VoyageFilterPeriod);
            }
        }
        public bool PeriodWasSaved
        {
            get
            {
                if (CommonAppSettings != null && CommonAppSettings.VoyageFilterPeriod!=null)
                    return true;
                else
                    return false;
            }
        }

        public bool CommonAppSettingsSave()
        {
            // Returns false when the settings could not be loaded, without trying to save.
            if (CommonAppSettings == null)
                return false;
            else
                return CommonAppSettings.Save();
        }

        private MRVCommonAppSettings CommonAppSettings
        {
            get
            {
                if (_CommonAppSettings == null)
                {
                    CommonAppSettingsManager<MRVCommonAppSettings> manager = new CommonAppSettingsManager<MRVCommonAppSettings>();
                    _CommonAppSettings = manager.GetSettings();
                }
                return _CommonAppSettings;
            }
        }
    }
}
