/*
 * Builds the ordered table of ConverterInfo entries that ties each import step to its result
 * message strings and to a pair of converter objects, one for the ToSerialize direction and one
 * for the FromSerialize direction, as their class names put it. GetConverters is the entry point:
 * it fills a list with 44 entries written inline, then appends the lists returned by
 * GetConvertersForSpare, GetConvertersForFiles, GetConvertersForCounter and GetConvertersForJob in
 * that order, and finally hands the same list to the partial method
 * AddPersonServiceTimeConverters. Nothing is cached or shared between calls, since every call
 * constructs new converter objects and a new list.
 */
using System.Collections.Generic;
using ImportExport.Managers.Initialization;
using ImportExport.Managers.Converters;
using ImportExport.Properties;
using ImportExport.Managers;

namespace ImportExport.Managers
{
    public partial class Initializer
    {
        /// <summary>
        /// Returns the full converter table as a newly built, non-null list. The shown code
        /// contributes 55 entries: 44 inline, 3 for spares, 4 for files, 2 for counters and 2 for
        /// jobs. AddPersonServiceTimeConverters may add more. Because each call allocates fresh
        /// ConverterInfo and converter instances, a caller may reorder or trim its copy without
        /// affecting what other callers get. The cost is one object per converter on every call, so
        /// callers that need the table repeatedly may want to keep their own reference.
        /// </summary>
        public static List<ConverterInfo> GetConverters()
        {
            // Entries use two constructor shapes. The six-argument form passes the add step, the
            // edit step, the add message, the edit message, then the ToSerialize and FromSerialize
            // converters. The four-argument form passes a single step, a single message and the
            // converter pair. Four entries use the four-argument form: StoreInventory,
            // DMS_SmsChangeDocument_Add, DMS_SmsDocumentShipNotVisible_Add and
            // MRV_FuelTypeShip_Add, so this table gives them no edit step. JobStatisticSetting
            // passes txtJobStatisticSetting as both messages, so its add and edit outcomes share
            // one text. The message properties are read here, at build time, so each entry holds
            // whatever those properties returned at that moment. An entry's place in this
            // initializer fixes its index in the returned list.
            List<ConverterInfo> conv = new List<ConverterInfo>
            {
                new ConverterInfo(
                    ImportStepEnum.ShipSetting_Add,
                    ImportStepEnum.ShipSetting_Edit,
                    ResourcesPMS.txtSettingsAdded,
                    ResourcesPMS.txtSettingsEdited,
                    new ShipSettingToSerializeConverter(),
                    new ShipSettingFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.CompanySetting_Add,
                    ImportStepEnum.CompanySetting_Edit,
                    ResourcesPMS.txtCompanySettingsAdded,
                    ResourcesPMS.txtCompanySettingsEdited,
                    new CompanySettingToSerializeConverter(),
                    new CompanySettingFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.MRV_Report_EmissionSource_Add,
                    ImportStepEnum.MRV_Report_EmissionSource_Edit,
                    ResourcesPMS.txtMRV_Report_EmissionSourceAdded,
                    ResourcesPMS.txtMRV_Report_EmissionSourceEdited,
                    new MRV_Report_EmissionSourceToSerializeConverter(),
                    new MRV_Report_EmissionSourceFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.Rank_Add,
                    ImportStepEnum.Rank_Edit,
                    ResourcesPMS.txtRanksAdded,
                    ResourcesPMS.txtRanksEdited,
                    new RankToSerializeConverter(),
                    new RankFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.Person_Add,
                    ImportStepEnum.Person_Edit,
                    ResourcesPMS.txtResponsibleAdded,
                    ResourcesPMS.txtResponsibleEdited,
                    new PersonToSerializeConverter(),
                    new PersonFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.Partition_Add,
                    ImportStepEnum.Partition_Edit,
                    ResourcesPMS.txtPartitionsAdded,
                    ResourcesPMS.txtPartitionsEdited,
                    new PartitionToSerializeConverter(),
                    new PartitionFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobType_Add,
                    ImportStepEnum.JobType_Edit,
                    ResourcesPMS.txtJobTypesAdded,
                    ResourcesPMS.txtJobTypesEdited,
                    new JobTypeToSerializeConverter(),
                    new JobTypeFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.CounterType_Add,
                    ImportStepEnum.CounterType_Edit,
                    ResourcesPMS.txtCounterTypesAdded,
                    ResourcesPMS.txtCounterTypesEdited,
                    new CounterTypeToSerializeConverter(),
                    new CounterTypeFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.StoreLocation_Add,
                    ImportStepEnum.StoreLocation_Edit,
                    ResourcesPMS.txtStoreLocationAdded,
                    ResourcesPMS.txtStoreLocationEdited,
                    new StoreLocationToSerializeConverter(),
                    new StoreLocationFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.StoreSection_Add,
                    ImportStepEnum.StoreSection_Edit,
                    ResourcesPMS.txtStoreSectionAdded,
                    ResourcesPMS.txtStoreSectionEdited,
                    new StoreSectionToSerializeConverter(),
                    new StoreSectionFromSerializeConverter()),
                new ConverterInfo(
                	ImportStepEnum.MaterialCatalogue_Add,
                	ImportStepEnum.MaterialCatalogue_Edit,
                	ResourcesPMS.txtMatirialCatalogueAdded,
                	ResourcesPMS.txtMatirialCatalogueEdited,
                    new MaterialCatalogueToSerializeConverter(),
                    new MaterialCatalogueFromSerializeConverter()),
                new ConverterInfo(
                	ImportStepEnum.MaterialCatalogueSection_Add,
                	ImportStepEnum.MaterialCatalogueSection_Edit,
                	ResourcesPMS.txtMatirialCatalogueSectionsAdded,
                	ResourcesPMS.txtMatirialCatalogueSectionsEdited,
                    new MaterialCatalogueSectionToSerializeConverter(),
                    new MaterialCatalogueSectionFromSerializeConverter()),
                new ConverterInfo(
                	ImportStepEnum.SpareManufacturerCatalog_Add,
                	ImportStepEnum.SpareManufacturerCatalog_Edit,
                	ResourcesPMS.txtSpareManufacturerCatalogAdded,
                	ResourcesPMS.txtSpareManufacturerCatalogEdited,
                    new SpareManufacturerCatalogToSerializeConverter(),
                    new SpareManufacturerCatalogFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.Object_Add,
                    ImportStepEnum.Object_Edit,
                    ResourcesPMS.txtObjectsAdded,
                    ResourcesPMS.txtObjectsEdited,
                    new ObjectToSerializeConverter(),
                    new ObjectFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.StoreItem_Add,
                    ImportStepEnum.StoreItem_Edit,
                    ResourcesPMS.txtStoreItemAdded,
                    ResourcesPMS.txtStoreItemEdited,
                    new StoreItemToSerializeConverter(),
                    new StoreItemFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.RequisitionDepartment_Add,
                    ImportStepEnum.RequisitionDepartment_Edit,
                    ResourcesPMS.txtRequisitionDepartmentAdded,
                    ResourcesPMS.txtRequisitionDepartmentEdited,
                    new PMS_RequisitionDepartmentToSerializeConverter(),
                    new PMS_RequisitionDepartmentFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.RequisitionDestination_Add,
                    ImportStepEnum.RequisitionDestination_Edit,
                    ResourcesPMS.txtRequisitionDestinationAdded,
                    ResourcesPMS.txtRequisitionDestinationEdited,
                    new PMS_RequisitionDestinationToSerializeConverter(),
                    new PMS_RequisitionDestinationFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.RequisitionType_Add,
                    ImportStepEnum.RequisitionType_Edit,
                    ResourcesPMS.txtRequisitionTypeAdded,
                    ResourcesPMS.txtRequisitionTypeEdited,
                    new PMS_RequisitionTypeToSerializeConverter(),
                    new PMS_RequisitionTypeFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.SpareRequisition_Add,
                    ImportStepEnum.SpareRequisition_Edit,
                    ResourcesPMS.txtSpareRequisitionAdded,
                    ResourcesPMS.txtSpareRequisitionEdited,
                    new PMS_RequisitionToSerializeConverter(),
                    new PMS_RequisitionFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.SpareOrderItem_Add,
                    ImportStepEnum.SpareOrderItem_Edit,
                    ResourcesPMS.txtSpareRequisitionItemAdded,
                    ResourcesPMS.txtSpareRequisitionItemEdited,
                    new PMS_SpareOrderItemToSerializeConverter(),
                    new PMS_SpareOrderItemFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobOrderItem_Add,
                    ImportStepEnum.JobOrderItem_Edit,
                    ResourcesPMS.txtJobRequisitionItemAdded,
                    ResourcesPMS.txtJobRequisitionItemEdited,
                    new PMS_JobOrderItemToSerializeConverter(),
                    new PMS_JobOrderItemFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobPlan_Add,
                    ImportStepEnum.JobPlan_Edit,
                    ResourcesPMS.txtJobPlanAdded,
                    ResourcesPMS.txtJobPlanEdited,
                    new JobPlanToSerializeConverter(),
                    new JobPlanFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobHistoryRecord_Add,
                    ImportStepEnum.JobHistoryRecord_Edit,
                    ResourcesPMS.txtJobHistoryRecordAdded,
                    ResourcesPMS.txtJobHistoryRecordEdited,
                    new JobHistoryRecordToSerializeConverter(),
                    new JobHistoryRecordFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobHistoryAttachedFile_Add,
                    ImportStepEnum.JobHistoryAttachedFile_Edit,
                    ResourcesPMS.txtJobHistoryAttachedFileAdded,
                    ResourcesPMS.txtJobHistoryAttachedFileEdited,
                    new JobHistoryAttachedFileToSerializeConverter(),
                    new JobHistoryAttachedFileFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.CounterLogRecord_Add,
                    ImportStepEnum.CounterLogRecord_Edit,
                    ResourcesPMS.txtCounterValuesAdded,
                    ResourcesPMS.txtCounterValuesEdited,
                    new CounterLogRecordToSerializeConverter(),
                    new CounterLogRecordFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.StoreInventory,
                    ResourcesPMS.txtStoreInventoryRecordAdded,
                    new StoreInventoryToSerializeConverter(),
                    new StoreInventoryFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.DMS_Partition_Add,
                    ImportStepEnum.DMS_Partition_Edit,
                    ResourcesPMS.txtDMS_PartitionAdded,
                    ResourcesPMS.txtDMS_PartitionEdited,
                    new DMS_PartitionToSerializeConverter(),
                    new DMS_PartitionFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.DMS_DocumentTitle_Add,
                    ImportStepEnum.DMS_DocumentTitle_Edit,
                    ResourcesPMS.txtDMS_DocumentTitleAdded,
                    ResourcesPMS.txtDMS_DocumentTitleEdited,
                    new DMS_DocumentTitleToSerializeConverter(),
                    new DMS_DocumentTitleFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.DMS_Document_Add,
                    ImportStepEnum.DMS_Document_Edit,
                    ResourcesPMS.txtDocumentsAdded,
                    ResourcesPMS.txtDocumentsEdited,
                    new DMS_DocumentToSerializeConverter(),
                    new DMS_DocumentFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.DMS_SmsPartition_Add,
                    ImportStepEnum.DMS_SmsPartition_Edit,
                    ResourcesPMS.txtDMS_SmsPartitionAdded,
                    ResourcesPMS.txtDMS_SmsPartitionEdited,
                    new DMS_SmsPartitionToSerializeConverter(),
                    new DMS_SmsPartitionFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.DMS_SmsDocument_Add,
                    ImportStepEnum.DMS_SmsDocument_Edit,
                    ResourcesPMS.txtDMS_SmsDocumentAdded,
                    ResourcesPMS.txtDMS_SmsDocumentEdited,
                    new DMS_SmsDocumentToSerializeConverter(),
                    new DMS_SmsDocumentFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.DMS_SmsChangeDocument_Add,
                    ResourcesPMS.txtDMS_SmsChangeDocumentAdded,
                    new DMS_SmsChangeDocumentToSerializeConverter(),
                    new DMS_SmsChangeDocumentFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.DMS_SmsDocumentShipNotVisible_Add,
                    ResourcesPMS.txtDMS_SmsDocumentShipNotVisibleAdded,
                    new DMS_SmsDocumentShipNotVisibleToSerializeConverter(),
                    new DMS_SmsDocumentShipNotVisibleFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobStatisticSetting_Add,
                    ImportStepEnum.JobStatisticSetting_Edit,
                    ResourcesPMS.txtJobStatisticSetting,
                    ResourcesPMS.txtJobStatisticSetting,
                    new JobStatisticSettingToSerializeConverter(),
                    new JobStatisticSettingFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.MRV_FuelType_Add,
                    ImportStepEnum.MRV_FuelType_Edit,
                    ResourcesPMS.txtMRV_FuelTypeAdded,
                    ResourcesPMS.txtMRV_FuelTypeEdited,
                    new MRV_FuelTypeToSerializeConverter(),
                    new MRV_FuelTypeFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.MRV_FuelTypeShip_Add,
                    ResourcesPMS.txtMRV_FuelTypeShipAdded,
                    new MRV_FuelTypeShipToSerializeConverter(),
                    new MRV_FuelTypeShipFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.MRV_Port_Add,
                    ImportStepEnum.MRV_Port_Edit,
                    ResourcesPMS.txtMRV_PortAdded,
                    ResourcesPMS.txtMRV_PortEdited,
                    new MRV_PortToSerializeConverter(),
                    new MRV_PortFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.MRV_Voyage_Add,
                    ImportStepEnum.MRV_Voyage_Edit,
                    ResourcesPMS.txtMRV_VoyageAdded,
                    ResourcesPMS.txtMRV_VoyageEdited,
                    new MRV_VoyageToSerializeConverter(),
                    new MRV_VoyageFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.MRV_VoyagePeriod_Add,
                    ImportStepEnum.MRV_VoyagePeriod_Edit,
                    ResourcesPMS.txtMRV_VoyagePeriodAdded,
                    ResourcesPMS.txtMRV_VoyagePeriodEdited,
                    new MRV_VoyagePeriodToSerializeConverter(),
                    new MRV_VoyagePeriodFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.MRV_FuelTypeVoyagePeriod_Add,
                    ImportStepEnum.MRV_FuelTypeVoyagePeriod_Edit,
                    ResourcesPMS.txtMRV_FuelTypeVoyagePeriodAdded,
                    ResourcesPMS.txtMRV_FuelTypeVoyagePeriodEdited,
                    new MRV_FuelTypeVoyagePeriodToSerializeConverter(),
                    new MRV_FuelTypeVoyagePeriodFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.HSEQ_Inspector_Add,
                    ImportStepEnum.HSEQ_Inspector_Edit,
                    ResourcesPMS.txtHSEQ_Inspector_Added,
                    ResourcesPMS.txtHSEQ_Inspector_Edited,
                    new HSEQ_InspectorToSerializeConvertor(),
                    new HSEQ_InspectorFromSerializeConvertor()),
                new ConverterInfo(
                    ImportStepEnum.HSEQ_InspectionName_Add,
                    ImportStepEnum.HSEQ_InspectionName_Edit,
                    ResourcesPMS.txtHSEQ_InspectionName_Added,
                    ResourcesPMS.txtHSEQ_InspectionName_Edited,
                    new HSEQ_InspectionNameToSerializeConvertor(),
                    new HSEQ_InspectionNameFromSerializeConvertor()),
                new ConverterInfo(
                    ImportStepEnum.HSEQ_Inspection_Add,
                    ImportStepEnum.HSEQ_Inspection_Edit,
                    ResourcesPMS.txtHSEQ_Inspection_Added,
                    ResourcesPMS.txtHSEQ_Inspection_Edited,
                    new HSEQ_InspectionToSerializeConverter(),
                    new HSEQ_InspectionFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.HSEQ_Observation_Add,
                    ImportStepEnum.HSEQ_Observation_Edit,
                    ResourcesPMS.txtHSEQ_Observation_Added,
                    ResourcesPMS.txtHSEQ_Observation_Edited,
                    new HSEQ_ObservationToSerializeConverter(),
                    new HSEQ_ObservationFromSerializeConverter()),
            };

            // AddRange copies the three spare entries in their own order onto the end, after
            // HSEQ_Observation, so they occupy zero-based indices 44 to 46. The helper's list is
            // not kept. As a result, inline entries such as StoreItem and SpareManufacturerCatalog
            // sit earlier in the table than Spare_Add. A consumer that walks the list front to
            // back meets them in that order.
            conv.AddRange(GetConvertersForSpare());
            // The four file entries follow the spare entries at indices 47 to 50. File_Add comes
            // first, then the links to objects, jobs and spares. Their position after the spare
            // block means SpareFile_Add sits later in the list than Spare_Add, whichever order a
            // consumer applies.
            conv.AddRange(GetConvertersForFiles());
            // The two counter entries land at indices 51 and 52. CounterType and CounterLogRecord
            // entries from the inline block therefore appear before Counter_Add in the returned
            // list.
            conv.AddRange(GetConvertersForCounter());
            // The job entries close the shown part of the table at indices 53 and 54. JobType,
            // JobPlan, JobHistoryRecord and JobStatisticSetting from the inline block all precede
            // JobPeriod_Add and Job_Add in list order.
            conv.AddRange(GetConvertersForJob());
            // The call receives the same list reference and returns nothing, so any entries it
            // contributes must be placed into conv in place. Where they end up depends on its
            // body. Calls to Add put them after index 54, while Insert can place them earlier and
            // shift every later index up. Under C# rules, a partial void method with no
            // implementing declaration makes this call do nothing, and the list is then returned
            // with the 55 shown entries.
            AddPersonServiceTimeConverters(conv);
            // The returned object is the same list the partial method worked on, so its additions
            // are included. The caller owns the list from here.
            return conv;
        }

