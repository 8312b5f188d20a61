/*
 * Defines the fixed order of the import pipeline. GetOrderedSteps lists every import step in
 * sequence, and GetOrderedCommands gives the entity type for each step in the leading part of that
 * sequence. Most steps come as an Add followed by its Edit. A few are add-only, such as
 * DMS_SmsChangeDocument_Add and MRV_FuelTypeShip_Add. Others stand alone: DeleteCommand,
 * StoreInventory, FileContent and CreateRecoveryAnswerPackage. The two lists line up by position,
 * so editing the start of one without the other shifts which type each step lines up with.
 */
using System.Collections.Generic;
using DBServices;

namespace ImportExport.Managers.Initialization
{
    public class ImportStepSequence
    {
        /// <summary>
        /// Returns a fresh list each call, so callers may consume or change it freely. The position
        /// of each entry is the information this method carries. Settings and directory-like
        /// entities come first, then store, catalogue, object, job and spare records, then their
        /// file links, then DMS, MRV and HSEQ groups. DeleteCommand sits in the middle, between the
        /// HSEQ file steps and MRV_FuelTypeVoyagePeriod_Add. CompanySettingLogo_File is listed long
        /// after CompanySetting_Add and CompanySetting_Edit.
        /// </summary>
        public static List<ImportStepEnum> GetOrderedSteps()
        {
            // Within the requisition block, the two _OLD file steps come before the
            // Requisition_File pair, and the requisition and order-item records precede their file
            // steps. FileContent and CreateRecoveryAnswerPackage close the list in that order, so
            // the answer step is always the final entry.
            var list = new List<ImportStepEnum>
            {
                ImportStepEnum.ShipSetting_Add,
                ImportStepEnum.ShipSetting_Edit,
                ImportStepEnum.CompanySetting_Add,
                ImportStepEnum.CompanySetting_Edit,
                ImportStepEnum.Partition_Add,
                ImportStepEnum.Partition_Edit,
                ImportStepEnum.JobType_Add,
                ImportStepEnum.JobType_Edit,
                ImportStepEnum.CounterType_Add,
                ImportStepEnum.CounterType_Edit,
                ImportStepEnum.Rank_Add,
                ImportStepEnum.Rank_Edit,
                ImportStepEnum.Person_Add,
                ImportStepEnum.Person_Edit,
                ImportStepEnum.PersonServiceTime_Add,
                ImportStepEnum.PersonServiceTime_Edit,
                ImportStepEnum.StoreLocation_Add,
                ImportStepEnum.StoreLocation_Edit,
                ImportStepEnum.StoreSection_Add,
                ImportStepEnum.StoreSection_Edit,
                ImportStepEnum.MaterialCatalogue_Add,
                ImportStepEnum.MaterialCatalogue_Edit,
                ImportStepEnum.MaterialCatalogueSection_Add,
                ImportStepEnum.MaterialCatalogueSection_Edit,
                ImportStepEnum.SpareManufacturerCatalog_Add,
                ImportStepEnum.SpareManufacturerCatalog_Edit,
                ImportStepEnum.Object_Add,
                ImportStepEnum.Object_Edit,
                ImportStepEnum.Job_Add,
                ImportStepEnum.Job_Edit,
                ImportStepEnum.Spare_Add,
                ImportStepEnum.Spare_Edit,
                ImportStepEnum.ObjectSpare_Add,
                ImportStepEnum.ObjectSpare_Edit,
                ImportStepEnum.JobSpare_Add,
                ImportStepEnum.JobSpare_Edit,
                ImportStepEnum.File_Add,
                ImportStepEnum.File_Edit,
                ImportStepEnum.ObjectFile_Add,
                ImportStepEnum.ObjectFile_Edit,
                ImportStepEnum.JobFile_Add,
                ImportStepEnum.JobFile_Edit,
                ImportStepEnum.SpareFile_Add,
                ImportStepEnum.SpareFile_Edit,
                ImportStepEnum.StoreItem_Add,
                ImportStepEnum.StoreItem_Edit,
                ImportStepEnum.DMS_Partition_Add,
                ImportStepEnum.DMS_Partition_Edit,
                ImportStepEnum.DMS_DocumentTitle_Add,
                ImportStepEnum.DMS_DocumentTitle_Edit,
                ImportStepEnum.DMS_Document_Add,
                ImportStepEnum.DMS_Document_Edit,
                ImportStepEnum.DMS_FileInfo_Add,
                ImportStepEnum.DMS_FileInfo_Edit,
                ImportStepEnum.DMS_DocumentTitle_File_Add,
                ImportStepEnum.DMS_DocumentTitle_File_Edit,
                ImportStepEnum.DMS_SmsPartition_Add,
                ImportStepEnum.DMS_SmsPartition_Edit,
                ImportStepEnum.DMS_SmsDocument_Add,
                ImportStepEnum.DMS_SmsDocument_Edit,
                ImportStepEnum.DMS_SmsDocument_File_Add,
                ImportStepEnum.DMS_SmsDocument_File_Edit,
                ImportStepEnum.DMS_SmsChangeDocument_Add,
                ImportStepEnum.MRV_Report_EmissionSource_Add,
                ImportStepEnum.MRV_Report_EmissionSource_Edit,
                ImportStepEnum.MRV_FuelType_Add,
                ImportStepEnum.MRV_FuelType_Edit,
                ImportStepEnum.MRV_Port_Add,
                ImportStepEnum.MRV_Port_Edit,
                ImportStepEnum.MRV_Voyage_Add,
                ImportStepEnum.MRV_Voyage_Edit,
                ImportStepEnum.MRV_VoyagePeriod_Add,
                ImportStepEnum.MRV_VoyagePeriod_Edit,
                ImportStepEnum.HSEQ_Inspector_Add,
                ImportStepEnum.HSEQ_Inspector_Edit,
                ImportStepEnum.HSEQ_InspectionName_Add,
                ImportStepEnum.HSEQ_InspectionName_Edit,
                ImportStepEnum.HSEQ_Inspection_Add,
                ImportStepEnum.HSEQ_Inspection_Edit,
                ImportStepEnum.HSEQ_Observation_Add,
                ImportStepEnum.HSEQ_Observation_Edit,
                ImportStepEnum.HSEQ_Inspection_File_Add,
                ImportStepEnum.HSEQ_Inspection_File_Edit,
                ImportStepEnum.HSEQ_Observation_File_Add,
                ImportStepEnum.HSEQ_Observation_File_Edit,
                ImportStepEnum.DeleteCommand,
                ImportStepEnum.MRV_FuelTypeVoyagePeriod_Add,
                ImportStepEnum.MRV_FuelTypeVoyagePeriod_Edit,
                ImportStepEnum.MRV_FuelTypeShip_Add,
                ImportStepEnum.DMS_SmsDocumentShipNotVisible_Add,
                ImportStepEnum.CompanySettingLogo_File_Add,
                ImportStepEnum.CompanySettingLogo_File_Edit,
                ImportStepEnum.Counter_Add,
                ImportStepEnum.Counter_Edit,
                ImportStepEnum.ObjectCounter_Add,
                ImportStepEnum.ObjectCounter_Edit,
                ImportStepEnum.RequisitionDepartment_Add,
                ImportStepEnum.RequisitionDepartment_Edit,
                ImportStepEnum.RequisitionType_Add,
                ImportStepEnum.RequisitionType_Edit,
                ImportStepEnum.RequisitionDestination_Add,
                ImportStepEnum.RequisitionDestination_Edit,
                ImportStepEnum.SpareRequisition_Add,
                ImportStepEnum.SpareRequisition_Edit,
                ImportStepEnum.SpareOrderItem_Add,
                ImportStepEnum.SpareOrderItem_Edit,
                ImportStepEnum.JobOrderItem_Add,
                ImportStepEnum.JobOrderItem_Edit,
                ImportStepEnum.RequisitionFileInfo_Add_OLD,
                ImportStepEnum.RequisitionFileInfo_Edit_OLD,
                ImportStepEnum.Requisition_File_Add,
                ImportStepEnum.Requisition_File_Edit,
                ImportStepEnum.SpareOrderItem_File_Add,
                ImportStepEnum.SpareOrderItem_File_Edit,
                ImportStepEnum.JobOrderItem_File_Add,
                ImportStepEnum.JobOrderItem_File_Edit,
                ImportStepEnum.JobPeriod_Add,
                ImportStepEnum.JobPeriod_Edit,
                ImportStepEnum.JobPlan_Add,
                ImportStepEnum.JobPlan_Edit,
                ImportStepEnum.CounterLogRecord_Add,
                ImportStepEnum.CounterLogRecord_Edit,
                ImportStepEnum.JobHistoryAttachedFile_Add,
                ImportStepEnum.JobHistoryAttachedFile_Edit,
                ImportStepEnum.JobHistoryRecord_Add,
                ImportStepEnum.JobHistoryRecord_Edit,
                ImportStepEnum.StoreInventory,
                ImportStepEnum.JobStatisticSetting_Add,
                ImportStepEnum.JobStatisticSetting_Edit,
                ImportStepEnum.FileContent,
                ImportStepEnum.CreateRecoveryAnswerPackage
            };
            return list;
        }

