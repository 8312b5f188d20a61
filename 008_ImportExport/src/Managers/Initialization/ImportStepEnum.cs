namespace ImportExport.Managers.Initialization
{
    /// <summary>
    /// Шаги обработки пакетов
    /// </summary>
    public enum ImportStepEnum : int
    {
        Partition_Add = 0, //Подразделение
        Partition_Edit = 1, //Подразделение

        JobType_Add = 2, //Тип работы
        JobType_Edit = 3, //Тип работы

        CounterType_Add = 4, //Тип счетчика
        CounterType_Edit = 5, //Тип счетчика

        Rank_Add = 6, //Должность
        Rank_Edit = 7, //Должность

        /// <summary>
        /// Comes after Rank, which a person record may refer to.
        /// </summary>
        Person_Add = 8, //Человек
        Person_Edit = 9, //Человека            

        StoreLocation_Add = 10, //Местоположение запаса
        StoreLocation_Edit = 11, //Местоположение запаса

        StoreSection_Add = 12, //Секция местоположения на складе
        StoreSection_Edit = 13, //Секция местоположения на складе

        MaterialCatalogue_Add = 14, //Каталоги SPGR
        MaterialCatalogue_Edit = 15, //Каталоги SPGR

        MaterialCatalogueSection_Add = 16, //Секция каталогов SPGR
        MaterialCatalogueSection_Edit = 17, //Секция каталогов SPGR

        /// <summary>
        /// Comes after the catalogue and location steps it may refer to.
        /// </summary>
        Object_Add = 18, //Объект на судне
        Object_Edit = 19, //Объект на судне

        Job_Add = 20, //Задание
        Job_Edit = 21, //Задание

        Spare_Add = 22, //Запасная часть
        Spare_Edit = 23, //Запасная часть

        ObjectSpare_Add = 24, //запчасть к объекту
        ObjectSpare_Edit = 25, //запчасть к объекту

        JobSpare_Add = 26, //запчасть к заданию
        JobSpare_Edit = 27, //запчасть к заданию

        /// <summary>
        /// File records come before the object, job and spare attachment steps that link to them.
        /// </summary>
        File_Add = 28, //Файлы
        File_Edit = 29, //Файлы

        ObjectFile_Add = 30, //Файлы объектов
        ObjectFile_Edit = 31, //Файлы объектов

        JobFile_Add = 32, //Файлы заданий
        JobFile_Edit = 33, //Файлы заданий

        SpareFile_Add = 34, //Файлы запчастей
        SpareFile_Edit = 35, //Файлы запчастей

        StoreItem_Add = 36, //Остатки
        StoreItem_Edit = 37, //Остатки

        /// <summary>
        /// Deletions run after all adds and edits up to stock items, so entries made earlier in the
        /// same package can be removed as well.
        /// </summary>
        DeleteCommand = 38,

        Counter_Add = 39, //Счетчик
        Counter_Edit = 40, //Счетчик

        ObjectCounter_Add = 41, //счетчики объекта
        ObjectCounter_Edit = 42, //счетчики объекта

        JobPeriod_Add = 43, //Период работы задания
        JobPeriod_Edit = 44, //Период работы задания

        JobPlan_Add = 45, //План/факт заданий
        JobPlan_Edit = 46, //План/факт заданий

        /// <summary>
        /// These ship records have only an add step here. Their edit steps were given later
        /// numbers, 103 and 105.
        /// </summary>
        CounterLogRecord_Add = 47, //Данные по счетчикам
        JobHistoryRecord_Add = 48, //История заданий
        StoreInventory = 49, //Описи

        DMS_Partition_Add = 50, //Разделы ДМС
        DMS_Partition_Edit = 51, //Разделы ДМС

        DMS_DocumentTitle_Add = 52, //Номера документов ДМС
        DMS_DocumentTitle_Edit = 53, //Номера документов ДМС

        DMS_Document_Add = 54, //Документы ДМС
        DMS_Document_Edit = 55, //Документы ДМС

        DMS_FileInfo_Add = 56, //Информация о файлах ДМС
        DMS_FileInfo_Edit = 57, //Информация о файлах ДМС

        /// <summary>
        /// File content is loaded after every file record above it exists, so the bytes have a
        /// record to go into.
        /// </summary>
        FileContent = 58, //содержимое файлов

        JobHistoryAttachedFile_Add = 59, //Присоединенный файл в истории заданий

        RequisitionDepartment_Add = 60, //Подразделение заказа запчастей
        RequisitionDepartment_Edit = 61, //Подразделение заказа запчастей

        RequisitionType_Add = 62, //Типы заказа запчастей
        RequisitionType_Edit = 63, //Типы заказа запчастей

        SpareRequisition_Add = 64, //Заказ запчастей
        SpareRequisition_Edit = 65, //Заказ запчастей

        SpareOrderItem_Add = 66, //Позиции заказов запчастей
        SpareOrderItem_Edit = 67, //Позиции заказов запчастей

        JobStatisticSetting_Add = 68, //Внешние наработки
        JobStatisticSetting_Edit = 69, //Внешние наработки

        JobOrderItem_Add = 70, //Позиции заказов заданий
        JobOrderItem_Edit = 71, //Позиции заказов заданий

        ShipSetting_Add = 72, //Настройки судна
        ShipSetting_Edit = 73, //Настройки судна

        CompanySetting_Add = 74, //Настройки компании
        CompanySetting_Edit = 75, //Настройки компании

        CompanySettingLogo_File_Add = 76, //Файлы настроек компаний
        CompanySettingLogo_File_Edit = 77, //Файлы настроек компаний

        /// <summary>
        /// These two numbers stay reserved so that no other step takes them.
        /// </summary>
        RequisitionFileInfo_Add_OLD = 78, //Информация о файлах заказов
        RequisitionFileInfo_Edit_OLD = 79, //Информация о файлах заказов

        SpareManufacturerCatalog_Add = 80, //Каталоги производителей запчастей
        SpareManufacturerCatalog_Edit = 81, //Каталоги производителей запчастей

        RequisitionDestination_Add = 82, //Пункты назначения связанных с заказами
        RequisitionDestination_Edit = 83, //Пункты назначения связанных с заказами

        SpareOrderItem_File_Add = 84, //Файлы связанные с заказом запчастей (ДОБАВЛЕНИЕ)
        SpareOrderItem_File_Edit = 85, //Файлы связанные с заказом запчастей через (РЕДАКТИРОВАНИЕ)

        JobOrderItem_File_Add = 86, //Файлы связанные с заказом работ (ДОБАВЛЕНИЕ)
        JobOrderItem_File_Edit = 87, //Файлы связанные с заказом работ (РЕДАКТИРОВАНИЕ)

        Requisition_File_Add = 88, //Файлы Заказов (ДОБАВЛЕНИЕ)
        Requisition_File_Edit = 89, //Файлы Заказов (РЕДАКТИРОВАНИЕ)

        DMS_SmsPartition_Add = 90, //Подразделения SMS (ДОБАВЛЕНИЕ)
        DMS_SmsPartition_Edit = 91, //Подразделения SMS (РЕДАКТИРОВАНИЕ)

        DMS_SmsDocument_Add = 92, //Документы SMS (ДОБАВЛЕНИЕ)
        DMS_SmsDocument_Edit = 93, //Документы SMS (РЕДАКТИРОВАНИЕ)

        DMS_DocumentTitle_File_Add = 94, //Файлы Номеров Документов (ДОБАВЛЕНИЕ)
        DMS_DocumentTitle_File_Edit = 95, //Файлы Номеров Документов (РЕДАКТИРОВАНИЕ)

        /// <summary>
        /// 97 is left unused. A new step should not take it.
        /// </summary>
        DMS_SmsChangeDocument_Add = 96, //Изменения документов SMS (ДОБАВЛЕНИЕ)

        DMS_SmsDocument_File_Add = 98, //Файлы Документов (ДОБАВЛЕНИЕ)
        DMS_SmsDocument_File_Edit = 99, //Файлы Документов (РЕДАКТИРОВАНИЕ)

        DMS_SmsDocumentShipNotVisible_Add = 100, //Ручками введенная видимость документа на судне (ДОБАВЛЕНИЕ)

        PersonServiceTime_Add = 101, //Сколько плавал человек (ДОБАВЛЕНИЕ)
        PersonServiceTime_Edit = 102, //Сколько плавал человек (РЕДАКТИРОВАНИЕ)

        /// <summary>
        /// Edit steps added later get higher numbers and so run after the add steps from 47 to 59
        /// that they change.
        /// </summary>
        JobHistoryRecord_Edit = 103, //История заданий (РЕДАКТИРОВАНИЕ)
        JobHistoryAttachedFile_Edit = 104, //Присоединенный файл в истории заданий (РЕДАКТИРОВАНИЕ)
        CounterLogRecord_Edit = 105, //Данные по счетчикам

        /// <summary>
        /// 106 to 109 are left unused.
        /// </summary>
        MRV_FuelType_Add = 110,
        MRV_FuelType_Edit = 111,

        MRV_FuelTypeShip_Add = 112,
        
        MRV_Report_EmissionSource_Add = 113,
        MRV_Report_EmissionSource_Edit = 114,

        MRV_Port_Add = 115,
        MRV_Port_Edit = 116,

        MRV_Voyage_Add = 117,
        MRV_Voyage_Edit = 118,

        MRV_VoyagePeriod_Add = 119,
        MRV_VoyagePeriod_Edit = 120,

        MRV_FuelTypeVoyagePeriod_Add = 121,
        MRV_FuelTypeVoyagePeriod_Edit = 122,

        HSEQ_Inspector_Add = 123,
        HSEQ_Inspector_Edit = 124,

        HSEQ_InspectionName_Add = 125,
        HSEQ_InspectionName_Edit = 126,

        /// <summary>
        /// Comes after the inspector and inspection name steps it refers to. Observations at 129
        /// follow inspections.
        /// </summary>
        HSEQ_Inspection_Add = 127,
        HSEQ_Inspection_Edit = 128,

        HSEQ_Observation_Add = 129,
        HSEQ_Observation_Edit = 130,

        /// <summary>
        /// Attachment steps come after the inspections and observations that own them.
        /// </summary>
        HSEQ_Inspection_File_Add = 131,
        HSEQ_Inspection_File_Edit = 132,

        HSEQ_Observation_File_Add = 133,
        HSEQ_Observation_File_Edit = 134,

        /// <summary>
        /// После удачной обработки, будет создан ответный пакет
        /// </summary>
        CreateRecoveryAnswerPackage = 1000,
    }
}
