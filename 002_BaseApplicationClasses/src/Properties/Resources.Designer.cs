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
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BaseApplicationClasses.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Ищет локализованную строку, похожую на Не удалось обновить программу!.
        /// </summary>
        public static string erFailedProgramUpdate {
            get {
                return ResourceManager.GetString("erFailedProgramUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на LICENSE.
        /// </summary>
        public static string fLicence {
            get {
                return ResourceManager.GetString("fLicence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос для получениия лицензии [.
        /// </summary>
        public static string fLicenseRequest {
            get {
                return ResourceManager.GetString("fLicenseRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Порт занят.
        /// </summary>
        public static string txtBusyPort {
            get {
                return ResourceManager.GetString("txtBusyPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается выполнить обновление в директории {0}. Для выполнения обновления этой папки потребуются права доступа администратора!.
        /// </summary>
        public static string txtCantUpdate {
            get {
                return ResourceManager.GetString("txtCantUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Организация:.
        /// </summary>
        public static string txtCompany {
            get {
                return ResourceManager.GetString("txtCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ваша организация:.
        /// </summary>
        public static string txtCompName {
            get {
                return ResourceManager.GetString("txtCompName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущая лицензия.
        /// </summary>
        public static string txtCurrentLicense {
            get {
                return ResourceManager.GetString("txtCurrentLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DEMO.
        /// </summary>
        public static string txtDEMO {
            get {
                return ResourceManager.GetString("txtDEMO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для получения демо-версии лицензии необходимо установить тип устройства Laptop/Phone в PMC Vessel и перезагрузить Внешнюю Интеграцию.
        ///Если же необходимо получить лицензию на полную версию, то обратитесь к службу поддержки.
        /// </summary>
        public static string txtDemoInfo {
            get {
                return ResourceManager.GetString("txtDemoInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Флаг:.
        /// </summary>
        public static string txtFlag {
            get {
                return ResourceManager.GetString("txtFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите папку для обнавлений в виде UNC пути. Например: &quot;\\COMPUTER\TEMP&quot;.
        /// </summary>
        public static string txtFolderForUpdates {
            get {
                return ResourceManager.GetString("txtFolderForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для запуска программы и проверки доступа к Вашей лицензии необходимо загрузить корректные ключные данные.
        /// </summary>
        public static string txtForApplicationNeedLic {
            get {
                return ResourceManager.GetString("txtForApplicationNeedLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для получения ключных данных необходимо ввести необходимую информацию, и нажать кнопку &quot;Сгенерировать файл запроса...&quot;.
        ///На Вашем компьютере будет сгенерирован файл запроса &quot;{0}&quot;, который Вам необходимо отправить разработчику. Указанный файл подготовлен на основе введенной информации. 
        ///
        ///В случае правильно введенной информации (для демо-версий необходим MAC-адрес плавательного средства и тип системы Laptop/Phone), Вы получите компакт-диск с лицензией.
        ///С полученным ключом необходимо перейти на закладку &quot;Получить ключные данные&quot; и загрузить / сохранить ключные данные (.enc, .rsa) файл.
        ///
        ///Загрузка ключных данных может быть выполнена на вкладке &quot;Получить ключные данные&quot; или непосредственно после загрузки из диалогового окна.
        ///Путь, где расположен загружаемый файл ключных данных: &quot;{1}&quot;.
        /// </summary>
        public static string txtForGetLicEnterData {
            get {
                return ResourceManager.GetString("txtForGetLicEnterData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос {0} создан.
        ///Для получения лицензии необходимо отослать данный запрос в службу поддержки.
        /// </summary>
        public static string txtForGetLicGenerateRequest {
            get {
                return ResourceManager.GetString("txtForGetLicGenerateRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для запуска программы необходимо загрузить лицензионный ключ.
        ///Для получения лицензионных ключей перейдите во вкладку &quot;Получить ключные данные&quot; и произведите необходимые действия.
        ///
        ///На вкладке &quot;Лицензия&quot; Вы можете произвести загрузку новой лицензионной информации.
        /// </summary>
        public static string txtForLoadLic {
            get {
                return ResourceManager.GetString("txtForLoadLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Форма запроса на получения лицензии.
        /// </summary>
        public static string txtFormRequest {
            get {
                return ResourceManager.GetString("txtFormRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сгенерировать файл запроса....
        /// </summary>
        public static string txtGenerateRequestLic {
            get {
                return ResourceManager.GetString("txtGenerateRequestLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доступно обновление версии.
        /// </summary>
        public static string txtHasUpdates {
            get {
                return ResourceManager.GetString("txtHasUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Завершите работу с программой и перезапустите ее для установки обновлений.
        /// </summary>
        public static string txtHasUpdatesText {
            get {
                return ResourceManager.GetString("txtHasUpdatesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лицензия действительна до {0}..
        /// </summary>
        public static string txtLicenseValidUntil {
            get {
                return ResourceManager.GetString("txtLicenseValidUntil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Срок действия лицензии истек!.
        /// </summary>
        public static string txtLicHasExpired {
            get {
                return ResourceManager.GetString("txtLicHasExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузить ключные данные....
        /// </summary>
        public static string txtLoadLic {
            get {
                return ResourceManager.GetString("txtLoadLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не доступно ни одного обновления.
        /// </summary>
        public static string txtNoAvailableUpdates {
            get {
                return ResourceManager.GetString("txtNoAvailableUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лицензия не найдена!.
        /// </summary>
        public static string txtNoLic {
            get {
                return ResourceManager.GetString("txtNoLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущая папка для обнавлений.
        /// </summary>
        public static string txtOpenFolderForUpdates {
            get {
                return ResourceManager.GetString("txtOpenFolderForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Порт для поиска обновлений.
        /// </summary>
        public static string txtPortForUpdates {
            get {
                return ResourceManager.GetString("txtPortForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обновление - {0} {1}.
        /// </summary>
        public static string txtProgramUpdate {
            get {
                return ResourceManager.GetString("txtProgramUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки обновления программы.
        /// </summary>
        public static string txtProgramUpdateSettings {
            get {
                return ResourceManager.GetString("txtProgramUpdateSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Осталось дней: {0}..
        /// </summary>
        public static string txtRemainDays {
            get {
                return ResourceManager.GetString("txtRemainDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск обновлений....
        /// </summary>
        public static string txtSearchUpdates {
            get {
                return ResourceManager.GetString("txtSearchUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статус службы обновлений:.
        /// </summary>
        public static string txtServiceStatus {
            get {
                return ResourceManager.GetString("txtServiceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запущена.
        /// </summary>
        public static string txtServiceStatusRunning {
            get {
                return ResourceManager.GetString("txtServiceStatusRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановлена.
        /// </summary>
        public static string txtServiceStatusStopped {
            get {
                return ResourceManager.GetString("txtServiceStatusStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки программного обеспечения .
        /// </summary>
        public static string txtSettingsForAllApplications {
            get {
                return ResourceManager.GetString("txtSettingsForAllApplications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обновление.
        /// </summary>
        public static string txtToSearchUpdates {
            get {
                return ResourceManager.GetString("txtToSearchUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доступное обновление для программы {0} версии {1}. Обновление будет загружаться и устанавливаться в фоновом режиме, представленный ниже процессс не сможет продолжать свою работу. Перед установкой обнавлений сохраните все свои данные с помощью соответствующих средств!.
        /// </summary>
        public static string txtUpdateProgramVersion {
            get {
                return ResourceManager.GetString("txtUpdateProgramVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователь:.
        /// </summary>
        public static string txtUserName {
            get {
                return ResourceManager.GetString("txtUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия: {0}.
        /// </summary>
        public static string txtVersion {
            get {
                return ResourceManager.GetString("txtVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Хотите произвести обновление программы прямо сейчас?.
        /// </summary>
        public static string txtWantUpdate {
            get {
                return ResourceManager.GetString("txtWantUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на У Вас версия:.
        /// </summary>
        public static string txtYouHasVersion {
            get {
                return ResourceManager.GetString("txtYouHasVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ваша компания:.
        /// </summary>
        public static string txtYourComp {
            get {
                return ResourceManager.GetString("txtYourComp", resourceCulture);
            }
        }
    }
}