        /// <summary>
        /// The command order follows the same sequence as the start of GetOrderedSteps, up to
        /// SpareFile_Add, by the entity types of those steps; a type stands once for each of its
        /// steps. The command grouper takes each type once and puts the unlisted ones after these.
        /// </summary>
        public static List<EntityTypeVariant> GetOrderedCommands()
        {
            // Worked position match with GetOrderedSteps: indices 0 and 1 are ShipSetting, for
            // ShipSetting_Add and ShipSetting_Edit. Indices 2 to 15 are fourteen Directory
            // entries, covering the seven Add/Edit pairs from CompanySetting through
            // PersonServiceTime. Indices 24 and 25 are a second Directory run, matching
            // SpareManufacturerCatalog. Spare maps to Spare_Ship and File maps to FileInfo_Ship.
            // Index 42, a single Spare_File, matches SpareFile_Add, giving 43 entries in all.
            // SpareFile_Edit and everything after it have no entry here.
            var list = new List<EntityTypeVariant>
            {
                EntityTypeVariant.ShipSetting,
                EntityTypeVariant.ShipSetting,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.StoreLocation,
                EntityTypeVariant.StoreLocation,
                EntityTypeVariant.StoreSection,
                EntityTypeVariant.StoreSection,
                EntityTypeVariant.MaterialCatalogue,
                EntityTypeVariant.MaterialCatalogue,
                EntityTypeVariant.MaterialCatalogueSection,
                EntityTypeVariant.MaterialCatalogueSection,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Directory,
                EntityTypeVariant.Object,
                EntityTypeVariant.Object,
                EntityTypeVariant.Job,
                EntityTypeVariant.Job,
                EntityTypeVariant.Spare_Ship,
                EntityTypeVariant.Spare_Ship,
                EntityTypeVariant.Object_Spare,
                EntityTypeVariant.Object_Spare,
                EntityTypeVariant.Job_Spare,
                EntityTypeVariant.Job_Spare,
                EntityTypeVariant.FileInfo_Ship,
                EntityTypeVariant.FileInfo_Ship,
                EntityTypeVariant.Object_File,
                EntityTypeVariant.Object_File,
                EntityTypeVariant.Job_File,
                EntityTypeVariant.Job_File,
                EntityTypeVariant.Spare_File
            };
            // Directory appears in two separate runs, and ShipSetting, Directory and the other
            // types repeat, so callers that need one entry per type must remove duplicates
            // themselves.
            return list;
        }
    }
}
