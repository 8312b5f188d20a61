//------------------------------------------------------------------------------
// Strongly typed resources of the program (PMS.Properties.Resources).
//------------------------------------------------------------------------------

namespace PMS.Properties {
    using System;
    
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PMS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string txtRankListForFleet {
            get {
                return ResourceManager.GetString("txtRankListForFleet", resourceCulture);
            }
        }
    }
}
