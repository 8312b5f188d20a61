/*
 * Holds one package of data changes as a flat set of values with no behaviour of its own. A header
 * describes the package: which side it comes from, the ship, the package number, the company, when
 * and by whom it was created, and whether it is a recovery package. Most of the class is pairs of
 * lists of serializable entities, one pair per entity kind: one list of records to add and one of
 * records to modify. A few kinds have only an add list, two lists have no split, and some int
 * counters follow at the end. Builders fill whichever parts they need, and readers must allow for
 * any list still being null.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// No constructor is declared, so the implicit parameterless one runs and no field has an
    /// initializer. A new instance therefore has every List field null, every int 0, every bool
    /// false and CreateDate at DateTime.MinValue. Every property is a plain get/set over its
    /// backing field with no checks, so any value, including null or a negative number, is accepted
    /// and returned unchanged. Because List is a reference type, a setter stores the caller's list
    /// itself, and adding to that list later changes what the package holds.
    /// </summary>
    public class SerializablePackage
    {

        /// <summary>
        /// This is false unless a caller sets it, so a package is marked as coming from the company
        /// only when someone assigns true. The recovery fields further down depend on which side
        /// built the package, so this flag and IsRecoverPackage are read together.
        /// </summary>
        private bool fromCompany;
        public bool FromCompany
        {
            get { return fromCompany; }
            set { fromCompany = value; }

        }


        /// <summary>
        /// This is null until set. ShipName and ShipNumber are independent strings. Nothing here
        /// checks that they describe the same ship, that either is non-empty, or that ShipNumber
        /// holds digits, since it is typed as a string.
        /// </summary>
        private string shipName;
        public string ShipName
        {
            get { return shipName; }
            set { shipName = value; }
        }

        /// <summary>
        /// ShipNumber is kept as text rather than a number, so leading zeros and other characters
        /// pass through unchanged. Comparing two packages by ship must use string comparison, not
        /// numeric comparison.
        /// </summary>
        private string shipNumber;
        public string ShipNumber
        {
            get { return shipNumber; }
            set { shipNumber = value; }
        }

        /// <summary>
        /// This is an int with no range or sequence check, and it is 0 when unset.
        /// LastExportPackageNumber and RecoveryNumber below are also package numbers, so code
        /// comparing them with this value works in the same numbering.
        /// </summary>
        private int packageNumber;
        public int PackageNumber
        {
            get { return packageNumber; }
            set { packageNumber = value; }
        }

        /// <summary>
        /// This is null until set. It is stored separately from the FromCompany flag, so assigning
        /// a company name does not change FromCompany, and setting FromCompany does not fill this
        /// string.
        /// </summary>
        private string company;
        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        /// <summary>
        /// DateTime is a value type, so an unset package carries DateTime.MinValue rather than
        /// null, and a check for a missing date has to compare against that default. The setter
        /// keeps the value exactly as passed, including its Kind, so local and UTC times are not
        /// converted here.
        /// </summary>
        private DateTime createDate;
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        /// <summary>
        /// This is null until set and is stored as given, without trimming or validation.
        /// </summary>
        private string createdUser;
        public string CreatedUser
        {
            get { return createdUser; }
            set { createdUser = value; }
        }

        /// <summary>
        /// A recovery package carries the whole database of a ship (from the company) or the answer to it (from the ship).
        /// </summary>
        private bool isRecoverPackage;
        /// <summary>
        /// This is false unless a caller sets it, so an instance counts as a recovery package only
        /// after an explicit assignment of true. LastExportPackageNumber and RecoveryNumber keep
        /// their 0 defaults on ordinary packages unless something sets them.
        /// </summary>
        public bool IsRecoverPackage
        {
            get { return isRecoverPackage; }
            set { isRecoverPackage = value; }
        }

        /// <summary>
        /// For a recovery package: the number of the last package of the ship that the company has
        /// imported; the ship goes on numbering its exports after it.
        /// </summary>
        private int lastExportPackageNumber;
        /// <summary>
        /// This is 0 when unset. As an example of the rule above, a value of 41 means the company
        /// holds the ship's packages up to number 41, and the ship's export numbering continues
        /// after 41. Nothing in this class checks the value against PackageNumber.
        /// </summary>
        public int LastExportPackageNumber
        {
            get { return lastExportPackageNumber; }
            set { lastExportPackageNumber = value; }
        }

        /// <summary>
        /// For a recovery package and its answer: the number of the company's recovery package, by
        /// which the company knows that the answer came.
        /// </summary>
        private int recoveryNumber;
        /// <summary>
        /// This is 0 when unset. Because the company recognises the answer by this number, the
        /// answer carries the same value as the recovery package it replies to. For example, a
        /// recovery package sent with RecoveryNumber 7 is matched by an answer that also holds 7.
        /// </summary>
        public int RecoveryNumber
        {
            get { return recoveryNumber; }
            set { recoveryNumber = value; }
        }







        /// <summary>
        /// This is the first of the add/modify list pairs. Each pair uses one element type, with
        /// one list for new records and one for changed records, and both lists start null. The
        /// backing field is named partitionToAdd in the singular, but outside code reaches it only
        /// through the plural property PartitionsToAdd.
        /// </summary>
        private List<SerializablePartition> partitionToAdd;
        public List<SerializablePartition> PartitionsToAdd
        {
            get { return partitionToAdd; }
            set { partitionToAdd = value; }
        }

        /// <summary>
        /// This is the modify half of the partition pair. It is independent of PartitionsToAdd, so
        /// the same record could be placed in both lists; nothing in this class prevents that or
        /// removes duplicates.
        /// </summary>
        private List<SerializablePartition> partitionsToModify;
        public List<SerializablePartition> PartitionsToModify
        {
            get { return partitionsToModify; }
            set { partitionsToModify = value; }
        }

        /// <summary>
        /// Job types follow the same pair layout as partitions. Each list is a separate reference,
        /// so setting JobTypesToAdd leaves JobTypesToModify null unless it is also assigned.
        /// </summary>
        private List<SerializableJobType> jobTypesToAdd;
        public List<SerializableJobType> JobTypesToAdd
        {
            get { return jobTypesToAdd; }
            set { jobTypesToAdd = value; }
        }

        private List<SerializableJobType> jobTypesToModify;
        public List<SerializableJobType> JobTypesToModify
        {
            get { return jobTypesToModify; }
            set { jobTypesToModify = value; }
        }

        /// <summary>
        /// These are the counter type add and modify lists. They hold SerializableCounterType,
        /// while the counters themselves sit in CountersToAdd and CountersToModify further down
        /// with their own element type.
        /// </summary>
        private List<SerializableCounterType> counterTypesToAdd;
        public List<SerializableCounterType> CounterTypesToAdd
        {
            get { return counterTypesToAdd; }
            set { counterTypesToAdd = value; }
        }

        private List<SerializableCounterType> counterTypesToModify;
        public List<SerializableCounterType> CounterTypesToModify
        {
            get { return counterTypesToModify; }
            set { counterTypesToModify = value; }
        }

        /// <summary>
        /// These are the rank add and modify lists, with the same null default and no cross-checks
        /// as the other pairs.
        /// </summary>
        private List<SerializableRank> ranksToAdd;
        public List<SerializableRank> RanksToAdd
        {
            get { return ranksToAdd; }
            set { ranksToAdd = value; }
        }

        private List<SerializableRank> ranksToModify;
        public List<SerializableRank> RanksToModify
        {
            get { return ranksToModify; }
            set { ranksToModify = value; }
        }

        /// <summary>
        /// These are the person add and modify lists. Person service times have their own pair
        /// further down, so a person's records and service-time records travel in separate lists.
        /// </summary>
        private List<SerializablePerson> personsToAdd;
        public List<SerializablePerson> PersonsToAdd
        {
            get { return personsToAdd; }
            set { personsToAdd = value; }
        }

        private List<SerializablePerson> personsToModify;
        public List<SerializablePerson> PersonsToModify
        {
            get { return personsToModify; }
            set { personsToModify = value; }
        }

        /// <summary>
        /// These are the material catalogue lists. The section lists that follow are filled on
        /// their own. NumberOfMaterialCatalogueSectionToAdd and
        /// NumberOfMaterialCatalogueSectionToEdit at the end of the class are not derived from
        /// these lists.
        /// </summary>
        private List<SerializableMaterialCatalogue> materialCataloguesToAdd;
        public List<SerializableMaterialCatalogue> MaterialCataloguesToAdd
        {
            get { return materialCataloguesToAdd; }
            set { materialCataloguesToAdd = value; }
        }

        private List<SerializableMaterialCatalogue> materialCataloguesToModify;
        public List<SerializableMaterialCatalogue> MaterialCataloguesToModify
        {
            get { return materialCataloguesToModify; }
            set { materialCataloguesToModify = value; }
        }

        /// <summary>
        /// This list holds material catalogue sections to add. Its Count and
        /// NumberOfMaterialCatalogueSectionToAdd are two separate values; nothing here keeps them
        /// equal.
        /// </summary>
        private List<SerializableMaterialCatalogueSection> materialCatalogueSectionsToAdd;
        public List<SerializableMaterialCatalogueSection> MaterialCatalogueSectionsToAdd
        {
            get { return materialCatalogueSectionsToAdd; }
            set { materialCatalogueSectionsToAdd = value; }
        }

        private List<SerializableMaterialCatalogueSection> materialCatalogueSectionsToModify;
        public List<SerializableMaterialCatalogueSection> MaterialCatalogueSectionsToModify
        {
            get { return materialCatalogueSectionsToModify; }
            set { materialCatalogueSectionsToModify = value; }
        }

        /// <summary>
        /// These are the store location add and modify lists, kept apart from the store section and
        /// store item lists that follow.
        /// </summary>
        private List<SerializableStoreLocation> storeLocationsToAdd;
        public List<SerializableStoreLocation> StoreLocationsToAdd
        {
            get { return storeLocationsToAdd; }
            set { storeLocationsToAdd = value; }
        }

        private List<SerializableStoreLocation> storeLocationsToModify;
        public List<SerializableStoreLocation> StoreLocationsToModify
        {
            get { return storeLocationsToModify; }
            set { storeLocationsToModify = value; }
        }

        /// <summary>
        /// These are the store section lists. As with material catalogue sections,
        /// NumberOfStoreSectionToAdd and NumberOfStoreSectionToEdit are separate ints that no code
        /// in this class sets from these lists.
        /// </summary>
        private List<SerializableStoreSection> storeSectionsToAdd;
        public List<SerializableStoreSection> StoreSectionsToAdd
        {
            get { return storeSectionsToAdd; }
            set { storeSectionsToAdd = value; }
        }

        private List<SerializableStoreSection> storeSectionsToModify;
        public List<SerializableStoreSection> StoreSectionsToModify
        {
            get { return storeSectionsToModify; }
            set { storeSectionsToModify = value; }
        }

        /// <summary>
        /// The add list is named ObjectsBranchToAdd and the modify list ObjectsToModify, and both
        /// hold SerializableObject. Search for both names when tracing object records.
        /// NumberOfObjectToAdd and NumberOfObjectToEdit are kept separately at the end.
        /// </summary>
        private List<SerializableObject> objectsBranchToAdd;
        public List<SerializableObject> ObjectsBranchToAdd
        {
            get { return objectsBranchToAdd; }
            set { objectsBranchToAdd = value; }
        }

        private List<SerializableObject> objectsToModify;
        public List<SerializableObject> ObjectsToModify
        {
            get { return objectsToModify; }
            set { objectsToModify = value; }
        }

        /// <summary>
        /// These are the job add and modify lists. Job periods, job plans, job spares, job files
        /// and job history each have their own lists rather than being nested in these records.
        /// </summary>
        private List<SerializableJob> jobsToAdd;
        public List<SerializableJob> JobsToAdd
        {
            get { return jobsToAdd; }
            set { jobsToAdd = value; }
        }

        private List<SerializableJob> jobsToModify;
        public List<SerializableJob> JobsToModify
        {
            get { return jobsToModify; }
            set { jobsToModify = value; }
        }

        /// <summary>
        /// These are the spare add and modify lists. The links between spares and objects or jobs
        /// sit in ObjectSparesToAdd and JobSparesToAdd and their modify lists, so each link kind
        /// has its own list.
        /// </summary>
        private List<SerializableSpare> sparesToAdd;
        public List<SerializableSpare> SparesToAdd
        {
            get { return sparesToAdd; }
            set { sparesToAdd = value; }
        }

        private List<SerializableSpare> sparesToModify;
        public List<SerializableSpare> SparesToModify
        {
            get { return sparesToModify; }
            set { sparesToModify = value; }
        }

        /// <summary>
        /// These lists hold object-spare link records, separate from both the object lists and the
        /// spare lists above.
        /// </summary>
        private List<SerializableObjectSpare> objectSparesToAdd;
        public List<SerializableObjectSpare> ObjectSparesToAdd
        {
            get { return objectSparesToAdd; }
            set { objectSparesToAdd = value; }
        }

        private List<SerializableObjectSpare> objectSparesToModify;
        public List<SerializableObjectSpare> ObjectSparesToModify
        {
            get { return objectSparesToModify; }
            set { objectSparesToModify = value; }
        }

        /// <summary>
        /// These lists hold job-spare link records, separate from the job and spare lists.
        /// </summary>
        private List<SerializableJobSpare> jobSparesToAdd;
        public List<SerializableJobSpare> JobSparesToAdd
        {
            get { return jobSparesToAdd; }
            set { jobSparesToAdd = value; }
        }

        private List<SerializableJobSpare> jobSparesToModify;
        public List<SerializableJobSpare> JobSparesToModify
        {
            get { return jobSparesToModify; }
            set { jobSparesToModify = value; }
        }

        /// <summary>
        /// These are the file add and modify lists. Object, job and spare file links follow in
        /// their own pairs, and file contents travel separately in FileContentList.
        /// </summary>
        private List<SerializableFile> filesToAdd;
        public List<SerializableFile> FilesToAdd
        {
            get { return filesToAdd; }
            set { filesToAdd = value; }
        }

        private List<SerializableFile> filesToModify;
        public List<SerializableFile> FilesToModify
        {
            get { return filesToModify; }
            set { filesToModify = value; }
        }

        /// <summary>
        /// These lists hold object-file link records, one pair of two lists like the other link
        /// kinds.
        /// </summary>
        private List<SerializableObjectFile> objectFilesToAdd;
        public List<SerializableObjectFile> ObjectFilesToAdd
        {
            get { return objectFilesToAdd; }
            set { objectFilesToAdd = value; }
        }

        private List<SerializableObjectFile> objectFilesToModify;
        public List<SerializableObjectFile> ObjectFilesToModify
        {
            get { return objectFilesToModify; }
            set { objectFilesToModify = value; }
        }

        /// <summary>
        /// These lists hold job-file link records.
        /// </summary>
        private List<SerializableJobFile> jobFilesToAdd;
        public List<SerializableJobFile> JobFilesToAdd
        {
            get { return jobFilesToAdd; }
            set { jobFilesToAdd = value; }
        }

        private List<SerializableJobFile> jobFilesToModify;
        public List<SerializableJobFile> JobFilesToModify
        {
            get { return jobFilesToModify; }
            set { jobFilesToModify = value; }
        }

        /// <summary>
        /// These lists hold spare-file link records.
        /// </summary>
        private List<SerializableSpareFile> spareFilesToAdd;
        public List<SerializableSpareFile> SpareFilesToAdd
        {
            get { return spareFilesToAdd; }
            set { spareFilesToAdd = value; }
        }

        private List<SerializableSpareFile> spareFilesToModify;
        public List<SerializableSpareFile> SpareFilesToModify
        {
            get { return spareFilesToModify; }
            set { spareFilesToModify = value; }
        }

        /// <summary>
        /// These are the store item add and modify lists, alongside the store location and store
        /// section lists and separate from StoreInventoryRecordsToAdd.
        /// </summary>
        private List<SerializableStoreItem> storeItemsToAdd;
        public List<SerializableStoreItem> StoreItemsToAdd
        {
            get { return storeItemsToAdd; }
            set { storeItemsToAdd = value; }
        }

        private List<SerializableStoreItem> storeItemsToModify;
        public List<SerializableStoreItem> StoreItemsToModify
        {
            get { return storeItemsToModify; }
            set { storeItemsToModify = value; }
        }

        /// <summary>
        /// This is one of only two lists here without an add/modify split (the other is
        /// FileContentList). It is a single list of SerializableCommand and stays null until set.
        /// </summary>
        private List<SerializableCommand> commands;
        public List<SerializableCommand> Commands
        {
            get { return commands; }
            set { commands = value; }
        }

        /// <summary>
        /// These are the counter add and modify lists. Links between objects and counters go in
        /// ObjectCountersToAdd and ObjectCountersToModify, and counter readings go in
        /// CounterLogRecordsToAdd.
        /// </summary>
        private List<SerializableCounter> countersToAdd;
        public List<SerializableCounter> CountersToAdd
        {
            get { return countersToAdd; }
            set { countersToAdd = value; }
        }

        private List<SerializableCounter> countersToModify;
        public List<SerializableCounter> CountersToModify
        {
            get { return countersToModify; }
            set { countersToModify = value; }
        }

        /// <summary>
        /// These lists hold object-counter link records.
        /// </summary>
        private List<SerializableObjectCounter> objectCountersToAdd;
        public List<SerializableObjectCounter> ObjectCountersToAdd
        {
            get { return objectCountersToAdd; }
            set { objectCountersToAdd = value; }
        }

        private List<SerializableObjectCounter> objectCountersToModify;
        public List<SerializableObjectCounter> ObjectCountersToModify
        {
            get { return objectCountersToModify; }
            set { objectCountersToModify = value; }
        }

        /// <summary>
        /// These are the job period add and modify lists, kept apart from the job plan lists that
        /// follow.
        /// </summary>
        private List<SerializableJobPeriod> jobPeriodsToAdd;
        public List<SerializableJobPeriod> JobPeriodsToAdd
        {
            get { return jobPeriodsToAdd; }
            set { jobPeriodsToAdd = value; }
        }

        private List<SerializableJobPeriod> jobPeriodsToModify;
        public List<SerializableJobPeriod> JobPeriodsToModify
        {
            get { return jobPeriodsToModify; }
            set { jobPeriodsToModify = value; }
        }

        /// <summary>
        /// These are the job plan add and modify lists.
        /// </summary>
        private List<SerializableJobPlan> jobPlansToAdd;
        public List<SerializableJobPlan> JobPlansToAdd
        {
            get { return jobPlansToAdd; }
            set { jobPlansToAdd = value; }
        }

        private List<SerializableJobPlan> jobPlansToModify;
        public List<SerializableJobPlan> JobPlansToModify
        {
            get { return jobPlansToModify; }
            set { jobPlansToModify = value; }
        }

        /// <summary>
        /// This kind has an add list and no modify partner. The same holds for
        /// JobHistoryRecordsToAdd, JobHistoryAttachedFilesToAdd and StoreInventoryRecordsToAdd, so
        /// a package can carry new records of these kinds but has no list for changed ones.
        /// </summary>
        private List<SerializableCounterLogRecord> counterLogRecordsToAdd;
        public List<SerializableCounterLogRecord> CounterLogRecordsToAdd
        {
            get { return counterLogRecordsToAdd; }
            set { counterLogRecordsToAdd = value; }
        }

        private List<SerializableJobHistoryRecord> jobHistoryRecordsToAdd;
        public List<SerializableJobHistoryRecord> JobHistoryRecordsToAdd
        {
            get { return jobHistoryRecordsToAdd; }
            set { jobHistoryRecordsToAdd = value; }
        }

        /// <summary>
        /// This list holds attached files for job history records. It is separate from
        /// JobHistoryRecordsToAdd, so a history record and its files sit in two lists.
        /// </summary>
        private List<SerializableJobHistoryAttachedFile> jobHistoryAttachedFilesToAdd;
        public List<SerializableJobHistoryAttachedFile> JobHistoryAttachedFilesToAdd
        {
            get { return jobHistoryAttachedFilesToAdd; }
            set { jobHistoryAttachedFilesToAdd = value; }
        }
        /// <summary>
        /// The property is named StoreInventoryRecordsToAdd, while the element type is
        /// SerializableStoreInventory. Only an add list exists for this kind.
        /// </summary>
        private List<SerializableStoreInventory> storeInventoryRecordsToAdd;
        public List<SerializableStoreInventory> StoreInventoryRecordsToAdd
        {
            get { return storeInventoryRecordsToAdd; }
            set { storeInventoryRecordsToAdd = value; }
        }

        /// <summary>
        /// This starts the lists whose element types carry the DMS_ prefix: partitions, document
        /// titles, documents, SMS partitions, file infos, SMS documents and related records. Each
        /// of these has its own null-by-default list.
        /// </summary>
        private List<SerializableDMS_Partition> dms_PartitionsToAdd;
        public List<SerializableDMS_Partition> DMS_PartitionsToAdd
        {
            get { return dms_PartitionsToAdd; }
            set { dms_PartitionsToAdd = value; }
        }

        private List<SerializableDMS_Partition> dms_PartitionsToModify;
        public List<SerializableDMS_Partition> DMS_PartitionsToModify
        {
            get { return dms_PartitionsToModify; }
            set { dms_PartitionsToModify = value; }
        }

        /// <summary>
        /// These are the DMS document title add and modify lists, separate from the DMS document
        /// lists that follow.
        /// </summary>
        private List<SerializableDMS_DocumentTitle> dms_DocumentTitlesToAdd;
        public List<SerializableDMS_DocumentTitle> DMS_DocumentTitlesToAdd
        {
            get { return dms_DocumentTitlesToAdd; }
            set { dms_DocumentTitlesToAdd = value; }
        }

        private List<SerializableDMS_DocumentTitle> dms_DocumentTitlesToModify;
        public List<SerializableDMS_DocumentTitle> DMS_DocumentTitlesToModify
        {
            get { return dms_DocumentTitlesToModify; }
            set { dms_DocumentTitlesToModify = value; }
        }

        /// <summary>
        /// These are the DMS document add and modify lists.
        /// </summary>
        private List<SerializableDMS_Document> dms_DocumentsToAdd;
        public List<SerializableDMS_Document> DMS_DocumentsToAdd
        {
            get { return dms_DocumentsToAdd; }
            set { dms_DocumentsToAdd = value; }
        }

        private List<SerializableDMS_Document> dms_DocumentsToModify;
        public List<SerializableDMS_Document> DMS_DocumentsToModify
        {
            get { return dms_DocumentsToModify; }
            set { dms_DocumentsToModify = value; }
        }

        /// <summary>
        /// These are the DMS SMS partition add and modify lists. They are separate from
        /// DMS_PartitionsToAdd and DMS_PartitionsToModify, which use a different element type.
        /// </summary>
        private List<SerializableDMS_SmsPartition> dms_SmsPartitionsToAdd;
        public List<SerializableDMS_SmsPartition> DMS_SmsPartitionsToAdd
        {
            get { return dms_SmsPartitionsToAdd; }
            set { dms_SmsPartitionsToAdd = value; }
        }

        private List<SerializableDMS_SmsPartition> dms_SmsPartitionsToModify;
        public List<SerializableDMS_SmsPartition> DMS_SmsPartitionsToModify
        {
            get { return dms_SmsPartitionsToModify; }
            set { dms_SmsPartitionsToModify = value; }
        }

        /// <summary>
        /// The element types here carry the PMS_ prefix, but the property names drop it
        /// (RequisitionDepartmentsToAdd, SpareOrderItemsToAdd and so on). Search for the type name,
        /// not the property name, when tracing these.
        /// </summary>
        private List<SerializablePMS_RequisitionDepartment> requisitionDepartmentsToAdd;
        public List<SerializablePMS_RequisitionDepartment> RequisitionDepartmentsToAdd
        {
            get { return requisitionDepartmentsToAdd; }
            set { requisitionDepartmentsToAdd = value; }
        }

        private List<SerializablePMS_RequisitionDepartment> requisitionDepartmentsToModify;
        public List<SerializablePMS_RequisitionDepartment> RequisitionDepartmentsToModify
        {
            get { return requisitionDepartmentsToModify; }
            set { requisitionDepartmentsToModify = value; }
        }

        /// <summary>
        /// These are the requisition destination add and modify lists, of type
        /// SerializablePMS_RequisitionDestination.
        /// </summary>
        private List<SerializablePMS_RequisitionDestination> requisitionDestinationsToAdd;
        public List<SerializablePMS_RequisitionDestination> RequisitionDestinationsToAdd
        {
            get { return requisitionDestinationsToAdd; }
            set { requisitionDestinationsToAdd = value; }
        }

        private List<SerializablePMS_RequisitionDestination> requisitionDestinationsToModify;
        public List<SerializablePMS_RequisitionDestination> RequisitionDestinationsToModify
        {
            get { return requisitionDestinationsToModify; }
            set { requisitionDestinationsToModify = value; }
        }

        /// <summary>
        /// These are the requisition type add and modify lists.
        /// </summary>
        private List<SerializablePMS_RequisitionType> requisitionTypesToAdd;
        public List<SerializablePMS_RequisitionType> RequisitionTypesToAdd
        {
            get { return requisitionTypesToAdd; }
            set { requisitionTypesToAdd = value; }
        }

        private List<SerializablePMS_RequisitionType> requisitionTypesToModify;
        public List<SerializablePMS_RequisitionType> RequisitionTypesToModify
        {
            get { return requisitionTypesToModify; }
            set { requisitionTypesToModify = value; }
        }

        /// <summary>
        /// These are the spare requisition add and modify lists. They are separate from the spare
        /// order item lists, so a requisition and its items travel in different lists.
        /// </summary>
        private List<SerializablePMS_SpareRequisition> spareRequisitionsToAdd;
        public List<SerializablePMS_SpareRequisition> SpareRequisitionsToAdd
        {
            get { return spareRequisitionsToAdd; }
            set { spareRequisitionsToAdd = value; }
        }

        private List<SerializablePMS_SpareRequisition> spareRequisitionsToModify;
        public List<SerializablePMS_SpareRequisition> SpareRequisitionsToModify
        {
            get { return spareRequisitionsToModify; }
            set { spareRequisitionsToModify = value; }
        }

        /// <summary>
        /// These are the spare order item add and modify lists.
        /// </summary>
        private List<SerializablePMS_SpareOrderItem> spareOrderItemsToAdd;
        public List<SerializablePMS_SpareOrderItem> SpareOrderItemsToAdd
        {
            get { return spareOrderItemsToAdd; }
            set { spareOrderItemsToAdd = value; }
        }

        private List<SerializablePMS_SpareOrderItem> spareOrderItemsToModify;
        public List<SerializablePMS_SpareOrderItem> SpareOrderItemsToModify
        {
            get { return spareOrderItemsToModify; }
            set { spareOrderItemsToModify = value; }
        }

        /// <summary>
        /// These are the job order item add and modify lists, with element type
        /// SerializablePMS_JobOrderItem.
        /// </summary>
        private List<SerializablePMS_JobOrderItem> jobOrderItemsToAdd;
        public List<SerializablePMS_JobOrderItem> JobOrderItemsToAdd
        {
            get { return jobOrderItemsToAdd; }
            set { jobOrderItemsToAdd = value; }
        }

        private List<SerializablePMS_JobOrderItem> jobOrderItemsToModify;
        public List<SerializablePMS_JobOrderItem> JobOrderItemsToModify
        {
            get { return jobOrderItemsToModify; }
            set { jobOrderItemsToModify = value; }
        }

        /// <summary>
        /// These are the job statistic setting add and modify lists.
        /// </summary>
        private List<SerializableJobStatisticSetting> jobStatisticSettingsToAdd;
        public List<SerializableJobStatisticSetting> JobStatisticSettingsToAdd
        {
            get { return jobStatisticSettingsToAdd; }
            set { jobStatisticSettingsToAdd = value; }

        }

        private List<SerializableJobStatisticSetting> jobStatisticSettingsToModify;
        public List<SerializableJobStatisticSetting> JobStatisticSettingsToModify
        {
            get { return jobStatisticSettingsToModify; }
            set { jobStatisticSettingsToModify = value; }

        }


        /// <summary>
        /// These are the ship setting add and modify lists, kept apart from the company setting
        /// lists that follow, which use their own element type.
        /// </summary>
        private List<SerializableShipSetting> shipSettingsToAdd;
        public List<SerializableShipSetting> ShipSettingsToAdd
        {
            get { return shipSettingsToAdd; }
            set { shipSettingsToAdd = value; }
        }

        private List<SerializableShipSetting> shipSettingsToModify;
        public List<SerializableShipSetting> ShipSettingsToModify
        {
            get { return shipSettingsToModify; }
            set { shipSettingsToModify = value; }
        }

        /// <summary>
        /// These are the company setting add and modify lists, of type SerializableCompanySetting.
        /// </summary>
        private List<SerializableCompanySetting> companySettingsToAdd;
        public List<SerializableCompanySetting> CompanySettingsToAdd
        {
            get { return companySettingsToAdd; }
            set { companySettingsToAdd = value; }
        }

        private List<SerializableCompanySetting> companySettingsToModify;
        public List<SerializableCompanySetting> CompanySettingsToModify
        {
            get { return companySettingsToModify; }
            set { companySettingsToModify = value; }
        }

        /// <summary>
        /// CompanyFileInfos and RequisitionFileInfos both hold SerializableFileInfo, so only the
        /// list a record sits in tells which group it belongs to. Moving a record between these
        /// lists changes its meaning without changing its type.
        /// </summary>
        private List<SerializableFileInfo> companyFileInfosToAdd;
        public List<SerializableFileInfo> CompanyFileInfosToAdd
        {
            get { return companyFileInfosToAdd; }
            set { companyFileInfosToAdd = value; }
        }

        private List<SerializableFileInfo> companyFileInfosToModify;
        public List<SerializableFileInfo> CompanyFileInfosToModify
        {
            get { return companyFileInfosToModify; }
            set { companyFileInfosToModify = value; }
        }

        /// <summary>
        /// These are the requisition file info add and modify lists, with the same element type as
        /// the company file info lists above.
        /// </summary>
        private List<SerializableFileInfo> requisitionFileInfosToAdd;
        public List<SerializableFileInfo> RequisitionFileInfosToAdd
        {
            get { return requisitionFileInfosToAdd; }
            set { requisitionFileInfosToAdd = value; }
        }

        private List<SerializableFileInfo> requisitionFileInfosToModify;
        public List<SerializableFileInfo> RequisitionFileInfosToModify
        {
            get { return requisitionFileInfosToModify; }
            set { requisitionFileInfosToModify = value; }
        }

        /// <summary>
        /// DMS file infos use SerializableDMS_FileInfo, a different type from the company and
        /// requisition file info lists.
        /// </summary>
        private List<SerializableDMS_FileInfo> dms_FileInfosToAdd;
        public List<SerializableDMS_FileInfo> DMS_FileInfosToAdd
        {
            get { return dms_FileInfosToAdd; }
            set { dms_FileInfosToAdd = value; }
        }

        private List<SerializableDMS_FileInfo> dms_FileInfosToModify;
        public List<SerializableDMS_FileInfo> DMS_FileInfosToModify
        {
            get { return dms_FileInfosToModify; }
            set { dms_FileInfosToModify = value; }
        }


        /// <summary>
        /// These are the spare manufacturer catalog add and modify lists.
        /// </summary>
        private List<SerializableSpareManufacturerCatalog> spareManufacturerCatalogsToAdd;
        public List<SerializableSpareManufacturerCatalog> SpareManufacturerCatalogsToAdd
        {
            get { return spareManufacturerCatalogsToAdd; }
            set { spareManufacturerCatalogsToAdd = value; }
        }

        private List<SerializableSpareManufacturerCatalog> spareManufacturerCatalogsToModify;
        public List<SerializableSpareManufacturerCatalog> SpareManufacturerCatalogsToModify
        {
            get { return spareManufacturerCatalogsToModify; }
            set { spareManufacturerCatalogsToModify = value; }
        }



        /// <summary>
        /// These are the owner file add and modify lists, separate from the general file lists.
        /// </summary>
        private List<SerializableOwnerFile> ownerFilesToAdd;
        public List<SerializableOwnerFile> OwnerFilesToAdd
        {
            get { return ownerFilesToAdd; }
            set { ownerFilesToAdd = value; }
        }

        private List<SerializableOwnerFile> ownerFilesToModify;
        public List<SerializableOwnerFile> OwnerFilesToModify
        {
            get { return ownerFilesToModify; }
            set { ownerFilesToModify = value; }
        }


        /// <summary>
        /// These are the DMS SMS document add and modify lists.
        /// </summary>
        private List<SerializableDMS_SmsDocument> dms_SmsDocumentsToAdd;
        public List<SerializableDMS_SmsDocument> DMS_SmsDocumentsToAdd
        {
            get { return dms_SmsDocumentsToAdd; }
            set { dms_SmsDocumentsToAdd = value; }
        }

        private List<SerializableDMS_SmsDocument> dms_SmsDocumentsToModify;
        public List<SerializableDMS_SmsDocument> DMS_SmsDocumentsToModify
        {
            get { return dms_SmsDocumentsToModify; }
            set { dms_SmsDocumentsToModify = value; }
        }

        /// <summary>
        /// This kind has only an add list, like DMS_SmsDocumentShipToVisiblesToAdd below.
        /// </summary>
        private List<SerializableDMS_SmsChangeDocument> dms_SmsChangeDocumentsToAdd;
        public List<SerializableDMS_SmsChangeDocument> DMS_SmsChangeDocumentsToAdd
        {
            get { return dms_SmsChangeDocumentsToAdd; }
            set { dms_SmsChangeDocumentsToAdd = value; }
        }


        /// <summary>
        /// The property is named DMS_SmsDocumentShipToVisiblesToAdd, while the element type is
        /// SerializableDMS_SmsDocumentShipNotVisible; search for both names when tracing it. There
        /// is only an add list.
        /// </summary>
        private List<SerializableDMS_SmsDocumentShipNotVisible> dms_SmsDocumentShipToVisiblesToAdd;
        public List<SerializableDMS_SmsDocumentShipNotVisible> DMS_SmsDocumentShipToVisiblesToAdd
        {
            get { return dms_SmsDocumentShipToVisiblesToAdd; }
            set { dms_SmsDocumentShipToVisiblesToAdd = value; }
        }


        /// <summary>
        /// This is a single list without an add/modify split, separate from every file and file
        /// info list. Nothing in this class links a content entry to a file record, so pairing them
        /// is left to the code that fills and reads the package.
        /// </summary>
        private List<SerializableFileContent> fileContentList;
        public List<SerializableFileContent> FileContentList
        {
            get { return fileContentList; }
            set { fileContentList = value; }
        }


        /// <summary>
        /// These are the person service time add and modify lists, kept apart from the person
        /// lists.
        /// </summary>
        private List<SerializablePersonServiceTime> personServiceTimesToAdd;
        public List<SerializablePersonServiceTime> PersonServiceTimesToAdd
        {
            get { return personServiceTimesToAdd; }
            set { personServiceTimesToAdd = value; }
        }

        private List<SerializablePersonServiceTime> personServiceTimesToModify;
        public List<SerializablePersonServiceTime> PersonServiceTimesToModify
        {
            get { return personServiceTimesToModify; }
            set { personServiceTimesToModify = value; }
        }

        /// <summary>
        /// This starts the lists whose element types carry the MRV_ prefix. Each list defaults to
        /// null like the others.
        /// </summary>
        private List<SerializableMRV_FuelType> mRV_FuelTypesToAdd;
        public List<SerializableMRV_FuelType> MRV_FuelTypesToAdd
        {
            get { return mRV_FuelTypesToAdd; }
            set { mRV_FuelTypesToAdd = value; }
        }

        private List<SerializableMRV_FuelType> mRV_FuelTypesToModify;
        public List<SerializableMRV_FuelType> MRV_FuelTypesToModify
        {
            get { return mRV_FuelTypesToModify; }
            set { mRV_FuelTypesToModify = value; }
        }

        /// <summary>
        /// Fuel type ship records have an add list only, unlike MRV_FuelTypesToAdd and
        /// MRV_FuelTypesToModify.
        /// </summary>
        private List<SerializableMRV_FuelTypeShip> mRV_FuelTypeShipsToAdd;
        public List<SerializableMRV_FuelTypeShip> MRV_FuelTypeShipsToAdd
        {
            get { return mRV_FuelTypeShipsToAdd; }
            set { mRV_FuelTypeShipsToAdd = value; }
        }

        /// <summary>
        /// These are the MRV port add and modify lists.
        /// </summary>
        private List<SerializableMRV_Port> mRV_PortsToAdd;
        public List<SerializableMRV_Port> MRV_PortsToAdd
        {
            get { return mRV_PortsToAdd; }
            set { mRV_PortsToAdd = value; }
        }

        private List<SerializableMRV_Port> mRV_PortsToModify;
        public List<SerializableMRV_Port> MRV_PortsToModify
        {
            get { return mRV_PortsToModify; }
            set { mRV_PortsToModify = value; }
        }

        /// <summary>
        /// These are the MRV voyage add and modify lists. Voyage periods and fuel-type-per-period
        /// records follow in their own pairs.
        /// </summary>
        private List<SerializableMRV_Voyage> mRV_VoyagesToAdd;
        public List<SerializableMRV_Voyage> MRV_VoyagesToAdd
        {
            get { return mRV_VoyagesToAdd; }
            set { mRV_VoyagesToAdd = value; }
        }

        private List<SerializableMRV_Voyage> mRV_VoyagesToModify;
        public List<SerializableMRV_Voyage> MRV_VoyagesToModify
        {
            get { return mRV_VoyagesToModify; }
            set { mRV_VoyagesToModify = value; }
        }

        /// <summary>
        /// These are the MRV voyage period add and modify lists.
        /// </summary>
        private List<SerializableMRV_VoyagePeriod> mRV_VoyagePeriodsToAdd;
        public List<SerializableMRV_VoyagePeriod> MRV_VoyagePeriodsToAdd
        {
            get { return mRV_VoyagePeriodsToAdd; }
            set { mRV_VoyagePeriodsToAdd = value; }
        }

        private List<SerializableMRV_VoyagePeriod> mRV_VoyagePeriodsToModify;
        public List<SerializableMRV_VoyagePeriod> MRV_VoyagePeriodsToModify
        {
            get { return mRV_VoyagePeriodsToModify; }
            set { mRV_VoyagePeriodsToModify = value; }
        }

        /// <summary>
        /// These are the MRV fuel type voyage period add and modify lists.
        /// </summary>
        private List<SerializableMRV_FuelTypeVoyagePeriod> mRV_FuelTypeVoyagePeriodsToAdd;
        public List<SerializableMRV_FuelTypeVoyagePeriod> MRV_FuelTypeVoyagePeriodsToAdd
        {
            get { return mRV_FuelTypeVoyagePeriodsToAdd; }
            set { mRV_FuelTypeVoyagePeriodsToAdd = value; }
        }

        private List<SerializableMRV_FuelTypeVoyagePeriod> mRV_FuelTypeVoyagePeriodsToModify;
        public List<SerializableMRV_FuelTypeVoyagePeriod> MRV_FuelTypeVoyagePeriodsToModify
        {
            get { return mRV_FuelTypeVoyagePeriodsToModify; }
            set { mRV_FuelTypeVoyagePeriodsToModify = value; }
        }

        /// <summary>
        /// These are the MRV report emission source add and modify lists.
        /// </summary>
        private List<SerializableMRV_Report_EmissionSource> mRV_Report_EmissionSourcesToAdd;
        public List<SerializableMRV_Report_EmissionSource> MRV_Report_EmissionSourcesToAdd
        {
            get { return mRV_Report_EmissionSourcesToAdd; }
            set { mRV_Report_EmissionSourcesToAdd = value; }
        }

        private List<SerializableMRV_Report_EmissionSource> mRV_Report_EmissionSourcesToModify;
        public List<SerializableMRV_Report_EmissionSource> MRV_Report_EmissionSourcesToModify
        {
            get { return mRV_Report_EmissionSourcesToModify; }
            set { mRV_Report_EmissionSourcesToModify = value; }
        }

        /// <summary>
        /// This starts the lists whose element types carry the HSEQ_ prefix: inspectors, inspection
        /// names, inspections and observations, each in add and modify lists.
        /// </summary>
        private List<SerializableHSEQ_Inspector> hSEQ_InspectorsToAdd;
        public List<SerializableHSEQ_Inspector> HSEQ_InspectorsToAdd
        {
            get { return hSEQ_InspectorsToAdd; }
            set { hSEQ_InspectorsToAdd = value; }
        }

        private List<SerializableHSEQ_Inspector> hSEQ_InspectorsToModify;
        public List<SerializableHSEQ_Inspector> HSEQ_InspectorsToModify
        {
            get { return hSEQ_InspectorsToModify; }
            set { hSEQ_InspectorsToModify = value; }
        }

        /// <summary>
        /// These are the HSEQ inspection name add and modify lists.
        /// </summary>
        private List<SerializableHSEQ_InspectionName> hSEQ_InspectionNamesToAdd;
        public List<SerializableHSEQ_InspectionName> HSEQ_InspectionNamesToAdd
        {
            get { return hSEQ_InspectionNamesToAdd; }
            set { hSEQ_InspectionNamesToAdd = value; }
        }

        private List<SerializableHSEQ_InspectionName> hSEQ_InspectionNamesToModify;
        public List<SerializableHSEQ_InspectionName> HSEQ_InspectionNamesToModify
        {
            get { return hSEQ_InspectionNamesToModify; }
            set { hSEQ_InspectionNamesToModify = value; }
        }

        /// <summary>
        /// These are the HSEQ inspection add and modify lists, separate from the observation lists
        /// that follow.
        /// </summary>
        private List<SerializableHSEQ_Inspection> hSEQ_InspectionsToAdd;
        public List<SerializableHSEQ_Inspection> HSEQ_InspectionsToAdd
        {
            get { return hSEQ_InspectionsToAdd; }
            set { hSEQ_InspectionsToAdd = value; }
        }

        private List<SerializableHSEQ_Inspection> hSEQ_InspectionsToModify;
        public List<SerializableHSEQ_Inspection> HSEQ_InspectionsToModify
        {
            get { return hSEQ_InspectionsToModify; }
            set { hSEQ_InspectionsToModify = value; }
        }

        /// <summary>
        /// These are the HSEQ observation add and modify lists.
        /// </summary>
        private List<SerializableHSEQ_Observation> hSEQ_ObservationsToAdd;
        public List<SerializableHSEQ_Observation> HSEQ_ObservationsToAdd
        {
            get { return hSEQ_ObservationsToAdd; }
            set { hSEQ_ObservationsToAdd = value; }
        }

        private List<SerializableHSEQ_Observation> hSEQ_ObservationsToModify;
        public List<SerializableHSEQ_Observation> HSEQ_ObservationsToModify
        {
            get { return hSEQ_ObservationsToModify; }
            set { hSEQ_ObservationsToModify = value; }
        }

        /// <summary>
        /// These int counters are plain settable values with no link to any list, and they start at
        /// 0. For example, a package with three entries in MaterialCatalogueSectionsToAdd and this
        /// counter never set still reports 0 here.
        /// </summary>
        private int numberOfMaterialCatalogueSectionToAdd;
        public int NumberOfMaterialCatalogueSectionToAdd
        {
            get { return numberOfMaterialCatalogueSectionToAdd; }
            set { numberOfMaterialCatalogueSectionToAdd = value; }
        }

        /// <summary>
        /// This is the edit counterpart of the counter above. It is named ToEdit while the matching
        /// list is named ToModify.
        /// </summary>
        private int numberOfMaterialCatalogueSectionToEdit;
        public int NumberOfMaterialCatalogueSectionToEdit
        {
            get { return numberOfMaterialCatalogueSectionToEdit; }
            set { numberOfMaterialCatalogueSectionToEdit = value; }
        }

        /// <summary>
        /// This counter and the one after it pair with StoreSectionsToAdd and StoreSectionsToModify
        /// by name only; no code here computes them.
        /// </summary>
        private int numberOfStoreSectionToAdd;
        public int NumberOfStoreSectionToAdd
        {
            get { return numberOfStoreSectionToAdd; }
            set { numberOfStoreSectionToAdd = value; }
        }
        private int numberOfStoreSectionToEdit;
        public int NumberOfStoreSectionToEdit
        {
            get { return numberOfStoreSectionToEdit; }
            set { numberOfStoreSectionToEdit = value; }
        }

        /// <summary>
        /// This counter and NumberOfObjectToEdit pair with ObjectsBranchToAdd and ObjectsToModify
        /// by name only, and default to 0.
        /// </summary>
        private int numberOfObjectToAdd;
        public int NumberOfObjectToAdd
        {
            get { return numberOfObjectToAdd; }
            set { numberOfObjectToAdd = value; }
        }

        private int numberOfObjectToEdit;

        public int NumberOfObjectToEdit
        {
            get { return numberOfObjectToEdit; }
            set { numberOfObjectToEdit = value; }
        }

        /// <summary>
        /// This counter defaults to 0 and is not computed from JobHistoryRecordsToAdd; a caller has
        /// to assign it.
        /// </summary>
        private int numberOfJobHistoryRecordsToAdd;
        public int NumberOfJobHistoryRecordsToAdd
        {
            get { return numberOfJobHistoryRecordsToAdd; }
            set { numberOfJobHistoryRecordsToAdd = value; }
        }
        
    }
}
