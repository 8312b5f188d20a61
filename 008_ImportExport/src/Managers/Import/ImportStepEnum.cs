/*
 * Names the import steps, mostly as Add/Edit pairs per entity kind, plus single steps for delete
 * commands, counter logs, job history, store inventory and file content.
 */
namespace ImportExport.Managers.Import
{
    public enum ImportStepEnum
    {
        /// <summary>
        /// Members without an explicit value number upward from 0 here, so inserting one above
        /// DMS_SmsDocument_File_Add shifts every later implicit value.
        /// </summary>
        Partition_Add,
        Partition_Edit,
        JobType_Add,
        JobType_Edit,
        CounterType_Add,
        CounterType_Edit,
        Rank_Add,
        Rank_Edit,
        Person_Add,
        Person_Edit,
        StoreLocation_Add,
        StoreLocation_Edit,
        StoreSection_Add,
        StoreSection_Edit,
        MaterialCatalogue_Add,
        MaterialCatalogue_Edit,
        MaterialCatalogueSection_Add,
        MaterialCatalogueSection_Edit,
        Object_Add,
        Object_Edit,
        Job_Add,
        Job_Edit,
        Spare_Add,
        Spare_Edit,
        ObjectSpare_Add,
        ObjectSpare_Edit,
        JobSpare_Add,
        JobSpare_Edit,
        File_Add,
        File_Edit,
        ObjectFile_Add,
        ObjectFile_Edit,
        JobFile_Add,
        JobFile_Edit,
        SpareFile_Add,
        SpareFile_Edit,
        StoreItem_Add,
        StoreItem_Edit,
        DeleteCommand,
        Counter_Add,
        Counter_Edit,
        ObjectCounter_Add,
        ObjectCounter_Edit,
        JobPeriod_Add,
        JobPeriod_Edit,
        JobPlan_Add,
        JobPlan_Edit,
        CounterLogRecord,
        JobHistoryRecord,
        StoreInventory,
        DMS_Partition_Add,
        DMS_Partition_Edit,
        DMS_DocumentTitle_Add,
        DMS_DocumentTitle_Edit,
        DMS_Document_Add,
        DMS_Document_Edit,
        DMS_FileInfo_Add,
        DMS_FileInfo_Edit,

        FileContent,

        JobHistoryAttachedFile,

        RequisitionDepartment_Add,
        RequisitionDepartment_Edit,

        RequisitionType_Add,
        RequisitionType_Edit,

        SpareRequisition_Add,
        SpareRequisition_Edit,

        SpareOrderItem_Add,
        SpareOrderItem_Edit,

        JobStatisticSetting_Add,
        JobStatisticSetting_Edit,

        JobOrderItem_Add,
        JobOrderItem_Edit,

        ShipSetting_Add,
        ShipSetting_Edit,

        CompanySetting_Add,
        CompanySetting_Edit,

        CompanySettingLogo_File_Add,
        CompanySettingLogo_File_Edit,

        /// <summary>
        /// The two _OLD members still hold 78 and 79, so removing them would renumber every later
        /// implicit member up to 96.
        /// </summary>
        RequisitionFileInfo_Add_OLD,
        RequisitionFileInfo_Edit_OLD,

        SpareManufacturerCatalog_Add,
        SpareManufacturerCatalog_Edit,
        RequisitionDestination_Add,
        RequisitionDestination_Edit,
        SpareOrderItem_File_Add,
        SpareOrderItem_File_Edit,
        JobOrderItem_File_Add,
        JobOrderItem_File_Edit,
        Requisition_File_Add,
        Requisition_File_Edit,

        DMS_SmsPartition_Add,
        DMS_SmsPartition_Edit,
        DMS_SmsDocument_Add,
        DMS_SmsDocument_Edit,

        DMS_DocumentTitle_File_Add,
        DMS_DocumentTitle_File_Edit,

        /// <summary>
        /// Implicit numbering reaches 96 here: DMS_FileInfo_Edit is 57, FileContent 58, and the
        /// pairs run up to DMS_DocumentTitle_File_Edit at 95.
        /// </summary>
        DMS_SmsChangeDocument_Add,

        /// <summary>
        /// Pinned to 98, so no member has the value 97; this member and the next two are 98, 99 and
        /// 100 whatever is inserted above.
        /// </summary>
        DMS_SmsDocument_File_Add = 98,
        DMS_SmsDocument_File_Edit,

        /// <summary>
        /// Takes 100 by following DMS_SmsDocument_File_Edit at 99.
        /// </summary>
        DMS_SmsDocumentShipNotVisible_Add
    }
}
