/*
 * Settings holding one NeedUpdate flag, loaded and saved as XML through CommonAppSettingsManager.
 */
using System;
using System.Xml.Serialization;

namespace BaseLib.Project_features.ProgramUpdates
{
    [Serializable]
    public class US_Settings : ICommonAppSettings
    {
        [XmlIgnore]
        public string PostfixFileName { get { return "US"; } }
        public bool NeedUpdate{get;set;}

        public US_Settings()
        {
            // Defaults to true, and XML loading keeps true when the stored file has no NeedUpdate
            // element.
            NeedUpdate = true;
        }

        public static US_Settings GetCurrentSettings()
        {
            var manager = new CommonAppSettingsManager<US_Settings>();
            return manager.GetSettings();
        }

        public bool Save()
        {
            var manager = new CommonAppSettingsManager<US_Settings>();
            return manager.Save(this);
        }
    }
}
