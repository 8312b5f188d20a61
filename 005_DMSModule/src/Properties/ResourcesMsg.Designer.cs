namespace DMSModule.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан системой StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourcesMsg {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesMsg() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DMSModule.Properties.ResourcesMsg", typeof(ResourcesMsg).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        ///   Ищет локализованную строку, похожую на * Показать документ?.
        /// </summary>
        public static string mConfirMakeVisibleDocument {
            get {
                return ResourceManager.GetString("mConfirMakeVisibleDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Удалить документ?.
        /// </summary>
        public static string mConfirmDelDocument {
            get {
                return ResourceManager.GetString("mConfirmDelDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Удалить файл из списка?.
        /// </summary>
        public static string mConfirmDelFileFromList {
            get {
                return ResourceManager.GetString("mConfirmDelFileFromList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Удалить раздел?.
        /// </summary>
        public static string mConfirmDelPartition {
            get {
                return ResourceManager.GetString("mConfirmDelPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Удалить раздел и все связанные с ним документы?.
        /// </summary>
        public static string mConfirmDelPartitionWithDocs {
            get {
                return ResourceManager.GetString("mConfirmDelPartitionWithDocs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Скрыть документ?.
        /// </summary>
        public static string mConfirmMakeInvisibleDocument {
            get {
                return ResourceManager.GetString("mConfirmMakeInvisibleDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Документ с таким номером уже существует.
        /// </summary>
        public static string mErNotUniqueDocNum {
            get {
                return ResourceManager.GetString("mErNotUniqueDocNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Раздел с таким номером уже существует.
        /// </summary>
        public static string mErNotUniquePartitionNum {
            get {
                return ResourceManager.GetString("mErNotUniquePartitionNum", resourceCulture);
            }
        }
    }
}
