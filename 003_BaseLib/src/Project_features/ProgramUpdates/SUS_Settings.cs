/*
 * Settings holding a port and an updates folder, read and written as XML by a generic settings
 * manager that each load or Save creates anew. PostfixFileName is kept out of the XML.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace BaseLib.Project_features.ProgramUpdates
{
    [Serializable]
    public class SUS_Settings : ICommonSolbeniaSettings
    {
        [XmlIgnore]
        public string PostfixFileName { get { return "SUS"; } }
        public int Port { get; set; }
        public string UpdateFolder{ get; set; }

        /// <summary>
        /// XmlSerializer also runs this constructor when loading, so defaults are computed each
        /// time and then overwritten by stored values. A failure is only logged, leaving any value
        /// not yet set at its default.
        /// </summary>
        public SUS_Settings()
        {
            try
            {
                Port = AvailablePortManager.GetPortForUpdateService();
                UpdateFolder = GetDefaultPathToUpdatesFolder();
            }
            catch(Exception ex)
            {
                AppManager.WriteLog(ex, "Can't initialize settings!");
            }
        }

        public static SUS_Settings GetCurrentSettings()
        {
            var manager = new CommonSolbeniaSettingsManager<SUS_Settings>();
            return manager.GetSettings();
        }

        public bool Save()
        {
            var manager = new CommonSolbeniaSettingsManager<SUS_Settings>();
            return manager.Save(this);
        }

        public static string GetDefaultPathToUpdatesFolder()
        {
            // A fixed subfolder of the machine-wide application data folder, shared by all users.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"SOLBENIA UPDATES");
        }
    }
}
