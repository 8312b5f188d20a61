/*
 * Maps each editable entity type to the loader that exports and imports it, and for entities that
 * describe a file, to a second loader that carries the file's content. Both methods work the same
 * way: they compare the closed generic argument with a fixed list of types and return a new loader
 * for the first exact match. If nothing matches, they throw. A file-bearing entity such as
 * PMS_CompanySettingLogoFileInfo has to appear in both methods, because its record and its file
 * data are handled by separate loaders.
 */
using System;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.PMS.Requisition;
using DBServices.EI.EntityLoaders.PMS;
using DBServices.EI.EntityLoaders.UsualEntity;
using DBServices.PMS.Job;
using DBServices.PMS.FileInfo;
using DBServices.EI.EntityLoaders.PMS.LogRecord;
using DBServices.UsualEntity;
using DBServices.EDM;
using DBServices.Files;
using DBServices.DMS;
using DBServices.EI.EntityLoaders.DMS;
using DBServices.HSEQ;
using DBServices.MRV;
using DBServices.EI.EntityLoaders.HSEQ;
using DBServices.EI.EntityLoaders.MRV;

namespace DBServices.EI
{
    /// <summary>
    /// Static and generic, with no fields, so each closed type such as LoadersFactory&lt;Rank&gt;
    /// holds no state and every call builds a fresh loader. The IChangingEntity constraint keeps
    /// callers to editable entity types, but it does not guarantee that a loader exists for the
    /// type.
    /// </summary>
    internal static class LoadersFactory<ChEntity> where ChEntity : IChangingEntity
    {
        /// <summary>
        /// Возвращает EntityLoader для указанного типа редактируемой сущности
        /// </summary>
        /// <returns></returns>
        internal static ILoader<ChEntity> GetEntityLoader()
        {
            // The type is read once and every branch below tests it with ==, which is exact type
            // identity. A class derived from Rank therefore does not match the Rank branch and
            // falls through to the exception, unless it has its own branch.
            Type entityType = typeof(ChEntity);

            #region __Common__

            // Each branch casts with as. If the created loader did not implement ILoader<ChEntity>
            // for the matched type, the language would return null here instead of throwing. Keep
            // each entity type paired with the loader written for it.
            if (entityType == typeof(Rank))
                return new RankLoader() as ILoader<ChEntity>;

            if (entityType == typeof(Person))
                return new PersonLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PersonServiceTime))
                return new PersonServiceTimeLoader() as ILoader<ChEntity>;

            if (entityType == typeof(ShipSetting))
                return new ShipSettingLoader() as ILoader<ChEntity>;

            #endregion __Common__
            #region __PMS__

            #region __Entities__

