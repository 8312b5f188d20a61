namespace BaseApplicationClasses.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaseApplicationClasses.Properties.ResourcesMsg", typeof(ResourcesMsg).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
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
        ///   Ищет локализованную строку, похожую на
        ///Для применения даного исправления требуется обновlение
        ///
        ///
        ///Если вы хотите закрыть программу и перейти на вкладку "Загрузка ключа" для ввода нового &quot;new&quot; Файла-Лицензии? .
        /// </summary>
        public static string mErBadLicense {
            get {
                return ResourceManager.GetString("mErBadLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на
        ///Данная версия является устаревшей, и не может быть запушена! Выполните обновление, или же запросите корректный файл-лицензию.
        ///
        ///Хотите перейти в запросам?.
        /// </summary>
        public static string mErCreateRequest {
            get {
                return ResourceManager.GetString("mErCreateRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ({0}) Не удалось загрузить лицензионные ключи..
        /// </summary>
        public static string mErFailedLoad {
            get {
                return ResourceManager.GetString("mErFailedLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на
        ///Срок действия лицензии истек! Программа будет закрыта.
        /// </summary>
        public static string mErLicHasExpired {
            get {
                return ResourceManager.GetString("mErLicHasExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка перезапуска службы обновления.
        /// </summary>
        public static string mErReStartService {
            get {
                return ResourceManager.GetString("mErReStartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Необходимо обновить приложение!
        ///Установка нового оновлениия также применить новый файл-лицензию.
        ///
        ///Перейти в обновлению?.
        /// </summary>
        public static string mWantUpdateFromLicense {
            get {
                return ResourceManager.GetString("mWantUpdateFromLicense", resourceCulture);
            }
        }
    }
}
