/*
 * Serializable holder of the module's saved voyage filter period. New instances start from
 * SetPeriod(-6), and Save writes this instance through CommonAppSettingsManager and returns its
 * result.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using BaseLib.Services;
using DBServices.EDM;
using System;
using System.Xml.Serialization;

namespace MRVModule.Settings
{
    [Serializable]
    public class MRVCommonAppSettings : ICommonAppSettings
    {
        /// <summary>
        /// XmlIgnore keeps the fixed "MRV" postfix out of the stored data.
        /// </summary>
        [XmlIgnore]
        public string PostfixFileName { get { return "MRV"; } }

        public Period VoyageFilterPeriod { get; set; }

        public MRVCommonAppSettings()
        {
            VoyageFilterPeriod = new Period();
            VoyageFilterPeriod.SetPeriod(-6);
        }

        public bool Save()
        {
            CommonAppSettingsManager<MRVCommonAppSettings> manager = new CommonAppSettingsManager<MRVCommonAppSettings>();
            return manager.Save(this);
        }
    }
}
