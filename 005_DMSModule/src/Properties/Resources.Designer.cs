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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DMSModule.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Ищет локализованную строку, похожую на * Разделы документов судна.
        /// </summary>
        public static string fDocumentPartitions {
            get {
                return ResourceManager.GetString("fDocumentPartitions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Уведомления.
        /// </summary>
        public static string fSms {
            get {
                return ResourceManager.GetString("fSms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Бланки компании.
        /// </summary>
        public static string txtCompanyDocForms {
            get {
                return ResourceManager.GetString("txtCompanyDocForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Документооборот компании.
        /// </summary>
        public static string txtCompanyDocManagement {
            get {
                return ResourceManager.GetString("txtCompanyDocManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Подтверждено.
        /// </summary>
        public static string txtConfirmDocDate {
            get {
                return ResourceManager.GetString("txtConfirmDocDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Файлы.
        /// </summary>
        public static string txtCountAtchFiles {
            get {
                return ResourceManager.GetString("txtCountAtchFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * бланков.
        /// </summary>
        public static string txtCountCompanyDocForms {
            get {
                return ResourceManager.GetString("txtCountCompanyDocForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * дней.
        /// </summary>
        public static string txtDays {
            get {
                return ResourceManager.GetString("txtDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Просрочен&lt;br/&gt;подтверждения&lt;br/&gt;на&lt;br/&gt;борту.
        /// </summary>
        public static string txtDocConfirmOvedue {
            get {
                return ResourceManager.GetString("txtDocConfirmOvedue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Информация по документу.
        /// </summary>
        public static string txtDocData {
            get {
                return ResourceManager.GetString("txtDocData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Дата документа.
        /// </summary>
        public static string txtDocDate {
            get {
                return ResourceManager.GetString("txtDocDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Просрочен&lt;br/&gt;подтверждение&lt;br/&gt;руководства.
        /// </summary>
        public static string txtDocExpOvedue {
            get {
                return ResourceManager.GetString("txtDocExpOvedue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Документооборот судна.
        /// </summary>
        public static string txtDocManagement {
            get {
                return ResourceManager.GetString("txtDocManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Название документа.
        /// </summary>
        public static string txtDocName {
            get {
                return ResourceManager.GetString("txtDocName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Название документа (на английском языке).
        /// </summary>
        public static string txtDocNameEn {
            get {
                return ResourceManager.GetString("txtDocNameEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Название документа (на русском языке).
        /// </summary>
        public static string txtDocNameRu {
            get {
                return ResourceManager.GetString("txtDocNameRu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Номер документа.
        /// </summary>
        public static string txtDocNumber {
            get {
                return ResourceManager.GetString("txtDocNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Просроченные документы.
        /// </summary>
        public static string txtDocOvedueStatistic {
            get {
                return ResourceManager.GetString("txtDocOvedueStatistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Уведомлять (дней).
        /// </summary>
        public static string txtDocStatusNotification {
            get {
                return ResourceManager.GetString("txtDocStatusNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Просрочен.
        /// </summary>
        public static string txtDocStatusOverdue {
            get {
                return ResourceManager.GetString("txtDocStatusOverdue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Документы.
        /// </summary>
        public static string txtDocuments {
            get {
                return ResourceManager.GetString("txtDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Редактирование разделов.
        /// </summary>
        public static string txtEditPartitions {
            get {
                return ResourceManager.GetString("txtEditPartitions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Внесены изменения.
        /// </summary>
        public static string txtEnterChanges {
            get {
                return ResourceManager.GetString("txtEnterChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Информация.
        /// </summary>
        public static string txtEnterDocData {
            get {
                return ResourceManager.GetString("txtEnterDocData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Обновлен.
        /// </summary>
        public static string txtExpDocDate {
            get {
                return ResourceManager.GetString("txtExpDocDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Файлы находятся на кэшированном сетевом диске
        ///&quot;N:\&quot; примонтированными к директории:                                    &quot;%HomeDrive%\%HomePath%\EpgDms\&quot;.
        ///Все изменения будут автоматически сохранены на серевом дике.
        ///Для открытия диалога выбора файла захвата экрана можно использовать комбинацию клавиш ([Ctrl]+[Shift]+3).  .
        /// </summary>
        public static string txtFilesCapsLock {
            get {
                return ResourceManager.GetString("txtFilesCapsLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Номер формуляра.
        /// </summary>
        public static string txtFormNumber {
            get {
                return ResourceManager.GetString("txtFormNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Скрыть документ.
        /// </summary>
        public static string txtMakeInvisible {
            get {
                return ResourceManager.GetString("txtMakeInvisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Показать документ.
        /// </summary>
        public static string txtMakeVisible {
            get {
                return ResourceManager.GetString("txtMakeVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Примечание.
        /// </summary>
        public static string txtNote {
            get {
                return ResourceManager.GetString("txtNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Получены.
        /// </summary>
        public static string txtNotification {
            get {
                return ResourceManager.GetString("txtNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Номер.
        /// </summary>
        public static string txtNumber {
            get {
                return ResourceManager.GetString("txtNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Раздел.
        /// </summary>
        public static string txtPartition {
            get {
                return ResourceManager.GetString("txtPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Информация о разделе.
        /// </summary>
        public static string txtPartitionData {
            get {
                return ResourceManager.GetString("txtPartitionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Название раздела (на английском языке).
        /// </summary>
        public static string txtPartitionNameEn {
            get {
                return ResourceManager.GetString("txtPartitionNameEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Название раздела (на русском языке).
        /// </summary>
        public static string txtPartitionNameRu {
            get {
                return ResourceManager.GetString("txtPartitionNameRu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Выполнить обратную замену документов .
        /// </summary>
        public static string txtReportChangeDocument {
            get {
                return ResourceManager.GetString("txtReportChangeDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Список документов компании.
        /// </summary>
        public static string txtReportCompanyDocList {
            get {
                return ResourceManager.GetString("txtReportCompanyDocList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Список документов.
        /// </summary>
        public static string txtReportDocList {
            get {
                return ResourceManager.GetString("txtReportDocList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * По выбранному списку документов отсутствуют данные для отчета..
        /// </summary>
        public static string txtReportDocListEmpty {
            get {
                return ResourceManager.GetString("txtReportDocListEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Изменения  отсутствуют .
        /// </summary>
        public static string txtReportIsEmptyChangeItems {
            get {
                return ResourceManager.GetString("txtReportIsEmptyChangeItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Список документов судна.
        /// </summary>
        public static string txtReportShipDocList {
            get {
                return ResourceManager.GetString("txtReportShipDocList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * назад к прежним параметрам фильтра.
        /// </summary>
        public static string txtSearchLink_BackToOldQuery {
            get {
                return ResourceManager.GetString("txtSearchLink_BackToOldQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * обновить.
        /// </summary>
        public static string txtSearchLink_Update {
            get {
                return ResourceManager.GetString("txtSearchLink_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Параметры запроса были изменены, произведён возврат к поиску по обычному фильтру.
        /// </summary>
        public static string txtSearchQueryWasChanged {
            get {
                return ResourceManager.GetString("txtSearchQueryWasChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Показать скрытые документы.
        /// </summary>
        public static string txtShowHiddenDoc {
            get {
                return ResourceManager.GetString("txtShowHiddenDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Изменения.
        /// </summary>
        public static string txtSmsChange {
            get {
                return ResourceManager.GetString("txtSmsChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Дата изменения.
        /// </summary>
        public static string txtSmsEditDate {
            get {
                return ResourceManager.GetString("txtSmsEditDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Дата последнего изменения.
        /// </summary>
        public static string txtSmsLastEditDate {
            get {
                return ResourceManager.GetString("txtSmsLastEditDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Разделы.
        /// </summary>
        public static string txtSmsPartitions {
            get {
                return ResourceManager.GetString("txtSmsPartitions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Дата версии.
        /// </summary>
        public static string txtSmsVersionDate {
            get {
                return ResourceManager.GetString("txtSmsVersionDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Номер версии.
        /// </summary>
        public static string txtSmsVersionNumber {
            get {
                return ResourceManager.GetString("txtSmsVersionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на * Изменяемые документы.
        /// </summary>
        public static string txtSmsVisibleDocSet {
            get {
                return ResourceManager.GetString("txtSmsVisibleDocSet", resourceCulture);
            }
        }
    }
}
