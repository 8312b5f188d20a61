/*
 * Assembles an outgoing export package for one ship, or reports whether anything is waiting to be
 * exported. The constructor first prepares ship spares on the ship side and stops if the
 * background worker asks to cancel. It then builds an ExportManager bounded by the last package's
 * date, and SetInfo fills the header and allocates every list before any loading. A recovery
 * package is then loaded through the converter managers, and a normal one through LoadPackage,
 * which runs a fixed sequence of per-entity converters chosen by module and project.
 * HasDataForExport reuses LoadPackage as a probe, with no package and isRealExport false.
 */
using System;
using System.ComponentModel;
using DBServices.EI.Export;
using DBServices.PMS;
using DBServices.UsualEntity;
using ImportExport.Managers.Converters;
using ImportExport.Managers.Converters.FileContentConverter;
using ImportExport.Managers.OwnedFile;
using ImportExport.SerializableEntities;
using ImportExport.Services;
using BaseLib;
using Shared;
using ModuleSettings = ImportExport.Services.ModuleSettings;

namespace ImportExport.Managers.Export
{
    /// <summary>
    /// All work happens in the constructor; callers read the two public fields once it returns.
    /// </summary>
    public class PackageLoader
    {
        /// <summary>
        /// Stays null if the constructor returned on cancellation. Otherwise it holds the header
        /// and, unless only the number was requested, the loaded records.
        /// </summary>
        public SerializablePackage Package;
        /// <summary>
        /// Stays null when the constructor returns on cancellation, because the manager is built
        /// only after that check.
        /// </summary>
        public ExportManager DBExportManager;