            // The loader is written with its full namespace, while the test type uses the PMS.
            // prefix. The two names point to different namespaces, the entity one and the loader
            // one, so edit them separately when moving either class.
            if (entityType == typeof(PMS.PMS_Partition))
                return new DBServices.EI.EntityLoaders.PMS.PMS_PartitionLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_JobType))
                return new PMS_JobTypeLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_CounterType))
                return new PMS_CounterTypeLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_MaterialCatalogue))
                return new PMS_MaterialCatalogueLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_MaterialCatalogueSection))
                return new PMS_MaterialCatalogueSectionLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Object))
                return new PMS_ObjectLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Job))
                return new PMS_JobLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_JobPeriod))
                return new PMS_JobPeriodLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_JobPlan))
                return new PMS_JobPlanLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_StoreLocation))
                return new PMS_StoreLocationLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_StoreSection))
                return new PMS_StoreSectionLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_StoreItem))
                return new PMS_StoreItemLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Spare_Ship))
                return new PMS_Spare_ShipLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Object_Spare))
                return new PMS_Object_SpareLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Job_Spare))
                return new PMS_Job_SpareLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Counter))
                return new PMS_CounterLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Object_Counter))
                return new PMS_Object_CounterLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Object_File))
                return new PMS_Object_FileLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Job_File))
                return new PMS_Job_FileLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_Spare_File))
                return new PMS_Spare_FileLoader() as ILoader<ChEntity>;

            // PMS_FileInfo_Ship and PMS_FileInfoManagedByShip appear here for their records. They
            // also have branches in GetEntityFileDataLoader, which return the loaders for their
            // file content.
            if (entityType == typeof(PMS.PMS_FileInfo_Ship))
                return new PMS_FileInfo_ShipLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_FileInfoManagedByShip))
                return new PMS_FileInfoManagedByShipLoader() as ILoader<ChEntity>;
            
            if (entityType == typeof(PMS.PMS_JobHistoryRecord))
                return new PMS_JobHistoryRecordLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_JobStatisticSetting))
                return new PMS_JobStatisticSettingLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_CompanySetting))
                return new PMS_CompanySettingLoader() as ILoader<ChEntity>;

            // This returns the loader for the logo's file record only. The file bytes go through
            // PMS_CompanySettingLogoFileInfoDataLoader, which GetEntityFileDataLoader returns for
            // the same type.
            if (entityType == typeof(PMS.PMS_CompanySettingLogoFileInfo))
                return new PMS_CompanySettingLogoFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_SpareManufacturerCatalog))
                return new PMS_SpareManufacturerCatalogLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_CounterLogRecord))
                return new PMS_CounterLogRecordLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS.PMS_StoreInventoryRecord))
                return new PMS_StoreInventoryRecordLoader() as ILoader<ChEntity>;

            #endregion __Entities__

            #region __Complex__

            // Despite the region name, this section also covers DMS, HSEQ, MRV and requisition
            // entities. The order of branches does not change the result, since each test is an
            // exact type match.
            if (entityType == typeof(DMS_Partition))
                return new DMS_PartitionLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_DocumentTitle))
                return new DMS_DocumentTitleLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_Document))
                return new DMS_DocumentLoader() as ILoader<ChEntity>;

            // DMS_DocumentFileInfo, DMS_SmsDocumentFileInfo and DMS_DocumentTitleFileInfo describe
            // files, so each also has a content loader in GetEntityFileDataLoader.
            if (entityType == typeof(DMS_DocumentFileInfo))
                return new DMS_DocumentFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_SmsDocumentFileInfo))
                return new DMS_SmsDocumentFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_DocumentTitleFileInfo))
                return new DMS_DocumentTitleFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_SmsPartition))
                return new DMS_SmsPartitionLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_SmsDocument))
                return new DMS_SmsDocumentLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_SmsChangeDocument))
                return new DMS_SmsChangeDocumentLoader() as ILoader<ChEntity>;

            if (entityType == typeof(DMS_SmsDocumentShipNotVisible))
                return new DMS_SmsDocumentShipNotVisibleLoader() as ILoader<ChEntity>;

            if (entityType == typeof(HSEQ_InspectionName))
                return new HSEQ_InspectionNameLoader() as ILoader<ChEntity>;

            if (entityType == typeof(HSEQ_Inspector))
                return new HSEQ_InspectorLoader() as ILoader<ChEntity>;

            if (entityType == typeof(HSEQ_Inspection))
                return new HSEQ_InspectionLoader() as ILoader<ChEntity>;

            if (entityType == typeof(HSEQ_Observation))
                return new HSEQ_ObservationLoader() as ILoader<ChEntity>;

            if (entityType == typeof(HSEQ_InspectionFileInfo))
                return new HSEQ_InspectionFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(HSEQ_ObservationFileInfo))
                return new HSEQ_ObservationFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(MRV_Port))
                return new MRV_PortLoader() as ILoader<ChEntity>;

            if (entityType == typeof(MRV_FuelType))
                return new MRV_FuelTypeLoader() as ILoader<ChEntity>;

            if (entityType == typeof(MRV_FuelTypeShip))
                return new MRV_FuelTypeShipLoader() as ILoader<ChEntity>;

            if (entityType == typeof(MRV_Report_EmissionSource))
                return new MRV_Report_EmissionSourceLoader() as ILoader<ChEntity>;

            if (entityType == typeof(MRV_Voyage))
                return new MRV_VoyageLoader() as ILoader<ChEntity>;

            if (entityType == typeof(MRV_VoyagePeriod))
                return new MRV_VoyagePeriodLoader() as ILoader<ChEntity>;

            if (entityType == typeof(MRV_FuelTypeVoyagePeriod))
                return new MRV_FuelTypeVoyagePeriodLoader() as ILoader<ChEntity>;

            // The requisition types come from DBServices.PMS.Requisition and are matched without a
            // namespace prefix. The three file-info types at the end of this section have matching
            // branches in the file data method.
            if (entityType == typeof(PMS_RequisitionType))
                return new PMS_RequisitionTypeLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_RequisitionDepartment))
                return new PMS_RequisitionDepartmentLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_RequisitionDestination))
                return new PMS_RequisitionDestinationLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_Requisition))
                return new PMS_RequisitionLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_SpareOrderItem))
                return new PMS_SpareOrderItemLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_JobOrderItem))
                return new PMS_JobOrderItemLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_RequisitionFileInfo))
                return new PMS_RequisitionFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_JobOrderItemFileInfo))
                return new PMS_JobOrderItemFileInfoLoader() as ILoader<ChEntity>;

            if (entityType == typeof(PMS_SpareOrderItemFileInfo))
                return new PMS_SpareOrderItemFileInfoLoader() as ILoader<ChEntity>;

            #endregion __Complex__

            #endregion __PMS__

            // Reached when ChEntity is not in the list above, for example a new entity type that
            // has no branch yet. A new type needs a branch before this line, because the throw is
            // unconditional and uses a plain Exception with a fixed message.
            throw new Exception("Inner error: couldn't get entity loader!");
        }

        /// <summary>
        /// Возвращает IFileDataLoader для указанного типа редактируемой сущности. 
        /// Применяется для Entity, содержащих информацию о корпоративном файле
        /// </summary>
        /// <returns></returns>
        internal static IFileDataLoader<ChEntity> GetEntityFileDataLoader()
        {
            // This method only serves entity types whose records point to a stored file. Asking
            // for any other type, for example Rank, reaches the throw at the end.
            Type entityType = typeof(ChEntity);

            #region __PMS__

            // Every type in this method also has a branch in GetEntityLoader, so its record and
            // its file content can each get a loader. A new file-bearing entity needs branches in
            // both methods.
            if (entityType == typeof(PMS.PMS_FileInfo_Ship))
                return new PMS_FileData_ShipLoader() as IFileDataLoader<ChEntity>;

            if (entityType == typeof(PMS_FileInfoManagedByShip))
                return new PMS_FileDataManagedByShipLoader() as IFileDataLoader<ChEntity>;

            // PMS_CompanySettingLogoFileInfoDataLoader builds on IPMSFileDataOwnedByCompanyLoader.
            // For export to a ship, it keeps only pms_FileInfo rows linked to a company logo
            // setting. It adds that test to the conditions from its base class. For export, the
            // base class selects files with no export record for args.IdShip, or whose file data
            // changed after that ship's LastExportDate. The file bytes are read through
            // PMS_FileInfoData.GetFileData.
            if (entityType == typeof(PMS.PMS_CompanySettingLogoFileInfo))
                return new PMS_CompanySettingLogoFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            if (entityType == typeof(PMS_RequisitionFileInfo))
                return new PMS_RequisitionFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            if (entityType == typeof(PMS_JobOrderItemFileInfo))
                return new PMS_JobOrderItemFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            if (entityType == typeof(PMS_SpareOrderItemFileInfo))
                return new PMS_SpareOrderItemFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            #endregion __PMS__

            #region __DMS__

            // The DMS content loaders are paired with the DMS record loaders returned by
            // GetEntityLoader for the same three file-info types.
            if (entityType == typeof(DMS_DocumentFileInfo))
                return new DMS_DocumentFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            if (entityType == typeof(DMS_SmsDocumentFileInfo))
                return new DMS_SmsDocumentFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            if (entityType == typeof(DMS_DocumentTitleFileInfo))
                return new DMS_DocumentTitleFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            #endregion __DMS__

            // The HSEQ file types sit outside any region here, but they follow the same rule as
            // the others: an exact type match returns a new content loader, and a failed as-cast
            // returns null.
            if (entityType == typeof(HSEQ_InspectionFileInfo))
                return new HSEQ_InspectionFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            if (entityType == typeof(HSEQ_ObservationFileInfo))
                return new HSEQ_ObservationFileInfoDataLoader() as IFileDataLoader<ChEntity>;

            // The message is the same as in GetEntityLoader, so a stack trace is the only way to
            // tell which of the two lookups failed. Both methods also throw the same Exception
            // type.
            throw new Exception("Inner error: couldn't get entity loader!");
        }
    }
}
