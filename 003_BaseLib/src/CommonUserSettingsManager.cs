/*
 * Settings manager that stores settings in the user's documents directory; when the base asks for
 * new settings, it reads them from an older settings file if GetSettings(string) supplied one that
 * exists.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Shapes;
using System.IO;

namespace BaseLib
{
    public class CommonUserSettingsManager<TSettings> : CommonAppSettingsManager<TSettings> where TSettings : ICommonUserSettings, new()
    {
        private string _OldSettingsPath;

        protected override string GetPath()
        {
            return AppManager.UserDocumentsDirWithoutVersion;
        }

        protected override TSettings GetNewSettings()
        {
            // Falls back to the base defaults if no old path was given or no settings file exists
            // there.
            if (string.IsNullOrEmpty(_OldSettingsPath) || !File.Exists(_OldSettingsPath))
                return base.GetNewSettings();

            return ReadSettingsFromFile(_OldSettingsPath);
        }

        public TSettings GetSettings(string oldSettingsPath)
        {
            // Must be set before GetSettings() so that GetNewSettings can see it; the value stays
            // for later calls.
            _OldSettingsPath = System.IO.Path.Combine(oldSettingsPath, SETTINGS_FILE_NAME);

            return GetSettings();
        }
    }
}
