namespace Resources.Properties {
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
    public class ResourcesReplaced {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesReplaced() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Properties.ResourcesReplaced", typeof(ResourcesReplaced).Assembly);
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
        ///   Ищет локализованную строку, подобную Контроль флота.
        /// </summary>
        public static string fFleetMonitor {
            get {
                return ResourceManager.GetString("fFleetMonitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Удаление документов на всех судах приведёт
        ///к тому, что все чертежи и документы к судам будут удалены вместе с самими судами.
        ///Удалить развязку чертежей и документов к судам?.
        /// </summary>
        public static string mConfirmDelDocumentsAtAllVessels {
            get {
                return ResourceManager.GetString("mConfirmDelDocumentsAtAllVessels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вы действительно желаете удалить это судно?.
        /// </summary>
        public static string mConfirmDelShip {
            get {
                return ResourceManager.GetString("mConfirmDelShip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Данный тип судна выбран для текущего судна. Вы действительно  
        ///желаете удалить этот тип судна? .
        /// </summary>
        public static string mConfirmDelShipType {
            get {
                return ResourceManager.GetString("mConfirmDelShipType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Данный тип судна выбран для текущего судна. Невозможно удалить этот тип судна. .
        /// </summary>
        public static string mNotDelShipTypeBecauseHasShips {
            get {
                return ResourceManager.GetString("mNotDelShipTypeBecauseHasShips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Изменения по всем судам.
        /// </summary>
        public static string txtChangesAllShips {
            get {
                return ResourceManager.GetString("txtChangesAllShips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Для выбранного документа выполняется смена судна. Выберите действия, которые следует
        ///выполнить в связи со сменой судна.
        /// </summary>
        public static string txtChangeVesselForVisibleDoc {
            get {
                return ResourceManager.GetString("txtChangeVesselForVisibleDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выбор судов для копирования содержимого счётчиков.
        /// </summary>
        public static string txtChooseShipsForCountersCopy {
            get {
                return ResourceManager.GetString("txtChooseShipsForCountersCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Комментарий к судну:.
        /// </summary>
        public static string txtCommentForShip {
            get {
                return ResourceManager.GetString("txtCommentForShip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Создан на судне.
        /// </summary>
        public static string txtCreatedByVessel {
            get {
                return ResourceManager.GetString("txtCreatedByVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Изменён на судне.
        /// </summary>
        public static string txtEditedByVessel {
            get {
                return ResourceManager.GetString("txtEditedByVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Флот.
        /// </summary>
        public static string txtFleet {
            get {
                return ResourceManager.GetString("txtFleet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Управление флотом.
        /// </summary>
        public static string txtFleetManagement {
            get {
                return ResourceManager.GetString("txtFleetManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Для просмотра данных для судна.
        /// </summary>
        public static string txtForViewingDataForVessel {
            get {
                return ResourceManager.GetString("txtForViewingDataForVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Номер закладки.
        /// </summary>
        public static string txtIMO {
            get {
                return ResourceManager.GetString("txtIMO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Дата выдачи.
        /// </summary>
        public static string txtIssueDate {
            get {
                return ResourceManager.GetString("txtIssueDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Дата последней выгрузки судна.
        /// </summary>
        public static string txtLastVesselExportDate {
            get {
                return ResourceManager.GetString("txtLastVesselExportDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фамилия Имя Отчество.
        /// </summary>
        public static string txtMasterName {
            get {
                return ResourceManager.GetString("txtMasterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на подпись.
        /// </summary>
        public static string txtMasterSignature {
            get {
                return ResourceManager.GetString("txtMasterSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Справочники по флоту.
        /// </summary>
        public static string txtMenuFleetDirectories {
            get {
                return ResourceManager.GetString("txtMenuFleetDirectories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Справочники по судну.
        /// </summary>
        public static string txtMenuVesselDirectories {
            get {
                return ResourceManager.GetString("txtMenuVesselDirectories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Заказы для судов.
        /// </summary>
        public static string txtOrdersForVessels {
            get {
                return ResourceManager.GetString("txtOrdersForVessels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную За текущий период подали заявки на выбытие.
        /// </summary>
        public static string txtReportStatisticTotal1 {
            get {
                return ResourceManager.GetString("txtReportStatisticTotal1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Сумма актов ревизий за текущий месяц в р.:.
        /// </summary>
        public static string txtReportStatisticTotal2 {
            get {
                return ResourceManager.GetString("txtReportStatisticTotal2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выполнено на &lt;DocDate&gt; t:.
        /// </summary>
        public static string txtReportStatisticTotal3 {
            get {
                return ResourceManager.GetString("txtReportStatisticTotal3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Кол-во позиций без выдачи¶.
        /// </summary>
        public static string txtRequisitionItemNumToolTip_Delivered {
            get {
                return ResourceManager.GetString("txtRequisitionItemNumToolTip_Delivered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Количество заказанных на судне позиций¶.
        /// </summary>
        public static string txtRequisitionItemNumToolTip_OrderByShip {
            get {
                return ResourceManager.GetString("txtRequisitionItemNumToolTip_OrderByShip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Количество запрошенных на складе позиций¶.
        /// </summary>
        public static string txtRequisitionItemsToolTip {
            get {
                return ResourceManager.GetString("txtRequisitionItemsToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Для судна.
        /// </summary>
        public static string txtReservedForVessel {
            get {
                return ResourceManager.GetString("txtReservedForVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Резерв для судов.
        /// </summary>
        public static string txtReserverForVessels {
            get {
                return ResourceManager.GetString("txtReserverForVessels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Менеджер каталога судов.
        /// </summary>
        public static string txtRolePMSShipCatalogueManager {
            get {
                return ResourceManager.GetString("txtRolePMSShipCatalogueManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите судно.
        /// </summary>
        public static string txtSelectVessel {
            get {
                return ResourceManager.GetString("txtSelectVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выберите судно....
        /// </summary>
        public static string txtSelectVesselMess {
            get {
                return ResourceManager.GetString("txtSelectVesselMess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Группа судов.
        /// </summary>
        public static string txtShipGroup {
            get {
                return ResourceManager.GetString("txtShipGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Группа судов.
        /// </summary>
        public static string txtShipsGroup {
            get {
                return ResourceManager.GetString("txtShipsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Группы судов.
        /// </summary>
        public static string txtShipsGroups {
            get {
                return ResourceManager.GetString("txtShipsGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Указать для флота.
        /// </summary>
        public static string txtShowReqForFleet {
            get {
                return ResourceManager.GetString("txtShowReqForFleet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Запасные судна из каталога судов.
        /// </summary>
        public static string txtSpareLibTabVesselCat {
            get {
                return ResourceManager.GetString("txtSpareLibTabVesselCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Складское подразделение судна.
        /// </summary>
        public static string txtStoreSectionVessel {
            get {
                return ResourceManager.GetString("txtStoreSectionVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Судно.
        /// </summary>
        public static string txtVessel {
            get {
                return ResourceManager.GetString("txtVessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Каталог судов.
        /// </summary>
        public static string txtVesselCatalogue {
            get {
                return ResourceManager.GetString("txtVesselCatalogue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выбор судна для копирования.
        /// </summary>
        public static string txtVesselChoiceForCopy {
            get {
                return ResourceManager.GetString("txtVesselChoiceForCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Документы судов.
        /// </summary>
        public static string txtVesselDocManagement {
            get {
                return ResourceManager.GetString("txtVesselDocManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Дата выгрузки судна.
        /// </summary>
        public static string txtVesselExportDate {
            get {
                return ResourceManager.GetString("txtVesselExportDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Судно.
        /// </summary>
        public static string txtVesselName {
            get {
                return ResourceManager.GetString("txtVesselName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Лицензия.
        /// </summary>
        public static string txtVesselNameLic {
            get {
                return ResourceManager.GetString("txtVesselNameLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Тип судна.
        /// </summary>
        public static string txtVesselType {
            get {
                return ResourceManager.GetString("txtVesselType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные о типе судна.
        /// </summary>
        public static string txtVesselTypeData {
            get {
                return ResourceManager.GetString("txtVesselTypeData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Наименование типа судна.
        /// </summary>
        public static string txtVesselTypeName {
            get {
                return ResourceManager.GetString("txtVesselTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Типы судов.
        /// </summary>
        public static string txtVesselTypes {
            get {
                return ResourceManager.GetString("txtVesselTypes", resourceCulture);
            }
        }
    }
}