        /// <summary>
        /// Crew service periods, right after the persons, where DBServices has them
        /// (Initializer.PersonServiceTime.cs).
        /// </summary>
        static partial void AddPersonServiceTimeConverters(List<ConverterInfo> conv);

        /// <summary>
        /// Builds the three spare-related entries: the spare itself, its link to objects and its
        /// link to jobs. Each one uses the six-argument form with separate add and edit steps and
        /// messages. The method is public and returns a new list on each call. Callers can
        /// therefore get just this group without building the whole table, and changing the result
        /// does not affect GetConverters.
        /// </summary>
        public static List<ConverterInfo> GetConvertersForSpare()
        {
            // Order within the group is Spare, ObjectSpare, JobSpare. GetConverters appends the
            // group as is, so this order carries into the full table. A new spare-related entry
            // added here also shifts the indices of every entry appended after the spare group in
            // GetConverters.
            return new List<ConverterInfo>
            {
                new ConverterInfo(
                    ImportStepEnum.Spare_Add,
                    ImportStepEnum.Spare_Edit,
                    ResourcesPMS.txtSparesAdded,
                    ResourcesPMS.txtSparesEdited,
                    new SpareToSerializeConverter(),
                    new SpareFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.ObjectSpare_Add,
                    ImportStepEnum.ObjectSpare_Edit,
                    ResourcesPMS.txtSparesForObjectAdded,
                    ResourcesPMS.txtSparesForObjectEdited,
                    new ObjectSpareToSerializeConverter(),
                    new ObjectSpareFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobSpare_Add,
                    ImportStepEnum.JobSpare_Edit,
                    ResourcesPMS.txtSparesForJobAdded,
                    ResourcesPMS.txtSparesForJobEdited,
                    new JobSpareToSerializeConverter(),
                    new JobSpareFromSerializeConverter()),
            };
        }

