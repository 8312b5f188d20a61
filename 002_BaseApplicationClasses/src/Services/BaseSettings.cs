/*
 * Settings holding a nullable language, loaded and saved through CommonAppSettingsManager.
 * PostfixFileName is always "Base" and is excluded from XML, so Language is the only property that
 * is serialized.
 */
namespace BaseApplicationClasses.Services
{
    using System;

    using BaseLib;
    using BaseLib.Project_features;

    [Serializable]
    public class BaseSettings : ICommonAppSettings
    {
        #region IAppSettings Members

        [System.Xml.Serialization.XmlIgnore]
        public string PostfixFileName
        {
            get { return "Base"; }
        }

        public LanguageTypes? Language { get; set; }

        #endregion

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object.
        /// </summary>
        public BaseSettings() { }

        public static BaseSettings GetCurrentSettings()
        {
            // A new manager is created on each call, so no state is kept between loads and saves.
            return new CommonAppSettingsManager<BaseSettings>().GetSettings();
        }


        #region Serialize/Deserialize

        public bool Save()
        {
            return new CommonAppSettingsManager<BaseSettings>().Save(this);
        }

        #endregion
    }
}
