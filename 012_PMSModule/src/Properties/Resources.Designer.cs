namespace PMSModule.Properties {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан системой StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возможность возврата кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PMSModule.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Ищет локализованную строку, похожую на ° C.
        /// </summary>
        public static string f1C {
            get {
                return ResourceManager.GetString("f1C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор расходных материалов.
        /// </summary>
        public static string fChoiceExpMatCat {
            get {
                return ResourceManager.GetString("fChoiceExpMatCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор раздела склада.
        /// </summary>
        public static string fChoiceStoreSection {
            get {
                return ResourceManager.GetString("fChoiceStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки компании.
        /// </summary>
        public static string fCompanySettingsEdit {
            get {
                return ResourceManager.GetString("fCompanySettingsEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Форма расхода на складе.
        /// </summary>
        public static string fConsumptionForm {
            get {
                return ResourceManager.GetString("fConsumptionForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор счетчика.
        /// </summary>
        public static string fCounterChoice {
            get {
                return ResourceManager.GetString("fCounterChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор счетчиков для переноса.
        /// </summary>
        public static string fCountersCopy {
            get {
                return ResourceManager.GetString("fCountersCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Библиотека файлов.
        /// </summary>
        public static string fFilesLibrary {
            get {
                return ResourceManager.GetString("fFilesLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вид основых актуальных работ.
        /// </summary>
        public static string fGraphicMainJobs {
            get {
                return ResourceManager.GetString("fGraphicMainJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы задачи.
        /// </summary>
        public static string fileowner_Job {
            get {
                return ResourceManager.GetString("fileowner_Job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы задачи объекта.
        /// </summary>
        public static string fileowner_Object {
            get {
                return ResourceManager.GetString("fileowner_Object", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы запасной части.
        /// </summary>
        public static string fileowner_Spare {
            get {
                return ResourceManager.GetString("fileowner_Spare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор задач для переноса.
        /// </summary>
        public static string fJobCopy {
            get {
                return ResourceManager.GetString("fJobCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на План задачи.
        /// </summary>
        public static string fJobPlanning {
            get {
                return ResourceManager.GetString("fJobPlanning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Задача.
        /// </summary>
        public static string fOrderJob {
            get {
                return ResourceManager.GetString("fOrderJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Форма запасной части заказа.
        /// </summary>
        public static string fOrderSpare {
            get {
                return ResourceManager.GetString("fOrderSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открепление задачи.
        /// </summary>
        public static string fPlanofJob {
            get {
                return ResourceManager.GetString("fPlanofJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенос задачи.
        /// </summary>
        public static string fPostponeJob {
            get {
                return ResourceManager.GetString("fPostponeJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Форма поступлений.
        /// </summary>
        public static string fReceptionForm {
            get {
                return ResourceManager.GetString("fReceptionForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация запаной части.
        /// </summary>
        public static string fRegistrationSpare {
            get {
                return ResourceManager.GetString("fRegistrationSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор заявок для переноса.
        /// </summary>
        public static string fRequisitionCopy {
            get {
                return ResourceManager.GetString("fRequisitionCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отделы заявок.
        /// </summary>
        public static string fRequisitionDepartments {
            get {
                return ResourceManager.GetString("fRequisitionDepartments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Места для заявок.
        /// </summary>
        public static string fRequisitionDestinations {
            get {
                return ResourceManager.GetString("fRequisitionDestinations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отработка.
        /// </summary>
        public static string fRequisitionItemProcessing {
            get {
                return ResourceManager.GetString("fRequisitionItemProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать заявки.
        /// </summary>
        public static string fRequisitionPrint {
            get {
                return ResourceManager.GetString("fRequisitionPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Типы заявок.
        /// </summary>
        public static string fRequisitionTypes {
            get {
                return ResourceManager.GetString("fRequisitionTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Резервирование.
        /// </summary>
        public static string fReserveForm {
            get {
                return ResourceManager.GetString("fReserveForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возобновить работу.
        /// </summary>
        public static string fRestartJob {
            get {
                return ResourceManager.GetString("fRestartJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор объекта для размещения зап. части из библиотеки.
        /// </summary>
        public static string fSelectObjectForSpareOrderItem {
            get {
                return ResourceManager.GetString("fSelectObjectForSpareOrderItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор раздела склада.
        /// </summary>
        public static string fSelectStoreSection {
            get {
                return ResourceManager.GetString("fSelectStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки для статистики.
        /// </summary>
        public static string fSettingsForStatistics {
            get {
                return ResourceManager.GetString("fSettingsForStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История запасной части.
        /// </summary>
        public static string fSpareHistory {
            get {
                return ResourceManager.GetString("fSpareHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Библиотека запасных частей.
        /// </summary>
        public static string fSpareLibrary {
            get {
                return ResourceManager.GetString("fSpareLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заводские каталоги запас. частей.
        /// </summary>
        public static string fSpareManufacturerCatalogs {
            get {
                return ResourceManager.GetString("fSpareManufacturerCatalogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановить задачу.
        /// </summary>
        public static string fStopJob {
            get {
                return ResourceManager.GetString("fStopJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шаблон.
        /// </summary>
        public static string fTemplate {
            get {
                return ResourceManager.GetString("fTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор шаблона.
        /// </summary>
        public static string fTemplateChoice {
            get {
                return ResourceManager.GetString("fTemplateChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Форма запроса подтверждения на копирование.
        /// </summary>
        public static string fTemplateCopyForm {
            get {
                return ResourceManager.GetString("fTemplateCopyForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактирование шаблона.
        /// </summary>
        public static string fTemplateEditor {
            get {
                return ResourceManager.GetString("fTemplateEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы шаблонов.
        /// </summary>
        public static string fTemplateGroups {
            get {
                return ResourceManager.GetString("fTemplateGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Форма подтверждения перемещения объекта.
        /// </summary>
        public static string fTemplateMoveObjectForm {
            get {
                return ResourceManager.GetString("fTemplateMoveObjectForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибуты создаваемого объекта (объекта-копии):
        ///
        ///Выберите тип и группу шаблонов..
        /// </summary>
        public static string mErCreateObjByTemplNotFull_part1 {
            get {
                return ResourceManager.GetString("mErCreateObjByTemplNotFull_part1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибуты создаваемого объекта (объекта-копии):
        ///
        ///Выберите любые или все атрибуты: имя объекта, тип объекта или производителя..
        /// </summary>
        public static string mErCreateObjByTemplNotFull_part2 {
            get {
                return ResourceManager.GetString("mErCreateObjByTemplNotFull_part2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибуты целевого объекта:
        ///
        ///Выберите тип и группу шаблонов..
        /// </summary>
        public static string mErCreateTObjByObjNotFull_part1 {
            get {
                return ResourceManager.GetString("mErCreateTObjByObjNotFull_part1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибуты целевого объекта:
        ///
        ///Выберите любые или все атрибуты: имя объекта, тип объекта или производителя..
        /// </summary>
        public static string mErCreateTObjByObjNotFull_part2 {
            get {
                return ResourceManager.GetString("mErCreateTObjByObjNotFull_part2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибуты объекта-копии:
        ///
        ///Выберите группу и тип объекта..
        /// </summary>
        public static string mErCreateTObjByObjNotFull_part3 {
            get {
                return ResourceManager.GetString("mErCreateTObjByObjNotFull_part3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибуты объекта-копии:
        ///
        ///Выберите группу и тип объекта.
        ///Выберите любые или все атрибуты: имя объекта, тип объекта или производителя..
        /// </summary>
        public static string mErIncludeSubTemplToTemplNotFull_part1 {
            get {
                return ResourceManager.GetString("mErIncludeSubTemplToTemplNotFull_part1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Целевой объект:
        ///
        ///Выберите группу и тип объекта..
        /// </summary>
        public static string mErIncludeSubTemplToTemplNotFull_part2 {
            get {
                return ResourceManager.GetString("mErIncludeSubTemplToTemplNotFull_part2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Целевой объект:
        ///
        ///Выберите группу и тип объекта.
        ///Выберите любые или все атрибуты: имя объекта, тип объекта или производителя..
        /// </summary>
        public static string mErIncludeSubTemplToTemplNotFull_part3 {
            get {
                return ResourceManager.GetString("mErIncludeSubTemplToTemplNotFull_part3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статус элемента.
        /// </summary>
        public static string reqItemStatus {
            get {
                return ResourceManager.GetString("reqItemStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнено.
        /// </summary>
        public static string reqItemStatus_Closed {
            get {
                return ResourceManager.GetString("reqItemStatus_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтвержден.
        /// </summary>
        public static string reqItemStatus_Confirmed {
            get {
                return ResourceManager.GetString("reqItemStatus_Confirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доставка.
        /// </summary>
        public static string reqItemStatus_Delivery {
            get {
                return ResourceManager.GetString("reqItemStatus_Delivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отклонен.
        /// </summary>
        public static string reqItemStatus_Rejected {
            get {
                return ResourceManager.GetString("reqItemStatus_Rejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыта.
        /// </summary>
        public static string reqStatus_Closed {
            get {
                return ResourceManager.GetString("reqStatus_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создана.
        /// </summary>
        public static string reqStatus_Created {
            get {
                return ResourceManager.GetString("reqStatus_Created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Формируется.
        /// </summary>
        public static string reqStatus_Creating {
            get {
                return ResourceManager.GetString("reqStatus_Creating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнена.
        /// </summary>
        public static string reqStatus_Executed {
            get {
                return ResourceManager.GetString("reqStatus_Executed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ожидает.
        /// </summary>
        public static string reqStatus_Pending {
            get {
                return ResourceManager.GetString("reqStatus_Pending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Передана.
        /// </summary>
        public static string reqStatus_Sent {
            get {
                return ResourceManager.GetString("reqStatus_Sent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отображать дочерние объекты шаблона.
        /// </summary>
        public static string txt_ShowTreeNodesOfSubTempl {
            get {
                return ResourceManager.GetString("txt_ShowTreeNodesOfSubTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Анализ данных из 1С.
        /// </summary>
        public static string txt1CDataAnalysis {
            get {
                return ResourceManager.GetString("txt1CDataAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка парсинга файла.
        /// </summary>
        public static string txt1CErrorParsingFile {
            get {
                return ResourceManager.GetString("txt1CErrorParsingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка согласования данных!.
        /// </summary>
        public static string txt1CErrorShowData {
            get {
                return ResourceManager.GetString("txt1CErrorShowData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется....
        /// </summary>
        public static string txt1CExecuting {
            get {
                return ResourceManager.GetString("txt1CExecuting", resourceCulture);
            }
        }
        
        public static string txt1CFailedAddSpare {
            get {
                return ResourceManager.GetString("txt1CFailedAddSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось обновить запчасть.
        /// </summary>
        public static string txt1CFailedChangeSpare {
            get {
                return ResourceManager.GetString("txt1CFailedChangeSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось создать каталог материалов.
        /// </summary>
        public static string txt1CFailedCreateMaterialCatalogue {
            get {
                return ResourceManager.GetString("txt1CFailedCreateMaterialCatalogue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось создать раздел.
        /// </summary>
        public static string txt1CFailedCreateSection {
            get {
                return ResourceManager.GetString("txt1CFailedCreateSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось удалить запчасть.
        /// </summary>
        public static string txt1CFailedDeleteSpare {
            get {
                return ResourceManager.GetString("txt1CFailedDeleteSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при чтении файла.
        ///Возможно данный файл не является файлом формата 1С.
        ///Пожалуйста, убедитесь в правильности импортируемого файла..
        /// </summary>
        public static string txt1CFailedFile {
            get {
                return ResourceManager.GetString("txt1CFailedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Завершено.
        /// </summary>
        public static string txt1CFinished {
            get {
                return ResourceManager.GetString("txt1CFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Загрузка данных из  1С....
        /// </summary>
        public static string txt1CLoading {
            get {
                return ResourceManager.GetString("txt1CLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Открывается xml файл из  1С....
        /// </summary>
        public static string txt1COpening {
            get {
                return ResourceManager.GetString("txt1COpening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принять.
        /// </summary>
        public static string txtAccept {
            get {
                return ResourceManager.GetString("txtAccept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Принять с уточнениями.
        /// </summary>
        public static string txtAcceptWithAmendments {
            get {
                return ResourceManager.GetString("txtAcceptWithAmendments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить счетчик.
        /// </summary>
        public static string txtAddCounter {
            get {
                return ResourceManager.GetString("txtAddCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Атрибуты, добавленные при импорте.
        /// </summary>
        public static string txtAddedAtImport {
            get {
                return ResourceManager.GetString("txtAddedAtImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить из библ.
        /// </summary>
        public static string txtAddFromLib {
            get {
                return ResourceManager.GetString("txtAddFromLib", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить из списка ожидания.
        /// </summary>
        public static string txtAddFromPendingList {
            get {
                return ResourceManager.GetString("txtAddFromPendingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить период.
        /// </summary>
        public static string txtAddPeriod {
            get {
                return ResourceManager.GetString("txtAddPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить постфикс к имени.
        /// </summary>
        public static string txtAddPostfixToName {
            get {
                return ResourceManager.GetString("txtAddPostfixToName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить в заявку.
        /// </summary>
        public static string txtAddToRequisition {
            get {
                return ResourceManager.GetString("txtAddToRequisition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить в библиотеку запасных частей.
        /// </summary>
        public static string txtAddToSpareLib {
            get {
                return ResourceManager.GetString("txtAddToSpareLib", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить в библиотеку.
        /// </summary>
        public static string txtAddToSpareLib1 {
            get {
                return ResourceManager.GetString("txtAddToSpareLib1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Приложение завершает работу.
        /// </summary>
        public static string txtApplicationClosing {
            get {
                return ResourceManager.GetString("txtApplicationClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прикрепленные файлы.
        /// </summary>
        public static string txtAttachedFiles {
            get {
                return ResourceManager.GetString("txtAttachedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В наличии.
        /// </summary>
        public static string txtAvailableInStore {
            get {
                return ResourceManager.GetString("txtAvailableInStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Средние значения вычисляемых счетчиков.
        /// </summary>
        public static string txtAverageCounters {
            get {
                return ResourceManager.GetString("txtAverageCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на в месяц.
        /// </summary>
        public static string txtAverageMonth {
            get {
                return ResourceManager.GetString("txtAverageMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смета.
        /// </summary>
        public static string txtBudget {
            get {
                return ResourceManager.GetString("txtBudget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Рассчитать в месяц.
        /// </summary>
        public static string txtCalcAverageMonth {
            get {
                return ResourceManager.GetString("txtCalcAverageMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подсчет статистики.
        /// </summary>
        public static string txtCalculationStatistics {
            get {
                return ResourceManager.GetString("txtCalculationStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Календарный период.
        /// </summary>
        public static string txtCalendarPeriod {
            get {
                return ResourceManager.GetString("txtCalendarPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Режим каталога.
        /// </summary>
        public static string txtCatalogueMode {
            get {
                return ResourceManager.GetString("txtCatalogueMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор объка проведения технического обслуживания..
        /// </summary>
        public static string txtChoiceExpMatCatInfo_1 {
            get {
                return ResourceManager.GetString("txtChoiceExpMatCatInfo_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор объкта проведения технического обслуживания..
        /// </summary>
        public static string txtChoiceExpMatCatInfo_2 {
            get {
                return ResourceManager.GetString("txtChoiceExpMatCatInfo_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор объкта проведения технического обслуживания для установки.
        /// </summary>
        public static string txtChoiceExpMatCatInfo_3 {
            get {
                return ResourceManager.GetString("txtChoiceExpMatCatInfo_3", resourceCulture);
            }
        }
        
        public static string txtChoiceExpMatCatInfo_4 {
            get {
                return ResourceManager.GetString("txtChoiceExpMatCatInfo_4", resourceCulture);
            }
        }
        
        public static string txtChoiceExpMatCatInfo_5 {
            get {
                return ResourceManager.GetString("txtChoiceExpMatCatInfo_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор раздела склада..
        /// </summary>
        public static string txtChoiceStoreSectionInfo_1 {
            get {
                return ResourceManager.GetString("txtChoiceStoreSectionInfo_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор раздела склада.
        /// </summary>
        public static string txtChoiceStoreSectionInfo_2 {
            get {
                return ResourceManager.GetString("txtChoiceStoreSectionInfo_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор раздела склада для установки.
        /// </summary>
        public static string txtChoiceStoreSectionInfo_3 {
            get {
                return ResourceManager.GetString("txtChoiceStoreSectionInfo_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите каталог запасных частей и раздел..
        /// </summary>
        public static string txtChooseCatAndPartition {
            get {
                return ResourceManager.GetString("txtChooseCatAndPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите счетчик.
        /// </summary>
        public static string txtChooseCounter {
            get {
                return ResourceManager.GetString("txtChooseCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите счетчики для переноса..
        /// </summary>
        public static string txtChooseCountersForCopy {
            get {
                return ResourceManager.GetString("txtChooseCountersForCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите работу..
        /// </summary>
        public static string txtChooseJob {
            get {
                return ResourceManager.GetString("txtChooseJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите объект..
        /// </summary>
        public static string txtChooseObject {
            get {
                return ResourceManager.GetString("txtChooseObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите объекты для переноса..
        /// </summary>
        public static string txtChooseObjectsForJobCopy {
            get {
                return ResourceManager.GetString("txtChooseObjectsForJobCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите раздел склада.
        /// </summary>
        public static string txtChooseStoreSection {
            get {
                return ResourceManager.GetString("txtChooseStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть доп. элемент.
        /// </summary>
        public static string txtCloseItem {
            get {
                return ResourceManager.GetString("txtCloseItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть без поступления на склад.
        /// </summary>
        public static string txtCloseItemWithoutPostingToStore {
            get {
                return ResourceManager.GetString("txtCloseItemWithoutPostingToStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Исключить возможность поступления запасной части на склад (при подтверждении заявки на запасные части никогда не попадут на склад).
        /// </summary>
        public static string txtCloseItemWithoutPostingToStoreInfo {
            get {
                return ResourceManager.GetString("txtCloseItemWithoutPostingToStoreInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть эл. обслуж.
        /// </summary>
        public static string txtCloseJobItem {
            get {
                return ResourceManager.GetString("txtCloseJobItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть заявку.
        /// </summary>
        public static string txtCloseRequisition {
            get {
                return ResourceManager.GetString("txtCloseRequisition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Комментрий из 1С.
        /// </summary>
        public static string txtComment1C {
            get {
                return ResourceManager.GetString("txtComment1C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Комментарий загрузки.
        /// </summary>
        public static string txtCommentLoading {
            get {
                return ResourceManager.GetString("txtCommentLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие.
        /// </summary>
        public static string txtCommon {
            get {
                return ResourceManager.GetString("txtCommon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компания.
        /// </summary>
        public static string txtCompany {
            get {
                return ResourceManager.GetString("txtCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о компании.
        /// </summary>
        public static string txtCompanyInformation {
            get {
                return ResourceManager.GetString("txtCompanyInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Логотип компании.
        /// </summary>
        public static string txtCompanyLogo {
            get {
                return ResourceManager.GetString("txtCompanyLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Склад компании.
        /// </summary>
        public static string txtCompanyStore {
            get {
                return ResourceManager.GetString("txtCompanyStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Мониторинг состояния.
        /// </summary>
        public static string txtConditionMonitoring {
            get {
                return ResourceManager.GetString("txtConditionMonitoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расход.
        /// </summary>
        public static string txtConsumption {
            get {
                return ResourceManager.GetString("txtConsumption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата расхода.
        /// </summary>
        public static string txtConsumptionDate {
            get {
                return ResourceManager.GetString("txtConsumptionDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расход для.
        /// </summary>
        public static string txtConsumptionFor {
            get {
                return ResourceManager.GetString("txtConsumptionFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причина расхода.
        /// </summary>
        public static string txtConsumptionReason {
            get {
                return ResourceManager.GetString("txtConsumptionReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести счетчики.
        /// </summary>
        public static string txtCopyCounters {
            get {
                return ResourceManager.GetString("txtCopyCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести задачи в объект.
        /// </summary>
        public static string txtCopyJobToObjPart1 {
            get {
                return ResourceManager.GetString("txtCopyJobToObjPart1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести задачи в объект.
        /// </summary>
        public static string txtCopyJobToObjPart2 {
            get {
                return ResourceManager.GetString("txtCopyJobToObjPart2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование копии основывается на имени шаблона..
        /// </summary>
        public static string txtCopyNameFromTemplate {
            get {
                return ResourceManager.GetString("txtCopyNameFromTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать вложеный объект.
        /// </summary>
        public static string txtCopyObjToObjPart1 {
            get {
                return ResourceManager.GetString("txtCopyObjToObjPart1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Копировать как вложенный объект.
        /// </summary>
        public static string txtCopyObjToObjPart2 {
            get {
                return ResourceManager.GetString("txtCopyObjToObjPart2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Копировать с задачами и зап. частями.
        /// </summary>
        public static string txtCopyWithJobsAnsSpares {
            get {
                return ResourceManager.GetString("txtCopyWithJobsAnsSpares", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Копать с дочерними объектами.
        /// </summary>
        public static string txtCopyWithSubObjects {
            get {
                return ResourceManager.GetString("txtCopyWithSubObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество прикрепленных файлов.
        /// </summary>
        public static string txtCountAttachedFiles {
            get {
                return ResourceManager.GetString("txtCountAttachedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчики.
        /// </summary>
        public static string txtCounter {
            get {
                return ResourceManager.GetString("txtCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущие данные счетчика.
        /// </summary>
        public static string txtCounterCurrentData {
            get {
                return ResourceManager.GetString("txtCounterCurrentData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные счетчика.
        /// </summary>
        public static string txtCounterData {
            get {
                return ResourceManager.GetString("txtCounterData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История счетчика.
        /// </summary>
        public static string txtCounterHistory {
            get {
                return ResourceManager.GetString("txtCounterHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прирост счетчика.
        /// </summary>
        public static string txtCounterIncrease {
            get {
                return ResourceManager.GetString("txtCounterIncrease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчик не задан.
        /// </summary>
        public static string txtCounterIsNotSpecified {
            get {
                return ResourceManager.GetString("txtCounterIsNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список счетчиков.
        /// </summary>
        public static string txtCounterList {
            get {
                return ResourceManager.GetString("txtCounterList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя счетчика.
        /// </summary>
        public static string txtCounterName {
            get {
                return ResourceManager.GetString("txtCounterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчет - счетчики.
        /// </summary>
        public static string txtCounterReport {
            get {
                return ResourceManager.GetString("txtCounterReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчики не заданы.
        /// </summary>
        public static string txtCountersAreNotSpecified {
            get {
                return ResourceManager.GetString("txtCountersAreNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип счетчика.
        /// </summary>
        public static string txtCounterType {
            get {
                return ResourceManager.GetString("txtCounterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные типа счетчика.
        /// </summary>
        public static string txtCounterTypeData {
            get {
                return ResourceManager.GetString("txtCounterTypeData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование типа счетчика.
        /// </summary>
        public static string txtCounterTypeName {
            get {
                return ResourceManager.GetString("txtCounterTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Типы счетчиков.
        /// </summary>
        public static string txtCounterTypes {
            get {
                return ResourceManager.GetString("txtCounterTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показание счетчика.
        /// </summary>
        public static string txtCounterValue {
            get {
                return ResourceManager.GetString("txtCounterValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показание счетчика:.
        /// </summary>
        public static string txtCounterValueLast {
            get {
                return ResourceManager.GetString("txtCounterValueLast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показание счетчика за период.
        /// </summary>
        public static string txtCounterValuePeriod {
            get {
                return ResourceManager.GetString("txtCounterValuePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значения счетчиков.
        /// </summary>
        public static string txtCounterValues {
            get {
                return ResourceManager.GetString("txtCounterValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создал.
        /// </summary>
        public static string txtCreatedBy {
            get {
                return ResourceManager.GetString("txtCreatedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать объекты по шаблону.
        /// </summary>
        public static string txtCreateObjByTempl {
            get {
                return ResourceManager.GetString("txtCreateObjByTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать шаблон на основе объекта.
        /// </summary>
        public static string txtCreateTemplBasedObj {
            get {
                return ResourceManager.GetString("txtCreateTemplBasedObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на КРИТИЧЕСКИЙ.
        /// </summary>
        public static string txtCRITICAL {
            get {
                return ResourceManager.GetString("txtCRITICAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Критический объект.
        /// </summary>
        public static string txtCriticalObject {
            get {
                return ResourceManager.GetString("txtCriticalObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Критические объекты.
        /// </summary>
        public static string txtCriticalObjects {
            get {
                return ResourceManager.GetString("txtCriticalObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Критическая запасная часть.
        /// </summary>
        public static string txtCriticalSpare {
            get {
                return ResourceManager.GetString("txtCriticalSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущее показание счетчика.
        /// </summary>
        public static string txtCurrentCounterReading {
            get {
                return ResourceManager.GetString("txtCurrentCounterReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущее кол. -во.
        /// </summary>
        public static string txtCurrentQ {
            get {
                return ResourceManager.GetString("txtCurrentQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные до модификации.
        /// </summary>
        public static string txtDataBeforeModification {
            get {
                return ResourceManager.GetString("txtDataBeforeModification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные от шаблона.
        /// </summary>
        public static string txtDataFromTemplate {
            get {
                return ResourceManager.GetString("txtDataFromTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные к.
        /// </summary>
        public static string txtDataTo {
            get {
                return ResourceManager.GetString("txtDataTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата.
        /// </summary>
        public static string txtDate {
            get {
                return ResourceManager.GetString("txtDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата ввода.
        /// </summary>
        public static string txtDateOfDataEntry {
            get {
                return ResourceManager.GetString("txtDateOfDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата принятия решения о переносе.
        /// </summary>
        public static string txtDateOfDecisionOnPostponement {
            get {
                return ResourceManager.GetString("txtDateOfDecisionOnPostponement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата выполнения.
        /// </summary>
        public static string txtDateOfJobExecuting {
            get {
                return ResourceManager.GetString("txtDateOfJobExecuting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата получения.
        /// </summary>
        public static string txtDateOfReceipt {
            get {
                return ResourceManager.GetString("txtDateOfReceipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата снятия показания.
        /// </summary>
        public static string txtDateReadout {
            get {
                return ResourceManager.GetString("txtDateReadout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уменьшить резерв.
        /// </summary>
        public static string txtDecreaseReserve {
            get {
                return ResourceManager.GetString("txtDecreaseReserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы хотите удалить лого компании? .
        /// </summary>
        public static string txtDeleteCompanyLogo {
            get {
                return ResourceManager.GetString("txtDeleteCompanyLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалено.
        /// </summary>
        public static string txtDeleted {
            get {
                return ResourceManager.GetString("txtDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доставка.
        /// </summary>
        public static string txtDelivery {
            get {
                return ResourceManager.GetString("txtDelivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отдел.
        /// </summary>
        public static string txtDepartment {
            get {
                return ResourceManager.GetString("txtDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные отдела.
        /// </summary>
        public static string txtDepartmentData {
            get {
                return ResourceManager.GetString("txtDepartmentData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разрешить только минимальное количество.
        /// </summary>
        public static string txtDisallowMinNumberOnShip {
            get {
                return ResourceManager.GetString("txtDisallowMinNumberOnShip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрет включения запчасти на заявку при нехватке на судне (на складе компании очередность не влияет, там выполняется принцып - «Здесь и сейчас» «Здесь и сейчас»).
        /// </summary>
        public static string txtDisallowMinNumberOnShipDescription {
            get {
                return ResourceManager.GetString("txtDisallowMinNumberOnShipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать полный путь к объекту.
        /// </summary>
        public static string txtDisplayFullPathToObject {
            get {
                return ResourceManager.GetString("txtDisplayFullPathToObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полный путь, даже если не находится в корневом объекте.
        /// </summary>
        public static string txtDisplayFullPathToObjectDescription {
            get {
                return ResourceManager.GetString("txtDisplayFullPathToObjectDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить копирование.
        /// </summary>
        public static string txtDoCopy {
            get {
                return ResourceManager.GetString("txtDoCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнено.
        /// </summary>
        public static string txtEcecuted {
            get {
                return ResourceManager.GetString("txtEcecuted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ещё.
        /// </summary>
        public static string txtEnterAnother {
            get {
                return ResourceManager.GetString("txtEnterAnother", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввести прирост счетчика.
        /// </summary>
        public static string txtEnterCounterIncrease {
            get {
                return ResourceManager.GetString("txtEnterCounterIncrease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввести показание счетчика.
        /// </summary>
        public static string txtEnterCounterValue {
            get {
                return ResourceManager.GetString("txtEnterCounterValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввод показания счетчика.
        /// </summary>
        public static string txtEnteringCounterValue {
            get {
                return ResourceManager.GetString("txtEnteringCounterValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внос начальных данных по работе.
        /// </summary>
        public static string txtEnterInitialValuesForStartingJob {
            get {
                return ResourceManager.GetString("txtEnterInitialValuesForStartingJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввести период.
        /// </summary>
        public static string txtEnterJobPeriod {
            get {
                return ResourceManager.GetString("txtEnterJobPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ввести период выполнения работы следующим образом: по возрастанию, в числах, не менее 1, например: 6M, 12M..
        /// </summary>
        public static string txtEnterJobPeriodNotLess {
            get {
                return ResourceManager.GetString("txtEnterJobPeriodNotLess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Введите дату выполнения задачи:.
        /// </summary>
        public static string txtExecutedDate {
            get {
                return ResourceManager.GetString("txtExecutedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить в.
        /// </summary>
        public static string txtExecutedIn {
            get {
                return ResourceManager.GetString("txtExecutedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнены за день.
        /// </summary>
        public static string txtExecutedJobsInDay {
            get {
                return ResourceManager.GetString("txtExecutedJobsInDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить до.
        /// </summary>
        public static string txtExecutedTo {
            get {
                return ResourceManager.GetString("txtExecutedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить задачу.
        /// </summary>
        public static string txtExecuteJob {
            get {
                return ResourceManager.GetString("txtExecuteJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата последнего экспорта.
        /// </summary>
        public static string txtExportLastDate {
            get {
                return ResourceManager.GetString("txtExportLastDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Анализ файла экспорта 1С.
        /// </summary>
        public static string txtFileAnalysis {
            get {
                return ResourceManager.GetString("txtFileAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Характеристики файла.
        /// </summary>
        public static string txtFileCharacteristics {
            get {
                return ResourceManager.GetString("txtFileCharacteristics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файла для задачи.
        /// </summary>
        public static string txtFileForJob {
            get {
                return ResourceManager.GetString("txtFileForJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файла для объекта.
        /// </summary>
        public static string txtFileForObj {
            get {
                return ResourceManager.GetString("txtFileForObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файла для запасной части.
        /// </summary>
        public static string txtFileForSpare {
            get {
                return ResourceManager.GetString("txtFileForSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск в библиотеке файлов.
        /// </summary>
        public static string txtFileLibrarySearch {
            get {
                return ResourceManager.GetString("txtFileLibrarySearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Связка файлов.
        /// </summary>
        public static string txtFileLink {
            get {
                return ResourceManager.GetString("txtFileLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Привязан к.
        /// </summary>
        public static string txtFileLinkedTo {
            get {
                return ResourceManager.GetString("txtFileLinkedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список файлов.
        /// </summary>
        public static string txtFileList {
            get {
                return ResourceManager.GetString("txtFileList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы для элемента.
        /// </summary>
        public static string txtFilesAttachedToItem {
            get {
                return ResourceManager.GetString("txtFilesAttachedToItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы для работы.
        /// </summary>
        public static string txtFilesAttachedToJob {
            get {
                return ResourceManager.GetString("txtFilesAttachedToJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файлы для запасной части.
        /// </summary>
        public static string txtFilesAttachedToSpare {
            get {
                return ResourceManager.GetString("txtFilesAttachedToSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыли.
        /// </summary>
        public static string txtFilterDateClose {
            get {
                return ResourceManager.GetString("txtFilterDateClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фильтровать работы по дате выполнить до.
        /// </summary>
        public static string txtFilterJobByDateMustBePerformedBefore {
            get {
                return ResourceManager.GetString("txtFilterJobByDateMustBePerformedBefore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для редактирования шаблона.
        /// </summary>
        public static string txtForEditingTemplate {
            get {
                return ResourceManager.GetString("txtForEditingTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на С периода.
        /// </summary>
        public static string txtForPeriodFrom {
            get {
                return ResourceManager.GetString("txtForPeriodFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для просмотра задачи.
        /// </summary>
        public static string txtForViewingJob {
            get {
                return ResourceManager.GetString("txtForViewingJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для просмотра объекта.
        /// </summary>
        public static string txtForViewingObject {
            get {
                return ResourceManager.GetString("txtForViewingObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для просмотра раздела.
        /// </summary>
        public static string txtForViewingPartition {
            get {
                return ResourceManager.GetString("txtForViewingPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для просмотра выбранного заводского каталога/раздела.
        /// </summary>
        public static string txtForViewingSelCatalogPartition {
            get {
                return ResourceManager.GetString("txtForViewingSelCatalogPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для просмотра выбранного склада/раздела.
        /// </summary>
        public static string txtForViewingSelectStoreSection {
            get {
                return ResourceManager.GetString("txtForViewingSelectStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для просмотра зап. части.
        /// </summary>
        public static string txtForViewingSpare {
            get {
                return ResourceManager.GetString("txtForViewingSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для просмотра шаблона.
        /// </summary>
        public static string txtForViewingTemplate {
            get {
                return ResourceManager.GetString("txtForViewingTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отделитись от шаблона.
        /// </summary>
        public static string txtFreeObjFromTempl {
            get {
                return ResourceManager.GetString("txtFreeObjFromTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на С.
        /// </summary>
        public static string txtFrom {
            get {
                return ResourceManager.GetString("txtFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перейти в каталог.
        /// </summary>
        public static string txtGoToCatalogue {
            get {
                return ResourceManager.GetString("txtGoToCatalogue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перейти к дочернему шаблону.
        /// </summary>
        public static string txtGoToSubTempate {
            get {
                return ResourceManager.GetString("txtGoToSubTempate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перейти к шаблону.
        /// </summary>
        public static string txtGoToTempate {
            get {
                return ResourceManager.GetString("txtGoToTempate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные отдела.
        /// </summary>
        public static string txtGroupData {
            get {
                return ResourceManager.GetString("txtGroupData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя группы.
        /// </summary>
        public static string txtGroupName {
            get {
                return ResourceManager.GetString("txtGroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скрыть связанные счетчики.
        /// </summary>
        public static string txtHideLinkedCounters {
            get {
                return ResourceManager.GetString("txtHideLinkedCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ч.  м..
        /// </summary>
        public static string txtHoursAndMinutes {
            get {
                return ResourceManager.GetString("txtHoursAndMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ч.  м.  с..
        /// </summary>
        public static string txtHoursMinutesAndSeconds {
            get {
                return ResourceManager.GetString("txtHoursMinutesAndSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ID.
        /// </summary>
        public static string txtID {
            get {
                return ResourceManager.GetString("txtID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Игнорировать файлы.
        /// </summary>
        public static string txtIgnoreFiles {
            get {
                return ResourceManager.GetString("txtIgnoreFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Начальное значение.
        /// </summary>
        public static string txtIinitialValue {
            get {
                return ResourceManager.GetString("txtIinitialValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата импорта.
        /// </summary>
        public static string txtImportDate {
            get {
                return ResourceManager.GetString("txtImportDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата последнего импорта.
        /// </summary>
        public static string txtImportLastDate {
            get {
                return ResourceManager.GetString("txtImportLastDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включить в план актуальных работ.
        /// </summary>
        public static string txtIncludeAtJobGrafic {
            get {
                return ResourceManager.GetString("txtIncludeAtJobGrafic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включить в группу.
        /// </summary>
        public static string txtIncludedInGroup {
            get {
                return ResourceManager.GetString("txtIncludedInGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включить в шаблон.
        /// </summary>
        public static string txtIncludeInTempl {
            get {
                return ResourceManager.GetString("txtIncludeInTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дочерний шаблон.
        /// </summary>
        public static string txtIncludeTempl {
            get {
                return ResourceManager.GetString("txtIncludeTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Увеличить резерв.
        /// </summary>
        public static string txtIncreaseReserve {
            get {
                return ResourceManager.GetString("txtIncreaseReserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сведения о выполнении.
        /// </summary>
        public static string txtInfoAboutExecuting {
            get {
                return ResourceManager.GetString("txtInfoAboutExecuting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о работе.
        /// </summary>
        public static string txtInfoAboutJob {
            get {
                return ResourceManager.GetString("txtInfoAboutJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о вводе данных.
        /// </summary>
        public static string txtInformationAboutDataEntry {
            get {
                return ResourceManager.GetString("txtInformationAboutDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация по планированию работы.
        /// </summary>
        public static string txtInformationForJobPlanning {
            get {
                return ResourceManager.GetString("txtInformationForJobPlanning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нехватка в наличии.
        /// </summary>
        public static string txtInsufficientInStore {
            get {
                return ResourceManager.GetString("txtInsufficientInStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Главный счетчик.
        /// </summary>
        public static string txtIsMainCounter {
            get {
                return ResourceManager.GetString("txtIsMainCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запасная часть не добавлена в библиотеку.
        /// </summary>
        public static string txtItemNotAddedToStore {
            get {
                return ResourceManager.GetString("txtItemNotAddedToStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Д.
        /// </summary>
        public static string txtJob {
            get {
                return ResourceManager.GetString("txtJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о работе:.
        /// </summary>
        public static string txtJobAdditionalInfo {
            get {
                return ResourceManager.GetString("txtJobAdditionalInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание работы.
        /// </summary>
        public static string txtJobDescription {
            get {
                return ResourceManager.GetString("txtJobDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Задача выполнена.
        /// </summary>
        public static string txtJobDone {
            get {
                return ResourceManager.GetString("txtJobDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длительность работы.
        /// </summary>
        public static string txtJobDuration {
            get {
                return ResourceManager.GetString("txtJobDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История выполнения работ.
        /// </summary>
        public static string txtJobHistory {
            get {
                return ResourceManager.GetString("txtJobHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа возобновлена и больше не привязана.
        /// </summary>
        public static string txtJobHistoryStatusRestarted {
            get {
                return ResourceManager.GetString("txtJobHistoryStatusRestarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инструкция.
        /// </summary>
        public static string txtJobInstruction {
            get {
                return ResourceManager.GetString("txtJobInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Инструкция по ссылке.
        /// </summary>
        public static string txtJobInstructionRef {
            get {
                return ResourceManager.GetString("txtJobInstructionRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа не запланирована.
        /// </summary>
        public static string txtJobIsNotStarted {
            get {
                return ResourceManager.GetString("txtJobIsNotStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать полную информацию в списке.
        /// </summary>
        public static string txtJobListViewFullInfo {
            get {
                return ResourceManager.GetString("txtJobListViewFullInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пропущена работа.
        /// </summary>
        public static string txtJobMissed {
            get {
                return ResourceManager.GetString("txtJobMissed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Монитор работ.
        /// </summary>
        public static string txtJobMonitor {
            get {
                return ResourceManager.GetString("txtJobMonitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нормативный показатель работы.
        /// </summary>
        public static string txtJobNormPerformance {
            get {
                return ResourceManager.GetString("txtJobNormPerformance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заметки к работе.
        /// </summary>
        public static string txtJobNote {
            get {
                return ResourceManager.GetString("txtJobNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сообщение о работе.
        /// </summary>
        public static string txtJobNotification {
            get {
                return ResourceManager.GetString("txtJobNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа - Сообщ..
        /// </summary>
        public static string txtJobNotificationTrim {
            get {
                return ResourceManager.GetString("txtJobNotificationTrim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Код работы.
        /// </summary>
        public static string txtJobNum {
            get {
                return ResourceManager.GetString("txtJobNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект работы.
        /// </summary>
        public static string txtJobObject {
            get {
                return ResourceManager.GetString("txtJobObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата выполнения задачи.
        /// </summary>
        public static string txtJobOrderItemExecutedDate {
            get {
                return ResourceManager.GetString("txtJobOrderItemExecutedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Период.
        /// </summary>
        public static string txtJobPeriod {
            get {
                return ResourceManager.GetString("txtJobPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на д.
        /// </summary>
        public static string txtJobPeriodD {
            get {
                return ResourceManager.GetString("txtJobPeriodD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ч.
        /// </summary>
        public static string txtJobPeriodHour {
            get {
                return ResourceManager.GetString("txtJobPeriodHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на м.
        /// </summary>
        public static string txtJobPeriodM {
            get {
                return ResourceManager.GetString("txtJobPeriodM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Периоды.
        /// </summary>
        public static string txtJobPeriods {
            get {
                return ResourceManager.GetString("txtJobPeriods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа - Период.
        /// </summary>
        public static string txtJobPeriodTrim {
            get {
                return ResourceManager.GetString("txtJobPeriodTrim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на г.
        /// </summary>
        public static string txtJobPeriodY {
            get {
                return ResourceManager.GetString("txtJobPeriodY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доп. информация:.
        /// </summary>
        public static string txtJobPlanAdditionalInfo {
            get {
                return ResourceManager.GetString("txtJobPlanAdditionalInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Планирование работы.
        /// </summary>
        public static string txtJobPlanning {
            get {
                return ResourceManager.GetString("txtJobPlanning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на К выполнению необходимо загрузить план-график работ.
        /// </summary>
        public static string txtJobPlanReportRemark {
            get {
                return ResourceManager.GetString("txtJobPlanReportRemark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата принятия решения о переносе.
        /// </summary>
        public static string txtJobPostponedDate {
            get {
                return ResourceManager.GetString("txtJobPostponedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести до.
        /// </summary>
        public static string txtJobPostponedUntil {
            get {
                return ResourceManager.GetString("txtJobPostponedUntil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ответственный инженер.
        /// </summary>
        public static string txtJobResponsible {
            get {
                return ResourceManager.GetString("txtJobResponsible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Должность ответственного инженера.
        /// </summary>
        public static string txtJobResponsibleRank {
            get {
                return ResourceManager.GetString("txtJobResponsibleRank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Задачи.
        /// </summary>
        public static string txtJobs {
            get {
                return ResourceManager.GetString("txtJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки для статистики работ не заданы..
        /// </summary>
        public static string txtJobSettingsForStatisticsNotSet {
            get {
                return ResourceManager.GetString("txtJobSettingsForStatisticsNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работы на период.
        /// </summary>
        public static string txtJobsForPeriod {
            get {
                return ResourceManager.GetString("txtJobsForPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История работ.
        /// </summary>
        public static string txtJobsHistory {
            get {
                return ResourceManager.GetString("txtJobsHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История работ текущего объекта.
        /// </summary>
        public static string txtJobsHistoryObject {
            get {
                return ResourceManager.GetString("txtJobsHistoryObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работы, которые необходимо выполнить в данный период..
        /// </summary>
        public static string txtJobsOnPeriodTooltip {
            get {
                return ResourceManager.GetString("txtJobsOnPeriodTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запланирована.
        /// </summary>
        public static string txtJobStarusPlanned {
            get {
                return ResourceManager.GetString("txtJobStarusPlanned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнена в срок.
        /// </summary>
        public static string txtJobStatusExecutedInTime {
            get {
                return ResourceManager.GetString("txtJobStatusExecutedInTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнена не в срок.
        /// </summary>
        public static string txtJobStatusExecutedNotInTime {
            get {
                return ResourceManager.GetString("txtJobStatusExecutedNotInTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о выполнении.
        /// </summary>
        public static string txtJobStatusNotofication {
            get {
                return ResourceManager.GetString("txtJobStatusNotofication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просрочена.
        /// </summary>
        public static string txtJobStatusOverdue {
            get {
                return ResourceManager.GetString("txtJobStatusOverdue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенесена.
        /// </summary>
        public static string txtJobStatusPostponed {
            get {
                return ResourceManager.GetString("txtJobStatusPostponed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнен перенос в срок.
        /// </summary>
        public static string txtJobStatusPostponedInTime {
            get {
                return ResourceManager.GetString("txtJobStatusPostponedInTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнен перенос не в срок.
        /// </summary>
        public static string txtJobStatusPostponedNotInTime {
            get {
                return ResourceManager.GetString("txtJobStatusPostponedNotInTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановлена.
        /// </summary>
        public static string txtJobStatusStopped {
            get {
                return ResourceManager.GetString("txtJobStatusStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип задачи.
        /// </summary>
        public static string txtJobType {
            get {
                return ResourceManager.GetString("txtJobType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные типа задачи.
        /// </summary>
        public static string txtJobTypeData {
            get {
                return ResourceManager.GetString("txtJobTypeData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование типа задачи.
        /// </summary>
        public static string txtJobTypeName {
            get {
                return ResourceManager.GetString("txtJobTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Типы задач.
        /// </summary>
        public static string txtJobTypes {
            get {
                return ResourceManager.GetString("txtJobTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчик, от которого начнется отчет по статистике..
        /// </summary>
        public static string txtJobUseCounter {
            get {
                return ResourceManager.GetString("txtJobUseCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последняя работа.
        /// </summary>
        public static string txtLastJob {
            get {
                return ResourceManager.GetString("txtLastJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата последней работы.
        /// </summary>
        public static string txtLastJobDate {
            get {
                return ResourceManager.GetString("txtLastJobDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список каталогов.
        /// </summary>
        public static string txtListOfCatalogues {
            get {
                return ResourceManager.GetString("txtListOfCatalogues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список задач.
        /// </summary>
        public static string txtListOfJobs {
            get {
                return ResourceManager.GetString("txtListOfJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список запасных частей.
        /// </summary>
        public static string txtListOfSpares {
            get {
                return ResourceManager.GetString("txtListOfSpares", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лого рекомендация: размер файла - максимум 1 МБ, ширина - до 300 пикселей, высота - до 100 пикселей..
        /// </summary>
        public static string txtLogoFileSize {
            get {
                return ResourceManager.GetString("txtLogoFileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Основная информация.
        /// </summary>
        public static string txtMainInfo {
            get {
                return ResourceManager.GetString("txtMainInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сбои.
        /// </summary>
        public static string txtMalfunctions {
            get {
                return ResourceManager.GetString("txtMalfunctions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отметить задачу как невыполненную.
        /// </summary>
        public static string txtMarkAsUnexecutedJob {
            get {
                return ResourceManager.GetString("txtMarkAsUnexecutedJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмечены как невыполненные за день.
        /// </summary>
        public static string txtMarkedAsUnexecutedJobsInDay {
            get {
                return ResourceManager.GetString("txtMarkedAsUnexecutedJobsInDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Макс. прирост счетчика.
        /// </summary>
        public static string txtMaxIncreaseCounterType {
            get {
                return ResourceManager.GetString("txtMaxIncreaseCounterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Максимальный прирост показателей(на указанный период).
        /// </summary>
        public static string txtMaxIncreaseCounterTypeLong {
            get {
                return ResourceManager.GetString("txtMaxIncreaseCounterTypeLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Макс. период.
        /// </summary>
        public static string txtMaxPeriodForAutoPlan {
            get {
                return ResourceManager.GetString("txtMaxPeriodForAutoPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Мин. период.
        /// </summary>
        public static string txtMinPeriodForAutoPlan {
            get {
                return ResourceManager.GetString("txtMinPeriodForAutoPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пропущенные показания счетчиков.
        /// </summary>
        public static string txtMissedCounters {
            get {
                return ResourceManager.GetString("txtMissedCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пропущенные работы.
        /// </summary>
        public static string txtMissedJobs {
            get {
                return ResourceManager.GetString("txtMissedJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменено.
        /// </summary>
        public static string txtModified {
            get {
                return ResourceManager.GetString("txtModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменил.
        /// </summary>
        public static string txtModifiedBy {
            get {
                return ResourceManager.GetString("txtModifiedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести объект в объект .
        /// </summary>
        public static string txtMoveObjToObjPart1 {
            get {
                return ResourceManager.GetString("txtMoveObjToObjPart1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести как дочерний объект.
        /// </summary>
        public static string txtMoveObjToObjPart2 {
            get {
                return ResourceManager.GetString("txtMoveObjToObjPart2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить до.
        /// </summary>
        public static string txtMustBePerformedBefore {
            get {
                return ResourceManager.GetString("txtMustBePerformedBefore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новые данные.
        /// </summary>
        public static string txtNewData {
            get {
                return ResourceManager.GetString("txtNewData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет счетчиков.
        /// </summary>
        public static string txtNoCounters {
            get {
                return ResourceManager.GetString("txtNoCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование.
        /// </summary>
        public static string txtNodeName {
            get {
                return ResourceManager.GetString("txtNodeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подчиняется внешнему шаблону.
        /// </summary>
        public static string txtNodeObeysExternalTemplate {
            get {
                return ResourceManager.GetString("txtNodeObeysExternalTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подчиняется шаблону.
        /// </summary>
        public static string txtNodeObeysTemplate {
            get {
                return ResourceManager.GetString("txtNodeObeysTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет запланированных работ.
        /// </summary>
        public static string txtNoPlannedJobs {
            get {
                return ResourceManager.GetString("txtNoPlannedJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать может только Мастер Изменений..
        /// </summary>
        public static string txtNormalOnlyEdit {
            get {
                return ResourceManager.GetString("txtNormalOnlyEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запланированных работ нет.
        /// </summary>
        public static string txtNoStartedJobs {
            get {
                return ResourceManager.GetString("txtNoStartedJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не привязан к объекту.
        /// </summary>
        public static string txtNotAssociatedWithAnyObject {
            get {
                return ResourceManager.GetString("txtNotAssociatedWithAnyObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет прикрепленных файлов.
        /// </summary>
        public static string txtNotAttachedFiles {
            get {
                return ResourceManager.GetString("txtNotAttachedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет прикрепленных запасных частей.
        /// </summary>
        public static string txtNotAttachedSpares {
            get {
                return ResourceManager.GetString("txtNotAttachedSpares", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Некритические объекты.
        /// </summary>
        public static string txtNotCriticalObjects {
            get {
                return ResourceManager.GetString("txtNotCriticalObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Примечание.
        /// </summary>
        public static string txtNote {
            get {
                return ResourceManager.GetString("txtNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Повторяющаяся.
        /// </summary>
        public static string txtNotOneTime {
            get {
                return ResourceManager.GetString("txtNotOneTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчик не используется.
        /// </summary>
        public static string txtNotUsed {
            get {
                return ResourceManager.GetString("txtNotUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер.
        /// </summary>
        public static string txtNumber {
            get {
                return ResourceManager.GetString("txtNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество выполненных задач.
        /// </summary>
        public static string txtNumberEcecutedJon {
            get {
                return ResourceManager.GetString("txtNumberEcecutedJon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество выполненных работ.
        ///Белый - выполненные.
        ///Светло-коричневый - не выполненные..
        /// </summary>
        public static string txtNumberJobsTooltip {
            get {
                return ResourceManager.GetString("txtNumberJobsTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на №заводского каталога.
        /// </summary>
        public static string txtNumberManufCatalog {
            get {
                return ResourceManager.GetString("txtNumberManufCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество не выполненных задач.
        /// </summary>
        public static string txtNumberNotEcecutedJon {
            get {
                return ResourceManager.GetString("txtNumberNotEcecutedJon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество отображаемых месяцев.
        /// </summary>
        public static string txtNumberOfDisplayedMonths {
            get {
                return ResourceManager.GetString("txtNumberOfDisplayedMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить прогнозируемое количество работ невозможно из-за следующих проблем: &apos;выбранные счетчики-исключения имеют недопустимые значения&apos;.
        /// </summary>
        public static string txtNumberOfJobs_NA_ToolTip_InvalidValues {
            get {
                return ResourceManager.GetString("txtNumberOfJobs_NA_ToolTip_InvalidValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить прогнозируемое количество работ невозможно из-за следующих проблем: &apos;нет средних значений в месяц&apos;.
        /// </summary>
        public static string txtNumberOfJobs_NA_ToolTip_NoAvarageValue {
            get {
                return ResourceManager.GetString("txtNumberOfJobs_NA_ToolTip_NoAvarageValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить прогнозируемое количество работ невозможно из-за следующих проблем: &apos;нет выбранных счетчиков&apos;.
        /// </summary>
        public static string txtNumberOfJobs_NA_ToolTip_NoCounter {
            get {
                return ResourceManager.GetString("txtNumberOfJobs_NA_ToolTip_NoCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить прогнозируемое количество работ невозможно из-за следующих проблем: &apos;некоторые периоды&apos;.
        /// </summary>
        public static string txtNumberOfJobs_NA_ToolTip_SomePeriods {
            get {
                return ResourceManager.GetString("txtNumberOfJobs_NA_ToolTip_SomePeriods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить прогнозируемое количество работ невозможно из-за следующих проблем: &apos;только для месяца&apos;.
        /// </summary>
        public static string txtNumberOfJobs_NA_ToolTip_Start {
            get {
                return ResourceManager.GetString("txtNumberOfJobs_NA_ToolTip_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество на складе.
        /// </summary>
        public static string txtNumInStore {
            get {
                return ResourceManager.GetString("txtNumInStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кол. на складе.
        /// </summary>
        public static string txtNumInStoreShort {
            get {
                return ResourceManager.GetString("txtNumInStoreShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кол. -во отображаемых недостающих критических заяв. элементов.
        /// </summary>
        public static string txtNumInsufficientCriticalStoreItem {
            get {
                return ResourceManager.GetString("txtNumInsufficientCriticalStoreItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кол. -во недостающих заявочных элементов.
        /// </summary>
        public static string txtNumInsufficientStoreItem {
            get {
                return ResourceManager.GetString("txtNumInsufficientStoreItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказ:.
        /// </summary>
        public static string txtNumOrder {
            get {
                return ResourceManager.GetString("txtNumOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект.
        /// </summary>
        public static string txtObject {
            get {
                return ResourceManager.GetString("txtObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталожный №.
        /// </summary>
        public static string txtObjectCatalogueNumber {
            get {
                return ResourceManager.GetString("txtObjectCatalogueNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчики объекта.
        /// </summary>
        public static string txtObjectCounters {
            get {
                return ResourceManager.GetString("txtObjectCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя объекта.
        /// </summary>
        public static string txtObjectName {
            get {
                return ResourceManager.GetString("txtObjectName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя объекта, получается из имени шаблона.
        /// </summary>
        public static string txtObjectNameByTemplate {
            get {
                return ResourceManager.GetString("txtObjectNameByTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Производитель объекта.
        /// </summary>
        public static string txtObjectProducer {
            get {
                return ResourceManager.GetString("txtObjectProducer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Производитель объекта получается из имени шаблона.
        /// </summary>
        public static string txtObjectProducerByTemplate {
            get {
                return ResourceManager.GetString("txtObjectProducerByTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Год выпуска.
        /// </summary>
        public static string txtObjectProductionYear {
            get {
                return ResourceManager.GetString("txtObjectProductionYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объекты.
        /// </summary>
        public static string txtObjects {
            get {
                return ResourceManager.GetString("txtObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки статусов объектов.
        /// </summary>
        public static string txtObjectStatusSettings {
            get {
                return ResourceManager.GetString("txtObjectStatusSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип объекта.
        /// </summary>
        public static string txtObjectType {
            get {
                return ResourceManager.GetString("txtObjectType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип объекта получается из имени шаблона.
        /// </summary>
        public static string txtObjectTypeByTemplate {
            get {
                return ResourceManager.GetString("txtObjectTypeByTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные до модификации.
        /// </summary>
        public static string txtOldData {
            get {
                return ResourceManager.GetString("txtOldData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на На складе.
        /// </summary>
        public static string txtOnStore {
            get {
                return ResourceManager.GetString("txtOnStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказ и резервирование запчастей.
        /// </summary>
        public static string txtOrderAndReserve {
            get {
                return ResourceManager.GetString("txtOrderAndReserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказано.
        /// </summary>
        public static string txtOrdered {
            get {
                return ResourceManager.GetString("txtOrdered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заказы.
        /// </summary>
        public static string txtOrders {
            get {
                return ResourceManager.GetString("txtOrders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы собираетесь закрыть этот элемент заказ.
        ///Рекомендации:
        ///- если подтверждается ошибка в заказе на запасную часть или запасная часть не получена, прежде чем закрыть элемент заказа, поставьте номер в резерв для правильных расчетов..
        /// </summary>
        public static string txtOrederItemInfoForClosing {
            get {
                return ResourceManager.GetString("txtOrederItemInfoForClosing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие заказного, вы устанавливаете статус ЗАКРЫТО для заказного продукта.
        ///Приписал пункт заказа закрыто статус не получил или возможность закрыть.
        ///Рекомендации:
        ///- если было подтверждено, что ошибка в заказе, перед закрытием позиций, пожалуйста, постановить на время для корректного расчета..
        /// </summary>
        public static string txtOrederItemInfoForSettingStatus {
            get {
                return ResourceManager.GetString("txtOrederItemInfoForSettingStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Идентификатор.
        /// </summary>
        public static string txtOtherId {
            get {
                return ResourceManager.GetString("txtOtherId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обратите внимание, что выбранное значение достигается с пяти до десяти.
        ///Это может привести к неожиданному заказу запасных частей.
        ///Пожалуйста, проверьте настройки счетчика.
        ///Пример счетчика, настройки и необходимое дополнение:
        ///Максимальное увеличение типа счетчика показывает, максимальное приращение для показания счетчика в день.
        ///Максимальное увеличение типа счетчика показывают, максимальный рост показаний счетчика за определенный период.
        ///Например, если период интервала времени, за который вычисляется максимальный прирост ..
        /// </summary>
        public static string txtOthetItemText {
            get {
                return ResourceManager.GetString("txtOthetItemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Просрочен на.
        /// </summary>
        public static string txtOverdueFor {
            get {
                return ResourceManager.GetString("txtOverdueFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Раздел.
        /// </summary>
        public static string txtPartition {
            get {
                return ResourceManager.GetString("txtPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные раздела.
        /// </summary>
        public static string txtPartitionData {
            get {
                return ResourceManager.GetString("txtPartitionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя раздела.
        /// </summary>
        public static string txtPartitionName {
            get {
                return ResourceManager.GetString("txtPartitionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер раздела.
        /// </summary>
        public static string txtPartitionNumber {
            get {
                return ResourceManager.GetString("txtPartitionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разделы.
        /// </summary>
        public static string txtPartitions {
            get {
                return ResourceManager.GetString("txtPartitions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вставить копию.
        /// </summary>
        public static string txtPasteCopy {
            get {
                return ResourceManager.GetString("txtPasteCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь к объекту.
        /// </summary>
        public static string txtPathToObject {
            get {
                return ResourceManager.GetString("txtPathToObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список ожидания.
        /// </summary>
        public static string txtPendingList {
            get {
                return ResourceManager.GetString("txtPendingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Процент выполненных задач.
        /// </summary>
        public static string txtPercEcecutedJon {
            get {
                return ResourceManager.GetString("txtPercEcecutedJon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Период.
        /// </summary>
        public static string txtPeriod {
            get {
                return ResourceManager.GetString("txtPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дни выполнения работы.
        /// </summary>
        public static string txtPeriodCarriedOutDays {
            get {
                return ResourceManager.GetString("txtPeriodCarriedOutDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Процент работ выполнен в этом месяце.
        /// </summary>
        public static string txtPeriodCarriedOutPercent {
            get {
                return ResourceManager.GetString("txtPeriodCarriedOutPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Период до.
        /// </summary>
        public static string txtPeriodTo {
            get {
                return ResourceManager.GetString("txtPeriodTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата плана.
        /// </summary>
        public static string txtPlanDate {
            get {
                return ResourceManager.GetString("txtPlanDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Плановая дата.
        /// </summary>
        public static string txtPlanDateReqJob {
            get {
                return ResourceManager.GetString("txtPlanDateReqJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Планирование работы.
        /// </summary>
        public static string txtPlanJob {
            get {
                return ResourceManager.GetString("txtPlanJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Планирование работ для достижения периода.
        /// </summary>
        public static string txtPlanJobAndReserve {
            get {
                return ResourceManager.GetString("txtPlanJobAndReserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запланированные работы.
        /// </summary>
        public static string txtPlannedJobs {
            get {
                return ResourceManager.GetString("txtPlannedJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запланирировано в день.
        /// </summary>
        public static string txtPlannedJobsInDay {
            get {
                return ResourceManager.GetString("txtPlannedJobsInDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на План задачи.
        /// </summary>
        public static string txtPlanOfJob {
            get {
                return ResourceManager.GetString("txtPlanOfJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на План периода задачи.
        /// </summary>
        public static string txtPlanOfJobPeriod {
            get {
                return ResourceManager.GetString("txtPlanOfJobPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на План периода задачи должна содержать как минимум одну работу, пожалуйста. 
        ///Выберите задачу из списка ниже и восстановите. Если вы удалите период Все работы остаются относиться к плану периода, однако остальные параметры считаются по умолчанию.
        ///Можете найти препарат с использованием фильтра, чтобы упростить задачу определения.
        ///Если вы хотите использовать эту настройку по умолчанию, закрыть эту форму. В этом случае она не будет считаться записанной, и запись по умолчанию действовать..
        /// </summary>
        public static string txtPlanOfJobPeriodHeader {
            get {
                return ResourceManager.GetString("txtPlanOfJobPeriodHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнить эти работы.
        /// </summary>
        public static string txtPlanTheseJobs {
            get {
                return ResourceManager.GetString("txtPlanTheseJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Будет создан план работ основанный на параметрах, заданных в форме. Продолжить? .
        /// </summary>
        public static string txtPlanWillBeCreated {
            get {
                return ResourceManager.GetString("txtPlanWillBeCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Постфикс.
        /// </summary>
        public static string txtPostfix {
            get {
                return ResourceManager.GetString("txtPostfix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переносить.
        /// </summary>
        public static string txtPostponeJob {
            get {
                return ResourceManager.GetString("txtPostponeJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перенести до.
        /// </summary>
        public static string txtPostponeJobBefore {
            get {
                return ResourceManager.GetString("txtPostponeJobBefore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Печать работ.
        /// </summary>
        public static string txtPrintJob {
            get {
                return ResourceManager.GetString("txtPrintJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предлагаемый элемент.
        /// </summary>
        public static string txtProposedItem {
            get {
                return ResourceManager.GetString("txtProposedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ответ по предложенному элементу.
        /// </summary>
        public static string txtProposedItemAnswer {
            get {
                return ResourceManager.GetString("txtProposedItemAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата ответа.
        /// </summary>
        public static string txtProposedItemAnswerDate {
            get {
                return ResourceManager.GetString("txtProposedItemAnswerDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предложения созданы.
        /// </summary>
        public static string txtProposedItemCreated {
            get {
                return ResourceManager.GetString("txtProposedItemCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список предложенных элементов.
        /// </summary>
        public static string txtProposedItemList {
            get {
                return ResourceManager.GetString("txtProposedItemList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество предлагаемых элементов.
        /// </summary>
        public static string txtProposedItemsNumber {
            get {
                return ResourceManager.GetString("txtProposedItemsNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прикрепить файл к работе.
        /// </summary>
        public static string txtPropositionAddFileForJob {
            get {
                return ResourceManager.GetString("txtPropositionAddFileForJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прикрепить файл к объекту.
        /// </summary>
        public static string txtPropositionAddFileForObj {
            get {
                return ResourceManager.GetString("txtPropositionAddFileForObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить работу.
        /// </summary>
        public static string txtPropositionAddJob {
            get {
                return ResourceManager.GetString("txtPropositionAddJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить объект.
        /// </summary>
        public static string txtPropositionAddObject {
            get {
                return ResourceManager.GetString("txtPropositionAddObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить запись.
        /// </summary>
        public static string txtPropositionAddRecord {
            get {
                return ResourceManager.GetString("txtPropositionAddRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить запасную часть в работу.
        /// </summary>
        public static string txtPropositionAddSpareForJob {
            get {
                return ResourceManager.GetString("txtPropositionAddSpareForJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить запасную часть в объект.
        /// </summary>
        public static string txtPropositionAddSpareForObj {
            get {
                return ResourceManager.GetString("txtPropositionAddSpareForObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменение данных.
        /// </summary>
        public static string txtPropositionDataModification {
            get {
                return ResourceManager.GetString("txtPropositionDataModification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дополнительная информация для предложений:.
        /// </summary>
        public static string txtPropositionInfo {
            get {
                return ResourceManager.GetString("txtPropositionInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предложения для добавления.
        /// </summary>
        public static string txtPropositionsToAdd {
            get {
                return ResourceManager.GetString("txtPropositionsToAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подтвержденое количество.
        /// </summary>
        public static string txtQuantityConfirmation {
            get {
                return ResourceManager.GetString("txtQuantityConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество на складе.
        /// </summary>
        public static string txtQuantityInStore {
            get {
                return ResourceManager.GetString("txtQuantityInStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полученное количество.
        /// </summary>
        public static string txtQuantityReception {
            get {
                return ResourceManager.GetString("txtQuantityReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявленное количество.
        /// </summary>
        public static string txtQuantityRequisition {
            get {
                return ResourceManager.GetString("txtQuantityRequisition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причина закрытия.
        /// </summary>
        public static string txtReasonOfImpossibility {
            get {
                return ResourceManager.GetString("txtReasonOfImpossibility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причина или заметка для запасной части.
        /// </summary>
        public static string txtReasonOrNoteForSpareHist {
            get {
                return ResourceManager.GetString("txtReasonOrNoteForSpareHist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Получить.
        /// </summary>
        public static string txtReception {
            get {
                return ResourceManager.GetString("txtReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата получения.
        /// </summary>
        public static string txtReceptionDate {
            get {
                return ResourceManager.GetString("txtReceptionDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Примечания к поступлениям.
        /// </summary>
        public static string txtReceptionNote {
            get {
                return ResourceManager.GetString("txtReceptionNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочник.
        /// </summary>
        public static string txtRefBookName {
            get {
                return ResourceManager.GetString("txtRefBookName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация.
        /// </summary>
        public static string txtRegistration {
            get {
                return ResourceManager.GetString("txtRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отклонить.
        /// </summary>
        public static string txtReject {
            get {
                return ResourceManager.GetString("txtReject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остаток.
        /// </summary>
        public static string txtRemains {
            get {
                return ResourceManager.GetString("txtRemains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Переименовать полностью.
        /// </summary>
        public static string txtRenameFully {
            get {
                return ResourceManager.GetString("txtRenameFully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отчет в интервале.
        /// </summary>
        public static string txtReportInInterval {
            get {
                return ResourceManager.GetString("txtReportInInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на данные по выполнению обслуживания.
        /// </summary>
        public static string txtReportJobPerfomanceData {
            get {
                return ResourceManager.GetString("txtReportJobPerfomanceData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата последнего выполнения .
        /// </summary>
        public static string txtReportLastDateDescription {
            get {
                return ResourceManager.GetString("txtReportLastDateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последний выполненнный.
        /// </summary>
        public static string txtReportLastDoneOn {
            get {
                return ResourceManager.GetString("txtReportLastDoneOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Комментарии к техническому обслуживанию .
        /// </summary>
        public static string txtReportMaintenanceJob {
            get {
                return ResourceManager.GetString("txtReportMaintenanceJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В следующий раз к .
        /// </summary>
        public static string txtReportNextDue {
            get {
                return ResourceManager.GetString("txtReportNextDue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причина запасной части.
        /// </summary>
        public static string txtReportReasonForSpare {
            get {
                return ResourceManager.GetString("txtReportReasonForSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Этот список показывает все важные работы для объекта, которые будут выполнены с данного момента в течение ближайшего отчетного периода..
        /// </summary>
        public static string txtReportShowsMainJobs {
            get {
                return ResourceManager.GetString("txtReportShowsMainJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подпись капитана.
        /// </summary>
        public static string txtReportSignatureCaptain {
            get {
                return ResourceManager.GetString("txtReportSignatureCaptain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подпись главного механика.
        /// </summary>
        public static string txtReportSignatureChiefEngineer {
            get {
                return ResourceManager.GetString("txtReportSignatureChiefEngineer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подпись ответственного.
        /// </summary>
        public static string txtReportSignatureSPKM {
            get {
                return ResourceManager.GetString("txtReportSignatureSPKM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на С момента последнего обслуживания .
        /// </summary>
        public static string txtReportSinceTheLastJob {
            get {
                return ResourceManager.GetString("txtReportSinceTheLastJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текст отчета .
        /// </summary>
        public static string txtReportText {
            get {
                return ResourceManager.GetString("txtReportText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статистика заявок работ.
        /// </summary>
        public static string txtReqJobStatistic {
            get {
                return ResourceManager.GetString("txtReqJobStatistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не просмотренные и все.
        /// </summary>
        public static string txtReqNotWatchedAndAll {
            get {
                return ResourceManager.GetString("txtReqNotWatchedAndAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявки на статистику по запчастям.
        /// </summary>
        public static string txtReqSpareStatistic {
            get {
                return ResourceManager.GetString("txtReqSpareStatistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обязательно.
        /// </summary>
        public static string txtRequired {
            get {
                return ResourceManager.GetString("txtRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется (склад компании).
        /// </summary>
        public static string txtRequiredInStore {
            get {
                return ResourceManager.GetString("txtRequiredInStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется дополнительно.
        /// </summary>
        public static string txtRequiredInStoreAdditionally {
            get {
                return ResourceManager.GetString("txtRequiredInStoreAdditionally", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется дополнительно (склад на судне).
        /// </summary>
        public static string txtRequiredInStoreAdditionally_OnBoard {
            get {
                return ResourceManager.GetString("txtRequiredInStoreAdditionally_OnBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется (склад).
        /// </summary>
        public static string txtRequiredInStoreForGrid {
            get {
                return ResourceManager.GetString("txtRequiredInStoreForGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется (склад на судне).
        /// </summary>
        public static string txtRequiredInStoreForGrid_OnBoard {
            get {
                return ResourceManager.GetString("txtRequiredInStoreForGrid_OnBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для выбранных объектов (склад компании).
        /// </summary>
        public static string txtRequiredInStoreForObjects {
            get {
                return ResourceManager.GetString("txtRequiredInStoreForObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется (склад на судне).
        /// </summary>
        public static string txtRequiredInStoreForObjects_OnBoard {
            get {
                return ResourceManager.GetString("txtRequiredInStoreForObjects_OnBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется всего( склад компании).
        /// </summary>
        public static string txtRequiredInStoreTotal {
            get {
                return ResourceManager.GetString("txtRequiredInStoreTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется всего (склад на судне).
        /// </summary>
        public static string txtRequiredInStoreTotal_OnBoard {
            get {
                return ResourceManager.GetString("txtRequiredInStoreTotal_OnBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуемое количество для исполнения.
        /// </summary>
        public static string txtRequiredNumberForExecuteJob {
            get {
                return ResourceManager.GetString("txtRequiredNumberForExecuteJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется зап. частей.
        /// </summary>
        public static string txtRequiredSpares {
            get {
                return ResourceManager.GetString("txtRequiredSpares", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуется подтверждение.
        /// </summary>
        public static string txtRequiresConfirm {
            get {
                return ResourceManager.GetString("txtRequiresConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявка.
        /// </summary>
        public static string txtRequisition {
            get {
                return ResourceManager.GetString("txtRequisition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о добавлении.
        /// </summary>
        public static string txtRequisitionAddingInfo {
            get {
                return ResourceManager.GetString("txtRequisitionAddingInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Основная информация.
        /// </summary>
        public static string txtRequisitionBasicInfo {
            get {
                return ResourceManager.GetString("txtRequisitionBasicInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявка по префиксу компании.
        /// </summary>
        public static string txtRequisitionByCompanyPrefix {
            get {
                return ResourceManager.GetString("txtRequisitionByCompanyPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Формат номера требования начинается префиксом организации формы и судна.
        /// </summary>
        public static string txtRequisitionByCompanyPrefixDescription {
            get {
                return ResourceManager.GetString("txtRequisitionByCompanyPrefixDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата закрытия заявки.
        /// </summary>
        public static string txtRequisitionClosedDate {
            get {
                return ResourceManager.GetString("txtRequisitionClosedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Должность суперинтенданта.
        /// </summary>
        public static string txtRequisitionComSuperintendent {
            get {
                return ResourceManager.GetString("txtRequisitionComSuperintendent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скопировать к примечаниям.
        /// </summary>
        public static string txtRequisitionCopyWhithComment {
            get {
                return ResourceManager.GetString("txtRequisitionCopyWhithComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрашивающий.
        /// </summary>
        public static string txtRequisitionCreator {
            get {
                return ResourceManager.GetString("txtRequisitionCreator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Должность запрашивающего.
        /// </summary>
        public static string txtRequisitionCreatorRank {
            get {
                return ResourceManager.GetString("txtRequisitionCreatorRank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на описание заявки .
        /// </summary>
        public static string txtRequisitionDescription {
            get {
                return ResourceManager.GetString("txtRequisitionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Назначение.
        /// </summary>
        public static string txtRequisitionDestination {
            get {
                return ResourceManager.GetString("txtRequisitionDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сопроводительные файлы.
        /// </summary>
        public static string txtRequisitionFiles {
            get {
                return ResourceManager.GetString("txtRequisitionFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Судно.
        /// </summary>
        public static string txtRequisitionFormed {
            get {
                return ResourceManager.GetString("txtRequisitionFormed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компания.
        /// </summary>
        public static string txtRequisitionFormedCompany {
            get {
                return ResourceManager.GetString("txtRequisitionFormedCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История заявок.
        /// </summary>
        public static string txtRequisitionHistory {
            get {
                return ResourceManager.GetString("txtRequisitionHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация, предназначенная для подрядчика.
        /// </summary>
        public static string txtRequisitionInformationForServiceSupplier {
            get {
                return ResourceManager.GetString("txtRequisitionInformationForServiceSupplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация, предназначенная для отправки.
        /// </summary>
        public static string txtRequisitionInformationForSupplier {
            get {
                return ResourceManager.GetString("txtRequisitionInformationForSupplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявленное количество отличается от количества, указанных в компании.
        /// </summary>
        public static string txtRequisitionItemNumToolTip_ConfirmByCompany {
            get {
                return ResourceManager.GetString("txtRequisitionItemNumToolTip_ConfirmByCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Элементы заявки.
        /// </summary>
        public static string txtRequisitionItems {
            get {
                return ResourceManager.GetString("txtRequisitionItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Бледно-желтый слои показывают элементы с закрытым статусом.
        /// </summary>
        public static string txtRequisitionItems1ToolTip {
            get {
                return ResourceManager.GetString("txtRequisitionItems1ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фиолетовый слой показывает элементы к статусу предварительной реализации.
        /// </summary>
        public static string txtRequisitionItems2ToolTip {
            get {
                return ResourceManager.GetString("txtRequisitionItems2ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Синхрые слои показывают закрытие элементов поставка реализации на склад судна..
        /// </summary>
        public static string txtRequisitionItems3ToolTip {
            get {
                return ResourceManager.GetString("txtRequisitionItems3ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата элемента.
        /// </summary>
        public static string txtRequisitionItemsDate {
            get {
                return ResourceManager.GetString("txtRequisitionItemsDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа, где используется запасная часть.
        /// </summary>
        public static string txtRequisitionItemsJobPort {
            get {
                return ResourceManager.GetString("txtRequisitionItemsJobPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Примечания пункта заявки.
        /// </summary>
        public static string txtRequisitionItemsNote {
            get {
                return ResourceManager.GetString("txtRequisitionItemsNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер индекса.
        /// </summary>
        public static string txtRequisitionItemsNumber {
            get {
                return ResourceManager.GetString("txtRequisitionItemsNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Страна происхождения.
        /// </summary>
        public static string txtRequisitionItemsPort {
            get {
                return ResourceManager.GetString("txtRequisitionItemsPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество.
        /// </summary>
        public static string txtRequisitionItemsQuantity {
            get {
                return ResourceManager.GetString("txtRequisitionItemsQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа.
        /// </summary>
        public static string txtRequisitionJob {
            get {
                return ResourceManager.GetString("txtRequisitionJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полученное количество приводит к несоответствию между заявленным и полученым количеством .
        /// </summary>
        public static string txtRequisitionJobItemsQuantity {
            get {
                return ResourceManager.GetString("txtRequisitionJobItemsQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер заявки.
        /// </summary>
        public static string txtRequisitionNumber {
            get {
                return ResourceManager.GetString("txtRequisitionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявка N:.
        /// </summary>
        public static string txtRequisitionNumberHeader {
            get {
                return ResourceManager.GetString("txtRequisitionNumberHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект и раздел.
        /// </summary>
        public static string txtRequisitionObjectInfo {
            get {
                return ResourceManager.GetString("txtRequisitionObjectInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявка просрочена.
        /// </summary>
        public static string txtRequisitionOverdue {
            get {
                return ResourceManager.GetString("txtRequisitionOverdue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявки ожидающих поставщиков.
        /// </summary>
        public static string txtRequisitionPendingList {
            get {
                return ResourceManager.GetString("txtRequisitionPendingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Примечание к проведению заявок для пакетной обработки.
        /// </summary>
        public static string txtRequisitionPerformerCompanyComment {
            get {
                return ResourceManager.GetString("txtRequisitionPerformerCompanyComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Порт.
        /// </summary>
        public static string txtRequisitionPort {
            get {
                return ResourceManager.GetString("txtRequisitionPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос примечание для пакетной обработки.
        /// </summary>
        public static string txtRequisitionProviderComment {
            get {
                return ResourceManager.GetString("txtRequisitionProviderComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки.
        /// </summary>
        public static string txtRequisitionSettings {
            get {
                return ResourceManager.GetString("txtRequisitionSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запасная часть.
        /// </summary>
        public static string txtRequisitionSpare {
            get {
                return ResourceManager.GetString("txtRequisitionSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статус.
        /// </summary>
        public static string txtRequisitionStatus {
            get {
                return ResourceManager.GetString("txtRequisitionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип заявки.
        /// </summary>
        public static string txtRequisitionType {
            get {
                return ResourceManager.GetString("txtRequisitionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Срочно.
        /// </summary>
        public static string txtRequisitionUrgently {
            get {
                return ResourceManager.GetString("txtRequisitionUrgently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Срочная заявка.
        /// </summary>
        public static string txtRequisitionUrgentlyReport {
            get {
                return ResourceManager.GetString("txtRequisitionUrgentlyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Резервировать.
        /// </summary>
        public static string txtReserve {
            get {
                return ResourceManager.GetString("txtReserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В резерв.
        /// </summary>
        public static string txtReserved {
            get {
                return ResourceManager.GetString("txtReserved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на для плана работ.
        /// </summary>
        public static string txtReservedForJobPlan {
            get {
                return ResourceManager.GetString("txtReservedForJobPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на для планов работ.
        /// </summary>
        public static string txtReservedForJobPlans {
            get {
                return ResourceManager.GetString("txtReservedForJobPlans", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Зарезервировано компанией.
        /// </summary>
        public static string txtReserveForCompany {
            get {
                return ResourceManager.GetString("txtReserveForCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причина оговорок.
        /// </summary>
        public static string txtReserveReason {
            get {
                return ResourceManager.GetString("txtReserveReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Причина не указана.
        /// </summary>
        public static string txtReserveReasonNotSpecified {
            get {
                return ResourceManager.GetString("txtReserveReasonNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сбросить счетчик.
        /// </summary>
        public static string txtResetCounter {
            get {
                return ResourceManager.GetString("txtResetCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перезапускать показатели: 
        ///проверьте эту опцию, чтобы сбросить все счетчики для этой работы..
        /// </summary>
        public static string txtRestartCountersTooltip {
            get {
                return ResourceManager.GetString("txtRestartCountersTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Используйте эту дату в качестве даты перезапуска смежи обслуживания по этой работе..
        /// </summary>
        public static string txtRestartDateTooltip {
            get {
                return ResourceManager.GetString("txtRestartDateTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возобновить работу.
        /// </summary>
        public static string txtRestartJob {
            get {
                return ResourceManager.GetString("txtRestartJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата перезапуска.
        /// </summary>
        public static string txtRestartJobDate {
            get {
                return ResourceManager.GetString("txtRestartJobDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Перезапустить с.
        /// </summary>
        public static string txtRestartJobFrom {
            get {
                return ResourceManager.GetString("txtRestartJobFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запланированные даты работы.
        /// </summary>
        public static string txtScheduledDatesOfJob {
            get {
                return ResourceManager.GetString("txtScheduledDatesOfJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на поиск в каталоге .
        /// </summary>
        public static string txtSearchInVesselCatalogue {
            get {
                return ResourceManager.GetString("txtSearchInVesselCatalogue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор запасная часть и резерв.
        /// </summary>
        public static string txtSelectAndReserver {
            get {
                return ResourceManager.GetString("txtSelectAndReserver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите счетчик.
        /// </summary>
        public static string txtSelectCounter {
            get {
                return ResourceManager.GetString("txtSelectCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите счетчик для дочернего обьекта..
        /// </summary>
        public static string txtSelectCounterForChildObect {
            get {
                return ResourceManager.GetString("txtSelectCounterForChildObect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбранные работы.
        /// </summary>
        public static string txtSelectedJobs {
            get {
                return ResourceManager.GetString("txtSelectedJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор запасной части из библиотеки.
        /// </summary>
        public static string txtSelectFromSpareLibrary {
            get {
                return ResourceManager.GetString("txtSelectFromSpareLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите со склада.
        /// </summary>
        public static string txtSelectFromStore {
            get {
                return ResourceManager.GetString("txtSelectFromStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать из таблицы экспорта из 1С.
        /// </summary>
        public static string txtSelectFromTable {
            get {
                return ResourceManager.GetString("txtSelectFromTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите объект, куда разместить запчасть (из библиотеки запасных частей).
        /// </summary>
        public static string txtSelectObjectForSpareOrderItem {
            get {
                return ResourceManager.GetString("txtSelectObjectForSpareOrderItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите период.
        /// </summary>
        public static string txtSelectPeriod {
            get {
                return ResourceManager.GetString("txtSelectPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор шаблона из списка.
        /// </summary>
        public static string txtSelectTemplateFromList {
            get {
                return ResourceManager.GetString("txtSelectTemplateFromList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать новый объект из шаблона согласно заданным атрибутам, новое имя, тип и новый производитель объекта .
        /// </summary>
        public static string txtSelectVariantNoObject {
            get {
                return ResourceManager.GetString("txtSelectVariantNoObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание нового объекта по выбранному семейству объектов из каталого судна (также и для шаблонов), указанные атрибуты независимы .
        /// </summary>
        public static string txtSelectVariantObject {
            get {
                return ResourceManager.GetString("txtSelectVariantObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите файл.
        /// </summary>
        public static string txtSelectXMLFile {
            get {
                return ResourceManager.GetString("txtSelectXMLFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отправить продукт в списке ожидания.
        /// </summary>
        public static string txtSendItemInPendingList {
            get {
                return ResourceManager.GetString("txtSendItemInPendingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Передана к поставке.
        /// </summary>
        public static string txtSentToSupply {
            get {
                return ResourceManager.GetString("txtSentToSupply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Серийный номер.
        /// </summary>
        public static string txtSerialNumber {
            get {
                return ResourceManager.GetString("txtSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для расходных материалов.
        /// </summary>
        public static string txtSetExpMatCat {
            get {
                return ResourceManager.GetString("txtSetExpMatCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки для Shipstore.
        /// </summary>
        public static string txtSettingsForShipStore {
            get {
                return ResourceManager.GetString("txtSettingsForShipStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В раздел склада.
        /// </summary>
        public static string txtSetToStoreSection {
            get {
                return ResourceManager.GetString("txtSetToStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общее и личное.
        /// </summary>
        public static string txtSharedPersonal {
            get {
                return ResourceManager.GetString("txtSharedPersonal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать дополнительную информацию.
        /// </summary>
        public static string txtShowAdditionalInfo {
            get {
                return ResourceManager.GetString("txtShowAdditionalInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать выполненные задачи.
        /// </summary>
        public static string txtShowExecutedJobs {
            get {
                return ResourceManager.GetString("txtShowExecutedJobs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать информацию о вводе данных.
        /// </summary>
        public static string txtShowInfoAboutDataEntry {
            get {
                return ResourceManager.GetString("txtShowInfoAboutDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать информацию о предложении.
        /// </summary>
        public static string txtShowInfoAboutProposition {
            get {
                return ResourceManager.GetString("txtShowInfoAboutProposition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать информацию для планирования работ.
        /// </summary>
        public static string txtShowInformationForJobPlanning {
            get {
                return ResourceManager.GetString("txtShowInformationForJobPlanning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать историю задачи.
        /// </summary>
        public static string txtShowJobHistoryForPeriod {
            get {
                return ResourceManager.GetString("txtShowJobHistoryForPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать задачи дочерних объектов.
        /// </summary>
        public static string txtShowJobsOfSubobjects {
            get {
                return ResourceManager.GetString("txtShowJobsOfSubobjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отображать задачи с календарным периодом  .
        /// </summary>
        public static string txtShowJobsWithCalendarPeriod {
            get {
                return ResourceManager.GetString("txtShowJobsWithCalendarPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать отметку о выполнении.
        /// </summary>
        public static string txtShowMarkExecute {
            get {
                return ResourceManager.GetString("txtShowMarkExecute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать изменения.
        /// </summary>
        public static string txtShowModifications {
            get {
                return ResourceManager.GetString("txtShowModifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Только для планирования.
        /// </summary>
        public static string txtShowOnlyJobsNeedScheduled {
            get {
                return ResourceManager.GetString("txtShowOnlyJobsNeedScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать предложения.
        /// </summary>
        public static string txtShowProposedItem {
            get {
                return ResourceManager.GetString("txtShowProposedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать недостающую запасную часть.
        /// </summary>
        public static string txtShowRequiredSpare {
            get {
                return ResourceManager.GetString("txtShowRequiredSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать историю запасной части.
        /// </summary>
        public static string txtShowSpareHistoryForPeriod {
            get {
                return ResourceManager.GetString("txtShowSpareHistoryForPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать статистику.
        /// </summary>
        public static string txtShowStatistic {
            get {
                return ResourceManager.GetString("txtShowStatistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать статистику для не критических объектов.
        /// </summary>
        public static string txtShowStatisticNoCritical {
            get {
                return ResourceManager.GetString("txtShowStatisticNoCritical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показывать историю инвентаризации на складе.
        /// </summary>
        public static string txtShowStoreInventoryForPeriod {
            get {
                return ResourceManager.GetString("txtShowStoreInventoryForPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать шаблон.
        /// </summary>
        public static string txtShowTemplate {
            get {
                return ResourceManager.GetString("txtShowTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подпись.
        /// </summary>
        public static string txtSignature {
            get {
                return ResourceManager.GetString("txtSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Одноразовая.
        /// </summary>
        public static string txtSingleJob {
            get {
                return ResourceManager.GetString("txtSingleJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Некоторые счетчики не имеют среднего значения для прогноза количества работ.
        ///Загрузите данные для этого счетчика в интерфейсе системы 1С и повторите попытку..
        /// </summary>
        public static string txtSomeCountersNoAvarage {
            get {
                return ResourceManager.GetString("txtSomeCountersNoAvarage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Некоторые счетчики не имеют среднего, предназначенного для вычислений, используемых при расчете.
        ///Загрузите данные для этого счетчика в интерфейсе системы 1С и повторите попытку..
        /// </summary>
        public static string txtSomeCountersNoAvarage_Comp {
            get {
                return ResourceManager.GetString("txtSomeCountersNoAvarage_Comp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запасная часть.
        /// </summary>
        public static string txtSpare {
            get {
                return ResourceManager.GetString("txtSpare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на дополнительные сведения.
        /// </summary>
        public static string txtSpareAddInfo {
            get {
                return ResourceManager.GetString("txtSpareAddInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание каталога.
        /// </summary>
        public static string txtSpareCatalogDiscription {
            get {
                return ResourceManager.GetString("txtSpareCatalogDiscription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наименование каталога.
        /// </summary>
        public static string txtSpareCatalogName {
            get {
                return ResourceManager.GetString("txtSpareCatalogName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Section_x0020__x002F__x0020_catalog.
        /// </summary>
        public static string txtSpareCatalogPartition {
            get {
                return ResourceManager.GetString("txtSpareCatalogPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заводской каталог.
        /// </summary>
        public static string txtSpareCatalogue {
            get {
                return ResourceManager.GetString("txtSpareCatalogue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталожный №.
        /// </summary>
        public static string txtSpareCatalogueNumber {
            get {
                return ResourceManager.GetString("txtSpareCatalogueNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Критические запчасти.
        /// </summary>
        public static string txtSpareCritical_TitleReport {
            get {
                return ResourceManager.GetString("txtSpareCritical_TitleReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список запчастей исключен.
        /// </summary>
        public static string txtSpareDelete_TitleReport {
            get {
                return ResourceManager.GetString("txtSpareDelete_TitleReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для работы.
        /// </summary>
        public static string txtSpareForJob {
            get {
                return ResourceManager.GetString("txtSpareForJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Учет запчастей.
        /// </summary>
        public static string txtSpareInventory_TitleReport {
            get {
                return ResourceManager.GetString("txtSpareInventory_TitleReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск в библиотеке запасных частей.
        /// </summary>
        public static string txtSpareLibrarySearch {
            get {
                return ResourceManager.GetString("txtSpareLibrarySearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расходные материалы на каталог. Просмотр и выбор расходного каталога..
        /// </summary>
        public static string txtSpareLibTabExpMatCat {
            get {
                return ResourceManager.GetString("txtSpareLibTabExpMatCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шаблоны из библиотек.
        /// </summary>
        public static string txtSpareLibTabTempl {
            get {
                return ResourceManager.GetString("txtSpareLibTabTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ссылка.
        /// </summary>
        public static string txtSpareLink {
            get {
                return ResourceManager.GetString("txtSpareLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расположение.
        /// </summary>
        public static string txtSpareLocation {
            get {
                return ResourceManager.GetString("txtSpareLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на № каталога изготовителя.
        /// </summary>
        public static string txtSpareManufacturerCatalog {
            get {
                return ResourceManager.GetString("txtSpareManufacturerCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запчасть.
        /// </summary>
        public static string txtSpareName {
            get {
                return ResourceManager.GetString("txtSpareName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Примечание запасной части.
        /// </summary>
        public static string txtSpareNote {
            get {
                return ResourceManager.GetString("txtSpareNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стандартные записи не определены.
        /// </summary>
        public static string txtSpareNotReg {
            get {
                return ResourceManager.GetString("txtSpareNotReg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер запасной части.
        /// </summary>
        public static string txtSpareNumber {
            get {
                return ResourceManager.GetString("txtSpareNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры запчастей.
        /// </summary>
        public static string txtSpareParams {
            get {
                return ResourceManager.GetString("txtSpareParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имеется на борту.
        /// </summary>
        public static string txtSpareQuantityOnBoard {
            get {
                return ResourceManager.GetString("txtSpareQuantityOnBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на На складе компании.
        /// </summary>
        public static string txtSpareQuantityOnStore {
            get {
                return ResourceManager.GetString("txtSpareQuantityOnStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поступление запасных частей по заявке.
        /// </summary>
        public static string txtSpareReceptionByRequisition {
            get {
                return ResourceManager.GetString("txtSpareReceptionByRequisition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Регистрация подтверждена.
        /// </summary>
        public static string txtSpareRegInStore {
            get {
                return ResourceManager.GetString("txtSpareRegInStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Требуемое количество для удовлетворения потребности в запасных частях.
        /// </summary>
        public static string txtSpareRequiredNumber {
            get {
                return ResourceManager.GetString("txtSpareRequiredNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на требуется на борту.
        /// </summary>
        public static string txtSpareRequiredOnBoard {
            get {
                return ResourceManager.GetString("txtSpareRequiredOnBoard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на запчасти добавлены.
        /// </summary>
        public static string txtSparesAdded {
            get {
                return ResourceManager.GetString("txtSparesAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на запчасти удалены.
        /// </summary>
        public static string txtSparesDeleted {
            get {
                return ResourceManager.GetString("txtSparesDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на запчасти отредактированы.
        /// </summary>
        public static string txtSparesEdited {
            get {
                return ResourceManager.GetString("txtSparesEdited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запасные части для задачи.
        /// </summary>
        public static string txtSparesForJob {
            get {
                return ResourceManager.GetString("txtSparesForJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запчасти для объекта.
        /// </summary>
        public static string txtSparesForObj {
            get {
                return ResourceManager.GetString("txtSparesForObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запчасти на складе.
        /// </summary>
        public static string txtSpareStock_TitleReport {
            get {
                return ResourceManager.GetString("txtSpareStock_TitleReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Единица измерения.
        /// </summary>
        public static string txtSpareUnit {
            get {
                return ResourceManager.GetString("txtSpareUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Указать счетчики, необходимые для выполнения задачи..
        /// </summary>
        public static string txtSpecifyCountersNeedForJob {
            get {
                return ResourceManager.GetString("txtSpecifyCountersNeedForJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статистика по игнорированию.
        /// </summary>
        public static string txtStatisticIgnore {
            get {
                return ResourceManager.GetString("txtStatisticIgnore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статистика работ.
        /// </summary>
        public static string txtStatisticsOfWork {
            get {
                return ResourceManager.GetString("txtStatisticsOfWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статус.
        /// </summary>
        public static string txtStatus {
            get {
                return ResourceManager.GetString("txtStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановить задачу.
        /// </summary>
        public static string txtStopJob {
            get {
                return ResourceManager.GetString("txtStopJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата остановки задачи:.
        /// </summary>
        public static string txtStopJobDate {
            get {
                return ResourceManager.GetString("txtStopJobDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Остановить задачу из.
        /// </summary>
        public static string txtStopJobFrom {
            get {
                return ResourceManager.GetString("txtStopJobFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Склад.
        /// </summary>
        public static string txtStore {
            get {
                return ResourceManager.GetString("txtStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Склад компании.
        /// </summary>
        public static string txtStoreCompany {
            get {
                return ResourceManager.GetString("txtStoreCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запасная часть.
        /// </summary>
        public static string txtStoreItem {
            get {
                return ResourceManager.GetString("txtStoreItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на История запасной части.
        /// </summary>
        public static string txtStoreItemHistory {
            get {
                return ResourceManager.GetString("txtStoreItemHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список запасных частей.
        /// </summary>
        public static string txtStoreItemList {
            get {
                return ResourceManager.GetString("txtStoreItemList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Местоположение.
        /// </summary>
        public static string txtStoreLocation {
            get {
                return ResourceManager.GetString("txtStoreLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные местоположения.
        /// </summary>
        public static string txtStoreLocationData {
            get {
                return ResourceManager.GetString("txtStoreLocationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя местоположения.
        /// </summary>
        public static string txtStoreLocationName {
            get {
                return ResourceManager.GetString("txtStoreLocationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Местоположения.
        /// </summary>
        public static string txtStoreLocations {
            get {
                return ResourceManager.GetString("txtStoreLocations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Примечания к складу.
        /// </summary>
        public static string txtStoreNote {
            get {
                return ResourceManager.GetString("txtStoreNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поиск на складе.
        /// </summary>
        public static string txtStoreSearch {
            get {
                return ResourceManager.GetString("txtStoreSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Раздел склада.
        /// </summary>
        public static string txtStoreSection {
            get {
                return ResourceManager.GetString("txtStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Разделы склада.
        /// </summary>
        public static string txtStoreSections {
            get {
                return ResourceManager.GetString("txtStoreSections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Судно.
        /// </summary>
        public static string txtStoreVessel {
            get {
                return ResourceManager.GetString("txtStoreVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контролируемая работа.
        /// </summary>
        public static string txtSupervisedJob {
            get {
                return ResourceManager.GetString("txtSupervisedJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для поставки.
        /// </summary>
        public static string txtSupply {
            get {
                return ResourceManager.GetString("txtSupply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Система.
        /// </summary>
        public static string txtSystem {
            get {
                return ResourceManager.GetString("txtSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шаблон.
        /// </summary>
        public static string txtTemplate {
            get {
                return ResourceManager.GetString("txtTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы шаблонов.
        /// </summary>
        public static string txtTemplateGroups {
            get {
                return ResourceManager.GetString("txtTemplateGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Список шаблонов.
        /// </summary>
        public static string txtTemplateList {
            get {
                return ResourceManager.GetString("txtTemplateList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя шаблона.
        /// </summary>
        public static string txtTemplateName {
            get {
                return ResourceManager.GetString("txtTemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные шаблона объекта.
        /// </summary>
        public static string txtTemplObjectData {
            get {
                return ResourceManager.GetString("txtTemplObjectData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Этот тип задачи не является одноразовым.
        /// </summary>
        public static string txtThisJobTypeIsNotOneTime {
            get {
                return ResourceManager.GetString("txtThisJobTypeIsNotOneTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для отображения отчета.
        /// </summary>
        public static string txtToDisplayReport {
            get {
                return ResourceManager.GetString("txtToDisplayReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Средства.
        /// </summary>
        public static string txtTools {
            get {
                return ResourceManager.GetString("txtTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запас.
        /// </summary>
        public static string txtToReserve {
            get {
                return ResourceManager.GetString("txtToReserve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Всего, доступных для использования.
        /// </summary>
        public static string txtTotalAvailableForUse {
            get {
                return ResourceManager.GetString("txtTotalAvailableForUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Итого Расход.
        /// </summary>
        public static string txtTotalConsumption {
            get {
                return ResourceManager.GetString("txtTotalConsumption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Итого - Процент выполненных задач.
        /// </summary>
        public static string txtTotalPercEcecutedJon {
            get {
                return ResourceManager.GetString("txtTotalPercEcecutedJon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Поступления итого.
        /// </summary>
        public static string txtTotalReception {
            get {
                return ResourceManager.GetString("txtTotalReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные типа.
        /// </summary>
        public static string txtTypeData {
            get {
                return ResourceManager.GetString("txtTypeData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не получается.
        /// </summary>
        public static string txtUnableToChoose {
            get {
                return ResourceManager.GetString("txtUnableToChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не назначать для расходных материалов.
        /// </summary>
        public static string txtUnSetExpMatCat {
            get {
                return ResourceManager.GetString("txtUnSetExpMatCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отсоединить.
        /// </summary>
        public static string txtUnSetFromStoreSection {
            get {
                return ResourceManager.GetString("txtUnSetFromStoreSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавить логотип компании.
        /// </summary>
        public static string txtUploadCompanyLogo {
            get {
                return ResourceManager.GetString("txtUploadCompanyLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расход - Потраченные.
        /// </summary>
        public static string txtUsed {
            get {
                return ResourceManager.GetString("txtUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Используемый счетчик.
        /// </summary>
        public static string txtUsedCounter {
            get {
                return ResourceManager.GetString("txtUsedCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать для работы.
        /// </summary>
        public static string txtUsedForJob {
            get {
                return ResourceManager.GetString("txtUsedForJob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Используется в.
        /// </summary>
        public static string txtUsedIn {
            get {
                return ResourceManager.GetString("txtUsedIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан запасная часть для задачи.
        /// </summary>
        public static string txtUsedSpareForJobNotSpecified {
            get {
                return ResourceManager.GetString("txtUsedSpareForJobNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Используемые запасные части.
        /// </summary>
        public static string txtUsedSpares {
            get {
                return ResourceManager.GetString("txtUsedSpares", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Используемый шаблон.
        /// </summary>
        public static string txtUsedTemplate {
            get {
                return ResourceManager.GetString("txtUsedTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последняя дата экспорта.
        /// </summary>
        public static string txtUseLastExportDate {
            get {
                return ResourceManager.GetString("txtUseLastExportDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать автоматически полученную дату экспорта для поля «Дата».
        ///Дата на компьютере будет использоваться  по умолчанию..
        /// </summary>
        public static string txtUseLastExportDateDescription {
            get {
                return ResourceManager.GetString("txtUseLastExportDateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пользователь ввода данных.
        /// </summary>
        public static string txtUserOfDataEntry {
            get {
                return ResourceManager.GetString("txtUserOfDataEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать стандартный подразд..
        /// </summary>
        public static string txtUseStandartUnit {
            get {
                return ResourceManager.GetString("txtUseStandartUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать свое подразделен.
        /// </summary>
        public static string txtUseYourUnit {
            get {
                return ResourceManager.GetString("txtUseYourUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Без отдела.
        /// </summary>
        public static string txtWithoutPartition {
            get {
                return ResourceManager.GetString("txtWithoutPartition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Без п. / у.
        /// </summary>
        public static string txtWithoutTGroup {
            get {
                return ResourceManager.GetString("txtWithoutTGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройки работ.
        /// </summary>
        public static string txtWorksSettings {
            get {
                return ResourceManager.GetString("txtWorksSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Жёлтый.
        /// </summary>
        public static string txtYellowData {
            get {
                return ResourceManager.GetString("txtYellowData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Gr.
        /// </summary>
        public static string unit_gr {
            get {
                return ResourceManager.GetString("unit_gr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Kg.
        /// </summary>
        public static string unit_kg {
            get {
                return ResourceManager.GetString("unit_kg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Lts.
        /// </summary>
        public static string unit_lts {
            get {
                return ResourceManager.GetString("unit_lts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на M.
        /// </summary>
        public static string unit_m {
            get {
                return ResourceManager.GetString("unit_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на m2.
        /// </summary>
        public static string unit_m2 {
            get {
                return ResourceManager.GetString("unit_m2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на m3.
        /// </summary>
        public static string unit_m3 {
            get {
                return ResourceManager.GetString("unit_m3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на шт.
        /// </summary>
        public static string unit_pcs {
            get {
                return ResourceManager.GetString("unit_pcs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на T.
        /// </summary>
        public static string unit_t {
            get {
                return ResourceManager.GetString("unit_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Шт..
        /// </summary>
        public static string unit_units {
            get {
                return ResourceManager.GetString("unit_units", resourceCulture);
            }
        }
    }
}