        /// <summary>
        /// Builds the four file-related entries: the file itself and its links to objects, jobs and
        /// spares. All four carry both add and edit steps. The method is public and allocates a new
        /// list and new converters per call, so results from separate calls share no objects.
        /// </summary>
        public static List<ConverterInfo> GetConvertersForFiles()
        {
            // File_Add is first, followed by ObjectFile, JobFile and SpareFile. When GetConverters
            // appends this list, the whole block sits after the spare group and before the counter
            // group.
            return new List<ConverterInfo>
            {
                new ConverterInfo(
                    ImportStepEnum.File_Add,
                    ImportStepEnum.File_Edit,
                    ResourcesPMS.txtFilesAdded,
                    ResourcesPMS.txtFilesEdited,
                    new FileToSerializeConverter(),
                    new FileFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.ObjectFile_Add,
                    ImportStepEnum.ObjectFile_Edit,
                    ResourcesPMS.txtFilesForObjectAdded,
                    ResourcesPMS.txtFilesForObjectEdited,
                    new ObjectFileToSerializeConverter(),
                    new ObjectFileFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.JobFile_Add,
                    ImportStepEnum.JobFile_Edit,
                    ResourcesPMS.txtFilesForJobAdded,
                    ResourcesPMS.txtFilesForJobEdited,
                    new JobFileToSerializeConverter(),
                    new JobFileFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.SpareFile_Add,
                    ImportStepEnum.SpareFile_Edit,
                    ResourcesPMS.txtFilesForSparesAdded,
                    ResourcesPMS.txtFilesForSparesEdited,
                    new SpareFileToSerializeConverter(),
                    new SpareFileFromSerializeConverter()),
            };
        }

