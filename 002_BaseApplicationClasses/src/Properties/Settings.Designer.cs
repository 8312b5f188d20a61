namespace BaseApplicationClasses.Properties {
    
    
    /// <summary>
    /// The user's settings of this library: the last entry into the program (date and licence),
    /// read and written by LastEnterHelper.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0001-01-01")]
        public global::System.DateTime lastDate {
            get {
                return ((global::System.DateTime)(this["lastDate"]));
            }
            set {
                this["lastDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int lastId {
            get {
                return ((int)(this["lastId"]));
            }
            set {
                this["lastId"] = value;
            }
        }
    }
}
