using System;
using System.IO;
using System.Xml.Serialization;

namespace BaseLib
{
    /// <summary>
    /// Settings the user's documents keep per version; CommonUserSettingsManager adds none.
    /// </summary>
    public interface ICommonUserSettings : ICommonAppSettings
    {
    }

    /// <summary>
    /// Reads and saves one kind of settings as XML in the user's documents for this program
    /// version (or a folder below it). A missing or unreadable file gives new settings.
    /// </summary>
    public class CommonAppSettingsManager<TSettings> where TSettings : ICommonAppSettings, new()
    {
        private readonly string _Folder;

        /// <summary>
        /// In a debug build the file name gets "_Debug", so a developer's settings stay apart
        /// from those of an installed program.
        /// </summary>
        protected static bool UseDebugSettings { get; set; }

        static CommonAppSettingsManager()
        {
            UseDebugSettings = true;
        }

        public CommonAppSettingsManager()
        {
        }

        /// <param name="folder">A folder below the settings folder.</param>
        public CommonAppSettingsManager(string folder)
        {
            _Folder = folder;
        }

        /// <summary>
        /// The settings file's name, from the settings' postfix.
        /// </summary>
        protected string SETTINGS_FILE_NAME
        {
            get
            {
                var name = "Settings" + new TSettings().PostfixFileName;
#if DEBUG
                if (UseDebugSettings)
                    name += "_Debug";
#endif
                return name + ".xml";
            }
        }

        protected virtual string GetPath()
        {
            return AppManager.UserDocumentsDir;
        }

        private string GetFolderPath()
        {
            return string.IsNullOrEmpty(_Folder) ? GetPath() : Path.Combine(GetPath(), _Folder);
        }

        protected virtual TSettings GetNewSettings()
        {
            return new TSettings();
        }

        /// <summary>
        /// The settings in the file, or the default (null) when it cannot be read.
        /// </summary>
        protected TSettings ReadSettingsFromFile(string path)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                    return (TSettings)new XmlSerializer(typeof(TSettings)).Deserialize(stream);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't read settings from \"{0}\"!", path));
                return default(TSettings);
            }
        }

        public TSettings GetSettings()
        {
            var path = Path.Combine(GetFolderPath(), SETTINGS_FILE_NAME);
            var settings = File.Exists(path) ? ReadSettingsFromFile(path) : default(TSettings);
            return settings != null ? settings : GetNewSettings();
        }

        public bool Save(TSettings settings)
        {
            var folder = GetFolderPath();
            try
            {
                Directory.CreateDirectory(folder);
                using (var stream = new FileStream(Path.Combine(folder, SETTINGS_FILE_NAME), FileMode.Create))
                    new XmlSerializer(typeof(TSettings)).Serialize(stream, settings);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Can't save settings to \"{0}\"!", folder));
                return false;
            }
        }
    }
}