        /// <summary>
        /// Builds the two counter-related entries: the counter itself and its link to objects. Both
        /// use the six-argument form. As with the other helpers, the method is public and returns a
        /// fresh list on each call.
        /// </summary>
        public static List<ConverterInfo> GetConvertersForCounter()
        {
            // Counter_Add precedes ObjectCounter_Add. In the full table this pair follows the file
            // group at indices 51 and 52. Adding an entry here moves the job entries that
            // GetConverters appends afterwards.
            return new List<ConverterInfo>()
            {
                new ConverterInfo(
                    ImportStepEnum.Counter_Add,
                    ImportStepEnum.Counter_Edit,
                    ResourcesPMS.txtCountersAdded,
                    ResourcesPMS.txtCountersEdited,
                    new CounterToSerializeConverter(),
                    new CounterFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.ObjectCounter_Add,
                    ImportStepEnum.ObjectCounter_Edit,
                    ResourcesPMS.txtCountersForObjectAdded,
                    ResourcesPMS.txtCountersForObjectEdited,
                    new ObjectCounterToSerializeConverter(),
                    new ObjectCounterFromSerializeConverter()),
            };
        }

        /// <summary>
        /// Converters for job periods and jobs.
        /// </summary>
        public static List<ConverterInfo> GetConvertersForJob()
        {
            // JobPeriod_Add comes before Job_Add in this list. GetConverters appends the list last
            // among the four helper groups, so in the shown code these two are the final entries,
            // at indices 53 and 54, unless AddPersonServiceTimeConverters inserts or appends
            // around them.
            return new List<ConverterInfo>
            {
                new ConverterInfo(
                    ImportStepEnum.JobPeriod_Add, 
                    ImportStepEnum.JobPeriod_Edit,
                    ResourcesPMS.txtJobPeriodsAdded,
                    ResourcesPMS.txtJobPeriodsEdited,
                    new JobPeriodToSerializeConverter(),
                    new JobPeriodFromSerializeConverter()),
                new ConverterInfo(
                    ImportStepEnum.Job_Add,
                    ImportStepEnum.Job_Edit,
                    ResourcesPMS.txtJobsAdded,
                    ResourcesPMS.txtJobsEdited,
                    new JobToSerializeConverter(),
                    new JobFromSerializeConverter()),
            };
        }
    }
}