        /// <summary>
        /// On the ship side a null shipId (the recovery answer) prepares the current ship's spares;
        /// on the company side SetInfo needs it. loadOnlyNumber fills the header and number without loading
        /// any entities.
        /// </summary>
        public PackageLoader(int? shipId, BackgroundWorker bg, DoWorkEventArgs e, bool loadOnlyNumber = false, bool isRecovering = false)
        {
            // Ship preparation runs before the cancellation check and receives the worker and
            // event args itself. A null shipId falls back to the current ship id, and if that is
            // also null, reading .Value throws InvalidOperationException. On the company side
            // nothing is prepared here.
            if (BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
                PrepareSpareShipForExport((shipId ?? Shared.Module.CurrentShipId).Value, bg, e);

            // bg may be null, in which case cancellation is not checked. On cancellation e.Cancel
            // is set and both public fields stay null.
            if (bg != null && bg.CancellationPending)
            {
                e.Cancel = true;
                return;
            } 

            // This one timestamp is handed to the ExportManager and also becomes the package's
            // CreateDate in SetInfo, so both use the same moment.
            var currentPackageExportDate = DateTime.Now;
            var numberOfLastPackage = 0;
            DateTime? lastPackageExportDate;
            // The out values carry the last package's number and date. The date is not used
            // further here, but the number sets the new package number.
            DBExportManager = GetDBExportManager(shipId, currentPackageExportDate, out numberOfLastPackage, out lastPackageExportDate, isRecovering);
            
            Package = new SerializablePackage();
            // SetInfo runs before any loading, so every list exists on the package when the
            // converters receive it.
            SetInfo(numberOfLastPackage, currentPackageExportDate, shipId);
            Package.IsRecoverPackage = isRecovering;

            // Header, number and empty lists are set by now, so a caller asking only for the
            // number gets a package with no records.
            if (loadOnlyNumber)
                return;

            // Recovery skips LoadPackage entirely; the ExportManager was already built without a
            // lower date bound for this case.
            if (isRecovering)
            {
                LoadRecoveringPackage(DBExportManager, Package);
                return;
            }

            // True marks a real export, and the package is passed in, unlike the null package that
            // HasDataForExport passes.
            LoadPackage(true, DBExportManager, Package);
        }
            
        /// <summary>
        /// Answers whether anything awaits export without building a package. LoadPackage runs with
        /// isRealExport false and a null package, and returns true at the first converter that
        /// reports something. The last export date is passed out to the caller. Unlike the
        /// constructor, this does not prepare ship spares first and never uses recovery mode.
        /// </summary>
        public static bool HasDataForExport(int? shipId, DateTime currentPackageExportDate, out DateTime? lastPackageExportDate)
        {
            var numberOfLastPackage = 0;
            var manager = GetDBExportManager(shipId, currentPackageExportDate, out numberOfLastPackage, out lastPackageExportDate);
            return LoadPackage(false, manager, null);
        }
        
        /// <summary>
        /// A recovery package takes all records, not only those changed since the last package.
        /// </summary>
        private static ExportManager GetDBExportManager(int? shipId, DateTime currentPackageExportDate, out int numberOfLastPackage, out DateTime? lastPackageExportDate, bool isRecovering = false)
        {
            // A null result means no package has been exported yet for this ship id. The date then
            // comes out null and the number 0, so the next package is numbered 1.
            var lastExportInfo = ExportImportPackage.LoadLastExportInfo(shipId);
            
            lastPackageExportDate = lastExportInfo != null ? lastExportInfo.CreateDate : (DateTime?) null;
            numberOfLastPackage = lastExportInfo == null ? 0 : lastExportInfo.Number;
            // For recovery the lower bound given to the manager is null, while the out parameter
            // still reports the real last date. The page size comes from the user's common
            // settings.
            return new ExportManager(shipId, currentPackageExportDate, isRecovering ? null : lastPackageExportDate, ModuleSettings.UserSettings.CommonAppSettings.ExportImportExecuting_NumberInPage);
        }

        /// <summary>
        /// A recovery package (the company's, with the ship's whole data, or the ship's answer)
        /// goes through the converter lists, which know the recovery rules: every list of the
        /// package exists, the company sends the records of both directions, then the owner files
        /// and their content.
        /// </summary>
        private static void LoadRecoveringPackage(ExportManager dbExportManager, SerializablePackage package)
        {
            // Runs on a package whose header and lists SetInfo has already set. The entity
            // converters load first, then the file converters, and for files Load comes before
            // LoadContent.
            var converterManager = new ConverterManager();
            converterManager.CreatePacksgeLists(package);
            converterManager.Load(dbExportManager, package, true, true);
            var fileConverterManager = new FileConverterManager();
            fileConverterManager.Load(dbExportManager, package, true, true);
            fileConverterManager.LoadContent(dbExportManager, package, true, true);
        }

        private void SetInfo(int numberOfLastPackage, DateTime createDate, int? shipId)        
        {
            // The ship side reads the current ship. The company side builds a Ship from
            // shipId.Value, which throws InvalidOperationException when shipId is null.
            if (BaseLib.AppManager.CommonInfo.Module_IsShip)
            {
                Package.ShipNumber = Shared.Module.CurrentShip.Number;
                Package.ShipName = Shared.Module.CurrentShip.Name;
            }
            else
            {
                var ship = new Ship(shipId.Value);
                Package.ShipNumber = ship.Number;
                Package.ShipName = ship.Name;
            }
            // FromCompany records which side built the package, and Company holds the running
            // installation's company name.
            Package.FromCompany = BaseLib.AppManager.CommonInfo.Module_IsCompany;
            Package.Company = BaseLib.AppManager.CommonInfo.CompanyName;

            Package.CreatedUser = BaseLib.AppManager.CurrentUser.FullName;
            Package.CreateDate = createDate;

            // Numbers continue from the last exported package: a last number of 41 gives 42, and
            // no previous package gives 1.
            Package.PackageNumber = numberOfLastPackage + 1;

            // Every list starts empty here. Most entities get an add list and a modify list.
            // Counter log records, job history records, attached history files, store inventory
            // records, SMS change documents and SMS ship-visibility records get only an add list,
            // and commands get a single list.
            Package.PartitionsToAdd = new System.Collections.Generic.List<SerializablePartition>();
            Package.PartitionsToModify = new System.Collections.Generic.List<SerializablePartition>();
            Package.JobTypesToAdd = new System.Collections.Generic.List<SerializableJobType>();
            Package.JobTypesToModify = new System.Collections.Generic.List<SerializableJobType>();
            Package.CounterTypesToAdd = new System.Collections.Generic.List<SerializableCounterType>();
            Package.CounterTypesToModify = new System.Collections.Generic.List<SerializableCounterType>();
            Package.RanksToAdd = new System.Collections.Generic.List<SerializableRank>();
            Package.RanksToModify = new System.Collections.Generic.List<SerializableRank>();
            Package.PersonsToAdd = new System.Collections.Generic.List<SerializablePerson>();
            Package.PersonsToModify = new System.Collections.Generic.List<SerializablePerson>();
            Package.MaterialCataloguesToAdd = new System.Collections.Generic.List<SerializableMaterialCatalogue>();
            Package.MaterialCataloguesToModify = new System.Collections.Generic.List<SerializableMaterialCatalogue>();
            Package.MaterialCatalogueSectionsToAdd = new System.Collections.Generic.List<SerializableMaterialCatalogueSection>();
            Package.MaterialCatalogueSectionsToModify = new System.Collections.Generic.List<SerializableMaterialCatalogueSection>();
            Package.StoreLocationsToAdd = new System.Collections.Generic.List<SerializableStoreLocation>();
            Package.StoreLocationsToModify = new System.Collections.Generic.List<SerializableStoreLocation>();
            Package.StoreSectionsToAdd = new System.Collections.Generic.List<SerializableStoreSection>();
            Package.StoreSectionsToModify = new System.Collections.Generic.List<SerializableStoreSection>();
            Package.SparesToAdd = new System.Collections.Generic.List<SerializableSpare>();
            Package.SparesToModify = new System.Collections.Generic.List<SerializableSpare>();
            Package.ObjectSparesToAdd = new System.Collections.Generic.List<SerializableObjectSpare>();
            Package.ObjectSparesToModify = new System.Collections.Generic.List<SerializableObjectSpare>();
            Package.JobSparesToAdd = new System.Collections.Generic.List<SerializableJobSpare>();
            Package.JobSparesToModify = new System.Collections.Generic.List<SerializableJobSpare>();
            Package.FilesToAdd = new System.Collections.Generic.List<SerializableFile>();
            Package.FilesToModify = new System.Collections.Generic.List<SerializableFile>();
            Package.ObjectFilesToAdd = new System.Collections.Generic.List<SerializableObjectFile>();
            Package.ObjectFilesToModify = new System.Collections.Generic.List<SerializableObjectFile>();
            Package.JobFilesToAdd = new System.Collections.Generic.List<SerializableJobFile>();
            Package.JobFilesToModify = new System.Collections.Generic.List<SerializableJobFile>();
            Package.SpareFilesToAdd = new System.Collections.Generic.List<SerializableSpareFile>();
            Package.SpareFilesToModify = new System.Collections.Generic.List<SerializableSpareFile>();
            // Objects use ObjectsBranchToAdd for additions but ObjectsToModify for changes.
            Package.ObjectsBranchToAdd = new System.Collections.Generic.List<SerializableObject>();
            Package.ObjectsToModify = new System.Collections.Generic.List<SerializableObject>();
            Package.JobsToAdd = new System.Collections.Generic.List<SerializableJob>();
            Package.JobsToModify = new System.Collections.Generic.List<SerializableJob>();
            Package.StoreItemsToAdd = new System.Collections.Generic.List<SerializableStoreItem>();
            Package.StoreItemsToModify = new System.Collections.Generic.List<SerializableStoreItem>();
            Package.Commands = new System.Collections.Generic.List<SerializableCommand>();
            Package.CountersToAdd = new System.Collections.Generic.List<SerializableCounter>();
            Package.CountersToModify = new System.Collections.Generic.List<SerializableCounter>();
            Package.ObjectCountersToAdd = new System.Collections.Generic.List<SerializableObjectCounter>();
            Package.ObjectCountersToModify = new System.Collections.Generic.List<SerializableObjectCounter>();
            Package.JobPeriodsToAdd = new System.Collections.Generic.List<SerializableJobPeriod>();
            Package.JobPeriodsToModify = new System.Collections.Generic.List<SerializableJobPeriod>();
            Package.JobPlansToAdd = new System.Collections.Generic.List<SerializableJobPlan>();
            Package.JobPlansToModify = new System.Collections.Generic.List<SerializableJobPlan>();
            Package.CounterLogRecordsToAdd = new System.Collections.Generic.List<SerializableCounterLogRecord>();
            Package.JobHistoryRecordsToAdd = new System.Collections.Generic.List<SerializableJobHistoryRecord>();
            Package.JobHistoryAttachedFilesToAdd = new System.Collections.Generic.List<SerializableJobHistoryAttachedFile>();
            Package.StoreInventoryRecordsToAdd = new System.Collections.Generic.List<SerializableStoreInventory>();

            Package.DMS_PartitionsToAdd = new System.Collections.Generic.List<SerializableDMS_Partition>();
            Package.DMS_PartitionsToModify = new System.Collections.Generic.List<SerializableDMS_Partition>();
            Package.DMS_DocumentTitlesToAdd = new System.Collections.Generic.List<SerializableDMS_DocumentTitle>();
            Package.DMS_DocumentTitlesToModify = new System.Collections.Generic.List<SerializableDMS_DocumentTitle>();
            Package.DMS_DocumentsToAdd = new System.Collections.Generic.List<SerializableDMS_Document>();
            Package.DMS_DocumentsToModify = new System.Collections.Generic.List<SerializableDMS_Document>();
            Package.DMS_FileInfosToAdd = new System.Collections.Generic.List<SerializableDMS_FileInfo>();
            Package.DMS_FileInfosToModify = new System.Collections.Generic.List<SerializableDMS_FileInfo>();
            Package.DMS_SmsPartitionsToAdd = new System.Collections.Generic.List<SerializableDMS_SmsPartition>();
            Package.DMS_SmsPartitionsToModify = new System.Collections.Generic.List<SerializableDMS_SmsPartition>();

            Package.RequisitionDepartmentsToAdd = new System.Collections.Generic.List<SerializablePMS_RequisitionDepartment>();
            Package.RequisitionDepartmentsToModify = new System.Collections.Generic.List<SerializablePMS_RequisitionDepartment>();
            Package.RequisitionDestinationsToAdd = new System.Collections.Generic.List<SerializablePMS_RequisitionDestination>();
            Package.RequisitionDestinationsToModify = new System.Collections.Generic.List<SerializablePMS_RequisitionDestination>();
            Package.RequisitionTypesToAdd = new System.Collections.Generic.List<SerializablePMS_RequisitionType>();
            Package.RequisitionTypesToModify = new System.Collections.Generic.List<SerializablePMS_RequisitionType>();
            Package.SpareRequisitionsToAdd = new System.Collections.Generic.List<SerializablePMS_SpareRequisition>();
            Package.SpareRequisitionsToModify = new System.Collections.Generic.List<SerializablePMS_SpareRequisition>();
            Package.SpareOrderItemsToAdd = new System.Collections.Generic.List<SerializablePMS_SpareOrderItem>();
            Package.SpareOrderItemsToModify = new System.Collections.Generic.List<SerializablePMS_SpareOrderItem>();
            Package.JobOrderItemsToAdd = new System.Collections.Generic.List<SerializablePMS_JobOrderItem>();
            Package.JobOrderItemsToModify = new System.Collections.Generic.List<SerializablePMS_JobOrderItem>();
            Package.JobStatisticSettingsToAdd = new System.Collections.Generic.List<SerializableJobStatisticSetting>();
            Package.JobStatisticSettingsToModify = new System.Collections.Generic.List<SerializableJobStatisticSetting>();
            Package.ShipSettingsToAdd = new System.Collections.Generic.List<SerializableShipSetting>();
            Package.ShipSettingsToModify = new System.Collections.Generic.List<SerializableShipSetting>();
            Package.CompanySettingsToAdd = new System.Collections.Generic.List<SerializableCompanySetting>();
            Package.CompanySettingsToModify = new System.Collections.Generic.List<SerializableCompanySetting>();
            // Company file infos and requisition file infos share the SerializableFileInfo type
            // but are kept in separate lists.
            Package.CompanyFileInfosToAdd = new System.Collections.Generic.List<SerializableFileInfo>();
            Package.CompanyFileInfosToModify = new System.Collections.Generic.List<SerializableFileInfo>();
            Package.RequisitionFileInfosToAdd = new System.Collections.Generic.List<SerializableFileInfo>();
            Package.RequisitionFileInfosToModify = new System.Collections.Generic.List<SerializableFileInfo>();
            Package.SpareManufacturerCatalogsToAdd = new System.Collections.Generic.List<SerializableSpareManufacturerCatalog>();
            Package.SpareManufacturerCatalogsToModify = new System.Collections.Generic.List<SerializableSpareManufacturerCatalog>();
            Package.OwnerFilesToAdd = new System.Collections.Generic.List<SerializableOwnerFile>();
            Package.OwnerFilesToModify = new System.Collections.Generic.List<SerializableOwnerFile>();

            Package.DMS_SmsDocumentsToAdd = new System.Collections.Generic.List<SerializableDMS_SmsDocument>();
            Package.DMS_SmsDocumentsToModify = new System.Collections.Generic.List<SerializableDMS_SmsDocument>();
            Package.DMS_SmsChangeDocumentsToAdd = new System.Collections.Generic.List<SerializableDMS_SmsChangeDocument>();
            Package.DMS_SmsDocumentShipToVisiblesToAdd = new System.Collections.Generic.List<SerializableDMS_SmsDocumentShipNotVisible>();

            // File contents get their own list, apart from the file records above.
            Package.FileContentList = new System.Collections.Generic.List<SerializableFileContent>();
        }

        /// <summary>
        /// The batch size for preparation comes from the user's common settings. The worker and
        /// event args are passed down unchanged.
        /// </summary>
        internal static void PrepareSpareShipForExport(int shipId, BackgroundWorker bg, DoWorkEventArgs e)
        {
            DBServices.EI.Export.PrepareExportManager.PrepareSparesFromMaterialCatalogueForExport(shipId, ModuleSettings.UserSettings.CommonAppSettings.ExportImportExecuting_NumberForSparePreparation, bg, e);
        }

        /// <summary>
        /// Runs the converters in a fixed order and returns true at the first Load that returns
        /// true, so every converter after it is skipped. False comes back only if every converter
        /// reached returned false. The ship and company blocks are separate ifs, and commands run
        /// last for any module. When HasDataForExport calls it with isRealExport false and a null
        /// package, the result says whether some converter reported data.
        /// </summary>
        static bool LoadPackage(bool isRealExport, ExportManager dbExportManager, SerializablePackage package)
        {
            // One helper serves both the owner-file records and their content, for whichever side
            // is running.
            var converter = new OwnedFileHelperTo(dbExportManager, package);

            // On the ship side, ranks and ship settings are checked for any installation;
            // everything else needs the PMS project.
            if (BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                if (new RankToSerializeConverter(dbExportManager, package).Load(isRealExport))
                    return true;
                if (new ShipSettingToSerializeConverter(dbExportManager, package).Load(isRealExport))
                    return true;

                if (BaseLib.AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.PMS))
                {
                    if (new PartitionToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new JobTypeToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new CounterTypeToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new MaterialCatalogueToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true; ;
                    if (new MaterialCatalogueSectionToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new SpareManufacturerCatalogToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    // From here, the order of objects, jobs with periods, counters, spares and
                    // then files matches the company side, because both sides call the same
                    // helpers.
                    if (new ObjectToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (LoadJobsAndJobPeriods(isRealExport, dbExportManager, package))
                        return true;
                    if (LoadCountersAndObjectCounters(isRealExport, dbExportManager, package))
                        return true;
                    if (LoadSpares(isRealExport, dbExportManager, package))
                        return true;
                    if (LoadFiles(isRealExport, dbExportManager, package))
                        return true;

                    // Next come document partitions and titles, then SMS partitions, documents,
                    // change documents and visibility records. Requisition departments,
                    // destinations and types follow, before requisitions and their order items.
                    if (new DMS_PartitionToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new DMS_DocumentTitleToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    if (new DMS_SmsPartitionToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new DMS_SmsDocumentToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new DMS_SmsChangeDocumentToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new DMS_SmsDocumentShipNotVisibleToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    if (new PMS_RequisitionDepartmentToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new PMS_RequisitionDestinationToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new PMS_RequisitionTypeToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new PMS_RequisitionToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new PMS_SpareOrderItemToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new PMS_JobOrderItemToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    if (new JobStatisticSettingToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new CompanySettingToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    // Owner-file records are loaded before any file content.
                    if (converter.LoadForCompany(isRealExport))
                        return true;

                    // A real export always includes file content, but a probe skips it when
                    // NoFileExport is set. For example, with isRealExport false and NoFileExport
                    // true, pending file content alone does not make the method return true.
                    if (isRealExport || !ADESettings.AdminSettings.NoFileExport)
                    {
                        if (new FileContentToSerializeConverter<DBServices.PMS.PMS_FileInfo_Ship>(dbExportManager, package).Load(isRealExport))
                            return true;

                        if (converter.ExportContentForCompany(isRealExport))
                            return true;
                    }
                }
            }

            // On the company side, persons are checked for any installation; the rest needs the
            // PMS project.
            if (BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                if (new PersonToSerializeConverter(dbExportManager, package).Load(isRealExport))
                    return true;
                
                if (BaseLib.AppManager.CommonInfo.HasProject(CommonProgrammInfo.ProjectName.PMS))
                {
                    // Store locations and sections come before store items. Plans, counter logs,
                    // job history, inventory and attached history files all come before the shared
                    // object, job, counter, spare and file converters.
                    if (new StoreLocationToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new StoreSectionToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    if (new StoreItemToSerializeConvertor(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new JobPlanToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new CounterLogRecordToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new JobHistoryRecordToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new StoreInventoryToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new JobHistoryAttachedFileToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    if (new ObjectToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (LoadJobsAndJobPeriods(isRealExport, dbExportManager, package))
                        return true;
                    if (LoadCountersAndObjectCounters(isRealExport, dbExportManager, package))
                        return true;
                    if (LoadSpares(isRealExport, dbExportManager, package))
                        return true;
                    if (LoadFiles(isRealExport, dbExportManager, package))
                        return true;

                    // The company side sends documents and requisitions with their order items. It
                    // does not send the partitions, titles, SMS records, requisition departments,
                    // destinations, types or settings that the ship side sends.
                    if (new DMS_DocumentToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    if (new PMS_RequisitionToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new PMS_SpareOrderItemToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;
                    if (new PMS_JobOrderItemToSerializeConverter(dbExportManager, package).Load(isRealExport))
                        return true;

                    if (converter.LoadForShip(isRealExport))
                        return true;

                    if (isRealExport || !ADESettings.AdminSettings.NoFileExport)
                    {
                        // The company side reads content for two file info kinds, ship-managed
                        // file infos and ship file infos, while the ship side reads only the
                        // latter.
                        if (new FileContentToSerializeConverter<DBServices.PMS_FileInfoManagedByShip>(dbExportManager, package).Load(isRealExport))
                            return true;
                        if (new FileContentToSerializeConverter<DBServices.PMS.PMS_FileInfo_Ship>(dbExportManager, package).Load(isRealExport))
                            return true;

                        if (converter.ExportContentForShip(isRealExport))
                            return true;
                    }
                }
            }

            // Commands are checked outside both module blocks, so they run even without the PMS
            // project or when the module is neither ship nor company.
            if (new CommandToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;

            return false;
        }

        /// <summary>
        /// Counters run before object counters, and the second converter's result is returned as
        /// is.
        /// </summary>
        static bool LoadCountersAndObjectCounters(bool isRealExport, ExportManager dbExportManager, SerializablePackage package)
        {
            if (new CounterToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;
            return new ObjectCounterToSerializeConverter(dbExportManager, package).Load(isRealExport);
        }

        /// <summary>
        /// Runs spares, then object spares, then job spares; the first true result stops the rest.
        /// </summary>
        static bool LoadSpares(bool isRealExport, ExportManager dbExportManager, SerializablePackage package)
        {
            if (new SpareToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;
            if (new ObjectSpareToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;
            return new JobSpareToSerializeConverter(dbExportManager, package).Load(isRealExport);
        }

        /// <summary>
        /// File records come first, then the object, job and spare file links in that order.
        /// </summary>
        static bool LoadFiles(bool isRealExport, ExportManager dbExportManager, SerializablePackage package)
        {
            if (new FileToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;
            if (new ObjectFileToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;
            if (new JobFileToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;
            return new SpareFileToSerializeConverter(dbExportManager, package).Load(isRealExport);
        }

        /// <summary>
        /// Job periods run before jobs, the reverse of the order in the method name.
        /// </summary>
        static bool LoadJobsAndJobPeriods(bool isRealExport, ExportManager dbExportManager, SerializablePackage package)
        {
            if (new JobPeriodToSerializeConverter(dbExportManager, package).Load(isRealExport))
                return true;
            return new JobToSerializeConverter(dbExportManager, package).Load(isRealExport);
        }
    }
}
