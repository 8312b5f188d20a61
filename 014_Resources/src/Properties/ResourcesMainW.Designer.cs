namespace Resources.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourcesMainW {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ResourcesMainW() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Properties.ResourcesMainW", typeof(ResourcesMainW).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAboutAutoCompanyModule.
        /// </summary>
        public static string txtAboutAutoCompanyModule {
            get {
                return ResourceManager.GetString("txtAboutAutoCompanyModule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAboutAutoShipModule.
        /// </summary>
        public static string txtAboutAutoShipModule {
            get {
                return ResourceManager.GetString("txtAboutAutoShipModule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAboutCompanyModule.
        /// </summary>
        public static string txtAboutCompanyModule {
            get {
                return ResourceManager.GetString("txtAboutCompanyModule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAboutShipModule.
        /// </summary>
        public static string txtAboutShipModule {
            get {
                return ResourceManager.GetString("txtAboutShipModule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtAboutTerminalModule.
        /// </summary>
        public static string txtAboutTerminalModule {
            get {
                return ResourceManager.GetString("txtAboutTerminalModule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtMenuDirectories.
        /// </summary>
        public static string txtMenuDirectories {
            get {
                return ResourceManager.GetString("txtMenuDirectories", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtNotAvailableHSEQModuleForLic.
        /// </summary>
        public static string txtNotAvailableHSEQModuleForLic {
            get {
                return ResourceManager.GetString("txtNotAvailableHSEQModuleForLic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtNotAvailableMRVModuleForLic.
        /// </summary>
        public static string txtNotAvailableMRVModuleForLic {
            get {
                return ResourceManager.GetString("txtNotAvailableMRVModuleForLic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtNotAvailableModule.
        /// </summary>
        public static string txtNotAvailableModule {
            get {
                return ResourceManager.GetString("txtNotAvailableModule", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtNotAvailableModuleForLic.
        /// </summary>
        public static string txtNotAvailableModuleForLic {
            get {
                return ResourceManager.GetString("txtNotAvailableModuleForLic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to txtNotAvailableSMSModuleForLic.
        /// </summary>
        public static string txtNotAvailableSMSModuleForLic {
            get {
                return ResourceManager.GetString("txtNotAvailableSMSModuleForLic", resourceCulture);
            }
        }
    }
}
