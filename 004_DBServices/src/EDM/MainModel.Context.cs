/*
 * Gives typed access to the entity sets of the MainContext model container and to the stored
 * functions it declares. Each set has a backing field, a property that creates and caches an
 * ObjectSet for the set's string name on first read, and an AddTo method that queues a new entity
 * into that same set by name. Both paths meet in the context's change tracking, and SaveChanges on
 * the base context writes the queued entities out. The three constructors differ only in where the
 * connection comes from, and each turns on lazy loading. The closing methods wrap function
 * imports: they turn nullable arguments into typed ObjectParameters, pass caller-built output
 * parameters through unchanged, and call ExecuteFunction.
 */
namespace DBServices.EDM
{
    using System;
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    public partial class MainContext : ObjectContext
    {
        /// <summary>
        /// Backing field for the C_Responsibles property. It stays null until that property is
        /// first read. From then on it holds the one ObjectSet this context hands out for the set,
        /// so settings made on it, such as its MergeOption, persist across later reads.
        /// </summary>
        private ObjectSet<C_Responsible> _C_Responsibles;
        /// <summary>
        /// The iaa_ backing fields follow the same null-until-first-read rule. In this part of the
        /// class, only the matching property getter assigns each one, so a cached set lives as long
        /// as the context instance.
        /// </summary>
        private ObjectSet<iaa_AnswerCompany> _iaa_AnswerCompanies;
        private ObjectSet<iaa_AnswerFlotInner> _iaa_AnswerFlotInners;
        private ObjectSet<iaa_AnswerFlotOuter> _iaa_AnswerFlotOuters;
        /// <summary>
        /// The field name is the property name with a leading underscore, and the property name
        /// equals the entity set name string used in its getter and AddTo method. The compiler
        /// checks none of these links to the model, so a set renamed in the model but not here
        /// fails only at run time.
        /// </summary>
        private ObjectSet<iaa_InspCompany> _iaa_InspCompanies;
        private ObjectSet<iaa_Inspection> _iaa_Inspections;
        private ObjectSet<iaa_InspectionName> _iaa_InspectionNames;
        private ObjectSet<iaa_InspectionType> _iaa_InspectionTypes;
        private ObjectSet<iaa_Inspector> _iaa_Inspectors;
        private ObjectSet<iaa_InspFlotInner> _iaa_InspFlotInners;
        private ObjectSet<iaa_InspFlotOuter> _iaa_InspFlotOuters;
        private ObjectSet<iaa_ObservationType> _iaa_ObservationTypes;
        private ObjectSet<iaa_Question> _iaa_Questions;
        private ObjectSet<iaa_Questionnaire> _iaa_Questionnaires;
        private ObjectSet<iaa_QuestionnairePartition> _iaa_QuestionnairePartitions;
        private ObjectSet<iaa_Risk> _iaa_Risks;
        /// <summary>
        /// C_Settings and C_Ranks sit among the iaa_ fields but behave the same way. A field's
        /// position in this list has no effect, because each field is tied to its set only through
        /// the string passed in its getter.
        /// </summary>
        private ObjectSet<C_Setting> _C_Settings;
        private ObjectSet<C_Rank> _C_Ranks;
        /// <summary>
        /// The pms_ group starts here. As above, each field is written once, by its own getter, and
        /// then reused for the rest of the context's life.
        /// </summary>
        private ObjectSet<pms_Counter> _pms_Counters;
        private ObjectSet<pms_CounterLogRecord> _pms_CounterLogRecords;
        private ObjectSet<pms_Job> _pms_Jobs;
        private ObjectSet<pms_Job_File> _pms_Job_Files;
        private ObjectSet<pms_Job_Spare> _pms_Job_Spares;
        private ObjectSet<pms_Object> _pms_Objects;
        private ObjectSet<pms_Object_Spare> _pms_Object_Spares;
        private ObjectSet<pms_Partition> _pms_Partitions;
        private ObjectSet<pms_ProposeItem> _pms_ProposeItems;
        private ObjectSet<pms_Spare_File> _pms_Spare_Files;
        private ObjectSet<pms_Template> _pms_Templates;
        private ObjectSet<pms_TJob> _pms_TJobs;
        private ObjectSet<pms_TJob_File> _pms_TJob_Files;
        private ObjectSet<pms_TJob_Spare> _pms_TJob_Spares;
        private ObjectSet<pms_TObject> _pms_TObjects;
        private ObjectSet<pms_TObject_Spare> _pms_TObject_Spares;
        private ObjectSet<pms_MaterialCatalogue> _pms_MaterialCatalogues;
        private ObjectSet<pms_MaterialCatalogueSection> _pms_MaterialCatalogueSections;
        private ObjectSet<pms_TObject_File> _pms_TObject_Files;
        /// <summary>
        /// The set name ends in "OldCopies" while the entity type is pms_Object_OldCopy. The
        /// strings passed to CreateObjectSet and AddObject must use the set name, not the type
        /// name.
        /// </summary>
        private ObjectSet<pms_Object_OldCopy> _pms_Object_OldCopies;
        private ObjectSet<pms_User_Partition> _pms_User_Partitions;
        private ObjectSet<C_Person> _C_Persons;
        private ObjectSet<pms_JobType> _pms_JobTypes;
        private ObjectSet<pms_CounterType> _pms_CounterTypes;
        private ObjectSet<pms_Object_Counter> _pms_Object_Counters;
        private ObjectSet<pms_JobPeriod> _pms_JobPeriods;
        private ObjectSet<pms_TJobPeriod> _pms_TJobPeriods;
        private ObjectSet<pms_Job_OldCopy> _pms_Job_OldCopies;
        private ObjectSet<pms_Object_File> _pms_Object_Files;
        private ObjectSet<pms_FileInfo_Ship> _pms_FileInfo_Ships;
        private ObjectSet<pms_SpareLib> _pms_SpareLibs;
        private ObjectSet<pms_SpareLib_OldCopy> _pms_SpareLib_OldCopies;
        private ObjectSet<pms_SpareLib_File> _pms_SpareLib_Files;
        private ObjectSet<pms_Spare_Ship> _pms_Spare_Ships;
        private ObjectSet<pms_StoreItem> _pms_StoreItems;
        private ObjectSet<pms_JobHistoryCounterRecord> _pms_JobHistoryCounterRecords;
        private ObjectSet<pms_JobHistoryRecord> _pms_JobHistoryRecords;
        private ObjectSet<pms_JobPlan> _pms_JobPlans;
        private ObjectSet<pms_StoreSection> _pms_StoreSections;
        private ObjectSet<pms_StoreLocation> _pms_StoreLocations;
        private ObjectSet<pms_StoreReserve> _pms_StoreReserves;
        private ObjectSet<pms_StoreReserveForJobPlan> _pms_StoreReserveForJobPlans;
        private ObjectSet<pms_StoreInventoryRecord> _pms_StoreInventoryRecords;
        private ObjectSet<pms_JobHistoryRecord_File> _pms_JobHistoryRecord_Files;
        private ObjectSet<pms_FileInfoManagedByShip> _pms_FileInfoManagedByShips;
        private ObjectSet<pms_FileManagedByShip> _pms_FileManagedByShips;
        /// <summary>
        /// The set names pms_Accesses and iaa_Accesses are irregular plurals of pms_Access and
        /// iaa_Access. They must be spelled exactly as the container declares them.
        /// </summary>
        private ObjectSet<pms_Access> _pms_Accesses;
        private ObjectSet<iaa_Access> _iaa_Accesses;
        private ObjectSet<C_ChangeInfo> _C_ChangeInfos;
        /// <summary>
        /// The ch_ fields use the same lazy caching as every other field here. Their sets are
        /// exposed through internal properties further down.
        /// </summary>
        private ObjectSet<ch_Mode> _ch_Modes;
        private ObjectSet<ch_ModeUsedInDay> _ch_ModeUsedInDays;
        private ObjectSet<ch_PersonGraph> _ch_PersonGraphs;
        private ObjectSet<ch_PersonTerm> _ch_PersonTerms;
        private ObjectSet<ch_RankGraph> _ch_RankGraphs;
        private ObjectSet<ch_RankShedule> _ch_RankShedules;
        private ObjectSet<pms_FileLib> _pms_FileLibs;
        private ObjectSet<pms_FileLibInfo> _pms_FileLibInfos;
        private ObjectSet<pms_JobPeriod_OldCopy> _pms_JobPeriod_OldCopies;
        private ObjectSet<pms_TGroup> _pms_TGroups;
        private ObjectSet<pms_RequisitionDepartment> _pms_RequisitionDepartments;
        private ObjectSet<pms_RequisitionType> _pms_RequisitionTypes;
        private ObjectSet<pms_SpareOrderItem> _pms_SpareOrderItems;
        private ObjectSet<pms_SpareOrderItem_InnerInfo> _pms_SpareOrderItem_InnerInfos;
        private ObjectSet<pms_JobStatisticSetting> _pms_JobStatisticSettings;
        private ObjectSet<pms_Requisition> _pms_Requisitions;
        private ObjectSet<pms_Requisition_InnerInfo> _pms_Requisition_InnerInfos;
        private ObjectSet<pms_JobOrderItem> _pms_JobOrderItems;
        private ObjectSet<pms_JobOrderItem_InnerInfo> _pms_JobOrderItem_InnerInfos;
        private ObjectSet<pms_CompanySetting> _pms_CompanySettings;
        private ObjectSet<C_ShipSetting> _C_ShipSettings;
        private ObjectSet<pms_SpareManufacturerCatalog> _pms_SpareManufacturerCatalogs;
        private ObjectSet<pms_RequisitionDestination> _pms_RequisitionDestinations;
        /// <summary>
        /// The fields from pms_JobPeriod_OldCopies down back public properties, unlike the earlier
        /// internal ones. Their caching is identical.
        /// </summary>
        private ObjectSet<pms_File> _pms_Files;
        private ObjectSet<pms_FileInfo> _pms_FileInfos;
        private ObjectSet<pms_Requisition_File> _pms_Requisition_Files;
        private ObjectSet<pms_JobOrderItem_File> _pms_JobOrderItem_Files;
        private ObjectSet<pms_SpareOrderItem_File> _pms_SpareOrderItem_Files;
        private ObjectSet<pms_CompanySetting_LogoFile> _pms_CompanySetting_LogoFiles;
        private ObjectSet<pms_FileDataExportInfo> _pms_FileDataExportInfos;

        /// <summary>
        /// Parameterless constructor. The "name=MainContext" form tells the base to read a
        /// connection string named MainContext from the application configuration, and the lookup
        /// fails if no such entry exists. The second argument sets the default container, so the
        /// unqualified set names used throughout this class resolve against MainContext.
        /// </summary>
        public MainContext()
            : base("name=MainContext", "MainContext")
        {
            // With lazy loading on, reading a navigation property on an entity tracked by this
            // context fetches the related rows on first access. That needs the context to be
            // undisposed at that moment. It also issues one query per entity when done in a loop,
            // unless the related data was loaded with Include first.
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Accepts either a full entity connection string, carrying metadata, provider and provider
        /// connection string, or the "name=..." form. A bare provider connection string is not
        /// enough, because the context needs the model mappings to resolve the set names used
        /// below.
        /// </summary>
        public MainContext(string connectionString)
            : base(connectionString, "MainContext")
        {
            // The constructors do not chain to one another, so each sets lazy loading on its own.
            // A new constructor must repeat this line. Without it, unloaded navigation references
            // stay null and collections stay empty unless they are loaded explicitly.
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Lets a caller supply an EntityConnection it has already built, with MainContext again as
        /// the default container. All queries, ExecuteFunction calls and SaveChanges on this
        /// context then go through that connection.
        /// </summary>
        public MainContext(EntityConnection connection)
            : base(connection, "MainContext")
        {
            // With lazy loading on, related rows that are fetched on demand also travel over the
            // supplied connection. It must still be usable whenever a navigation property is first
            // read.
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// On first read, the field is null, so the getter calls CreateObjectSet with
        /// "C_Responsibles", stores the result and returns it. On the second read, the field is
        /// non-null and the same instance is returned without any lookup.
        /// </summary>
        internal ObjectSet<C_Responsible> C_Responsibles
        {
            // The parenthesised assignment evaluates to the value it assigns, which lets one
            // expression both fill the cache and return it.
            get { return _C_Responsibles  ?? (_C_Responsibles = CreateObjectSet<C_Responsible>("C_Responsibles")); }
        }

        /// <summary>
        /// Internal, so only code in this assembly can query iaa_AnswerCompanies through this
        /// property. AddToiaa_AnswerCompanies further down is public, so other assemblies can still
        /// insert into the set.
        /// </summary>
        internal ObjectSet<iaa_AnswerCompany> iaa_AnswerCompanies
        {
            get { return _iaa_AnswerCompanies  ?? (_iaa_AnswerCompanies = CreateObjectSet<iaa_AnswerCompany>("iaa_AnswerCompanies")); }
        }

        internal ObjectSet<iaa_AnswerFlotInner> iaa_AnswerFlotInners
        {
            get { return _iaa_AnswerFlotInners  ?? (_iaa_AnswerFlotInners = CreateObjectSet<iaa_AnswerFlotInner>("iaa_AnswerFlotInners")); }
        }

        internal ObjectSet<iaa_AnswerFlotOuter> iaa_AnswerFlotOuters
        {
            get { return _iaa_AnswerFlotOuters  ?? (_iaa_AnswerFlotOuters = CreateObjectSet<iaa_AnswerFlotOuter>("iaa_AnswerFlotOuters")); }
        }

        internal ObjectSet<iaa_InspCompany> iaa_InspCompanies
        {
            get { return _iaa_InspCompanies  ?? (_iaa_InspCompanies = CreateObjectSet<iaa_InspCompany>("iaa_InspCompanies")); }
        }

        /// <summary>
        /// Reading this property does not touch the database. A query runs only when the returned
        /// set, or a LINQ query built on it, is enumerated.
        /// </summary>
        internal ObjectSet<iaa_Inspection> iaa_Inspections
        {
            get { return _iaa_Inspections  ?? (_iaa_Inspections = CreateObjectSet<iaa_Inspection>("iaa_Inspections")); }
        }

        internal ObjectSet<iaa_InspectionName> iaa_InspectionNames
        {
            get { return _iaa_InspectionNames  ?? (_iaa_InspectionNames = CreateObjectSet<iaa_InspectionName>("iaa_InspectionNames")); }
        }

        internal ObjectSet<iaa_InspectionType> iaa_InspectionTypes
        {
            get { return _iaa_InspectionTypes  ?? (_iaa_InspectionTypes = CreateObjectSet<iaa_InspectionType>("iaa_InspectionTypes")); }
        }

        internal ObjectSet<iaa_Inspector> iaa_Inspectors
        {
            get { return _iaa_Inspectors  ?? (_iaa_Inspectors = CreateObjectSet<iaa_Inspector>("iaa_Inspectors")); }
        }

        internal ObjectSet<iaa_InspFlotInner> iaa_InspFlotInners
        {
            get { return _iaa_InspFlotInners  ?? (_iaa_InspFlotInners = CreateObjectSet<iaa_InspFlotInner>("iaa_InspFlotInners")); }
        }

        internal ObjectSet<iaa_InspFlotOuter> iaa_InspFlotOuters
        {
            get { return _iaa_InspFlotOuters  ?? (_iaa_InspFlotOuters = CreateObjectSet<iaa_InspFlotOuter>("iaa_InspFlotOuters")); }
        }

        internal ObjectSet<iaa_ObservationType> iaa_ObservationTypes
        {
            get { return _iaa_ObservationTypes  ?? (_iaa_ObservationTypes = CreateObjectSet<iaa_ObservationType>("iaa_ObservationTypes")); }
        }

        /// <summary>
        /// Queries on the set return entities tracked by this context. Under the default AppendOnly
        /// merge option, a row already loaded comes back as the same instance with its current
        /// in-memory values, not fresh store values.
        /// </summary>
        internal ObjectSet<iaa_Question> iaa_Questions
        {
            get { return _iaa_Questions  ?? (_iaa_Questions = CreateObjectSet<iaa_Question>("iaa_Questions")); }
        }

        internal ObjectSet<iaa_Questionnaire> iaa_Questionnaires
        {
            get { return _iaa_Questionnaires  ?? (_iaa_Questionnaires = CreateObjectSet<iaa_Questionnaire>("iaa_Questionnaires")); }
        }

        internal ObjectSet<iaa_QuestionnairePartition> iaa_QuestionnairePartitions
        {
            get { return _iaa_QuestionnairePartitions  ?? (_iaa_QuestionnairePartitions = CreateObjectSet<iaa_QuestionnairePartition>("iaa_QuestionnairePartitions")); }
        }

        internal ObjectSet<iaa_Risk> iaa_Risks
        {
            get { return _iaa_Risks  ?? (_iaa_Risks = CreateObjectSet<iaa_Risk>("iaa_Risks")); }
        }

        internal ObjectSet<C_Setting> C_Settings
        {
            get { return _C_Settings  ?? (_C_Settings = CreateObjectSet<C_Setting>("C_Settings")); }
        }

        internal ObjectSet<C_Rank> C_Ranks
        {
            get { return _C_Ranks  ?? (_C_Ranks = CreateObjectSet<C_Rank>("C_Ranks")); }
        }

        /// <summary>
        /// The set is created against this context, so entities attached through it and entities
        /// added through AddTopms_Counters land in the same ObjectStateManager and are saved
        /// together.
        /// </summary>
        internal ObjectSet<pms_Counter> pms_Counters
        {
            get { return _pms_Counters  ?? (_pms_Counters = CreateObjectSet<pms_Counter>("pms_Counters")); }
        }

        internal ObjectSet<pms_CounterLogRecord> pms_CounterLogRecords
        {
            get { return _pms_CounterLogRecords  ?? (_pms_CounterLogRecords = CreateObjectSet<pms_CounterLogRecord>("pms_CounterLogRecords")); }
        }

        /// <summary>
        /// ObjectSet has its own AddObject, DeleteObject and Attach. A caller holding this property
        /// can add a job without AddTopms_Jobs, and both routes put the entity into the Added state
        /// for the "pms_Jobs" set.
        /// </summary>
        internal ObjectSet<pms_Job> pms_Jobs
        {
            get { return _pms_Jobs  ?? (_pms_Jobs = CreateObjectSet<pms_Job>("pms_Jobs")); }
        }

        internal ObjectSet<pms_Job_File> pms_Job_Files
        {
            get { return _pms_Job_Files  ?? (_pms_Job_Files = CreateObjectSet<pms_Job_File>("pms_Job_Files")); }
        }

        internal ObjectSet<pms_Job_Spare> pms_Job_Spares
        {
            get { return _pms_Job_Spares  ?? (_pms_Job_Spares = CreateObjectSet<pms_Job_Spare>("pms_Job_Spares")); }
        }

        /// <summary>
        /// Calling DeleteObject on this set only marks the entity Deleted. The row is removed when
        /// SaveChanges runs, and discarding the context before that drops the change.
        /// </summary>
        internal ObjectSet<pms_Object> pms_Objects
        {
            get { return _pms_Objects  ?? (_pms_Objects = CreateObjectSet<pms_Object>("pms_Objects")); }
        }

        internal ObjectSet<pms_Object_Spare> pms_Object_Spares
        {
            get { return _pms_Object_Spares  ?? (_pms_Object_Spares = CreateObjectSet<pms_Object_Spare>("pms_Object_Spares")); }
        }

        internal ObjectSet<pms_Partition> pms_Partitions
        {
            get { return _pms_Partitions  ?? (_pms_Partitions = CreateObjectSet<pms_Partition>("pms_Partitions")); }
        }

        internal ObjectSet<pms_ProposeItem> pms_ProposeItems
        {
            get { return _pms_ProposeItems  ?? (_pms_ProposeItems = CreateObjectSet<pms_ProposeItem>("pms_ProposeItems")); }
        }

        internal ObjectSet<pms_Spare_File> pms_Spare_Files
        {
            get { return _pms_Spare_Files  ?? (_pms_Spare_Files = CreateObjectSet<pms_Spare_File>("pms_Spare_Files")); }
        }

        internal ObjectSet<pms_Template> pms_Templates
        {
            get { return _pms_Templates  ?? (_pms_Templates = CreateObjectSet<pms_Template>("pms_Templates")); }
        }

        internal ObjectSet<pms_TJob> pms_TJobs
        {
            get { return _pms_TJobs  ?? (_pms_TJobs = CreateObjectSet<pms_TJob>("pms_TJobs")); }
        }

        internal ObjectSet<pms_TJob_File> pms_TJob_Files
        {
            get { return _pms_TJob_Files  ?? (_pms_TJob_Files = CreateObjectSet<pms_TJob_File>("pms_TJob_Files")); }
        }

        internal ObjectSet<pms_TJob_Spare> pms_TJob_Spares
        {
            get { return _pms_TJob_Spares  ?? (_pms_TJob_Spares = CreateObjectSet<pms_TJob_Spare>("pms_TJob_Spares")); }
        }

        internal ObjectSet<pms_TObject> pms_TObjects
        {
            get { return _pms_TObjects  ?? (_pms_TObjects = CreateObjectSet<pms_TObject>("pms_TObjects")); }
        }

        internal ObjectSet<pms_TObject_Spare> pms_TObject_Spares
        {
            get { return _pms_TObject_Spares  ?? (_pms_TObject_Spares = CreateObjectSet<pms_TObject_Spare>("pms_TObject_Spares")); }
        }

        internal ObjectSet<pms_MaterialCatalogue> pms_MaterialCatalogues
        {
            get { return _pms_MaterialCatalogues  ?? (_pms_MaterialCatalogues = CreateObjectSet<pms_MaterialCatalogue>("pms_MaterialCatalogues")); }
        }

        internal ObjectSet<pms_MaterialCatalogueSection> pms_MaterialCatalogueSections
        {
            get { return _pms_MaterialCatalogueSections  ?? (_pms_MaterialCatalogueSections = CreateObjectSet<pms_MaterialCatalogueSection>("pms_MaterialCatalogueSections")); }
        }

        internal ObjectSet<pms_TObject_File> pms_TObject_Files
        {
            get { return _pms_TObject_Files  ?? (_pms_TObject_Files = CreateObjectSet<pms_TObject_File>("pms_TObject_Files")); }
        }

        /// <summary>
        /// The getter passes the plural set name "pms_Object_OldCopies". Passing the type name
        /// instead would fail, because no set of that name exists in the container.
        /// </summary>
        internal ObjectSet<pms_Object_OldCopy> pms_Object_OldCopies
        {
            get { return _pms_Object_OldCopies  ?? (_pms_Object_OldCopies = CreateObjectSet<pms_Object_OldCopy>("pms_Object_OldCopies")); }
        }

        internal ObjectSet<pms_User_Partition> pms_User_Partitions
        {
            get { return _pms_User_Partitions  ?? (_pms_User_Partitions = CreateObjectSet<pms_User_Partition>("pms_User_Partitions")); }
        }

        internal ObjectSet<C_Person> C_Persons
        {
            get { return _C_Persons  ?? (_C_Persons = CreateObjectSet<C_Person>("C_Persons")); }
        }

        internal ObjectSet<pms_JobType> pms_JobTypes
        {
            get { return _pms_JobTypes  ?? (_pms_JobTypes = CreateObjectSet<pms_JobType>("pms_JobTypes")); }
        }

        internal ObjectSet<pms_CounterType> pms_CounterTypes
        {
            get { return _pms_CounterTypes  ?? (_pms_CounterTypes = CreateObjectSet<pms_CounterType>("pms_CounterTypes")); }
        }

        internal ObjectSet<pms_Object_Counter> pms_Object_Counters
        {
            get { return _pms_Object_Counters  ?? (_pms_Object_Counters = CreateObjectSet<pms_Object_Counter>("pms_Object_Counters")); }
        }

        /// <summary>
        /// Like the others, this getter does no filtering. Every query built on pms_JobPeriods
        /// starts from the whole set, and any restriction must be added by the caller.
        /// </summary>
        internal ObjectSet<pms_JobPeriod> pms_JobPeriods
        {
            get { return _pms_JobPeriods  ?? (_pms_JobPeriods = CreateObjectSet<pms_JobPeriod>("pms_JobPeriods")); }
        }

        internal ObjectSet<pms_TJobPeriod> pms_TJobPeriods
        {
            get { return _pms_TJobPeriods  ?? (_pms_TJobPeriods = CreateObjectSet<pms_TJobPeriod>("pms_TJobPeriods")); }
        }

        internal ObjectSet<pms_Job_OldCopy> pms_Job_OldCopies
        {
            get { return _pms_Job_OldCopies  ?? (_pms_Job_OldCopies = CreateObjectSet<pms_Job_OldCopy>("pms_Job_OldCopies")); }
        }

        internal ObjectSet<pms_Object_File> pms_Object_Files
        {
            get { return _pms_Object_Files  ?? (_pms_Object_Files = CreateObjectSet<pms_Object_File>("pms_Object_Files")); }
        }

        internal ObjectSet<pms_FileInfo_Ship> pms_FileInfo_Ships
        {
            get { return _pms_FileInfo_Ships  ?? (_pms_FileInfo_Ships = CreateObjectSet<pms_FileInfo_Ship>("pms_FileInfo_Ships")); }
        }

        internal ObjectSet<pms_SpareLib> pms_SpareLibs
        {
            get { return _pms_SpareLibs  ?? (_pms_SpareLibs = CreateObjectSet<pms_SpareLib>("pms_SpareLibs")); }
        }

        internal ObjectSet<pms_SpareLib_OldCopy> pms_SpareLib_OldCopies
        {
            get { return _pms_SpareLib_OldCopies  ?? (_pms_SpareLib_OldCopies = CreateObjectSet<pms_SpareLib_OldCopy>("pms_SpareLib_OldCopies")); }
        }

        internal ObjectSet<pms_SpareLib_File> pms_SpareLib_Files
        {
            get { return _pms_SpareLib_Files  ?? (_pms_SpareLib_Files = CreateObjectSet<pms_SpareLib_File>("pms_SpareLib_Files")); }
        }

        internal ObjectSet<pms_Spare_Ship> pms_Spare_Ships
        {
            get { return _pms_Spare_Ships  ?? (_pms_Spare_Ships = CreateObjectSet<pms_Spare_Ship>("pms_Spare_Ships")); }
        }

        /// <summary>
        /// The ExecuteFunction wrappers at the end of the class run in the database, not through
        /// tracked entities. If one of them changes rows of this set, store items already loaded
        /// here keep their old values until they are re-queried with MergeOption.OverwriteChanges
        /// or refreshed.
        /// </summary>
        internal ObjectSet<pms_StoreItem> pms_StoreItems
        {
            get { return _pms_StoreItems  ?? (_pms_StoreItems = CreateObjectSet<pms_StoreItem>("pms_StoreItems")); }
        }

        internal ObjectSet<pms_JobHistoryCounterRecord> pms_JobHistoryCounterRecords
        {
            get { return _pms_JobHistoryCounterRecords  ?? (_pms_JobHistoryCounterRecords = CreateObjectSet<pms_JobHistoryCounterRecord>("pms_JobHistoryCounterRecords")); }
        }

        internal ObjectSet<pms_JobHistoryRecord> pms_JobHistoryRecords
        {
            get { return _pms_JobHistoryRecords  ?? (_pms_JobHistoryRecords = CreateObjectSet<pms_JobHistoryRecord>("pms_JobHistoryRecords")); }
        }

        /// <summary>
        /// The cache is per context instance. Two MainContext objects each build their own
        /// pms_JobPlans set, and they track entities independently.
        /// </summary>
        internal ObjectSet<pms_JobPlan> pms_JobPlans
        {
            get { return _pms_JobPlans  ?? (_pms_JobPlans = CreateObjectSet<pms_JobPlan>("pms_JobPlans")); }
        }

        internal ObjectSet<pms_StoreSection> pms_StoreSections
        {
            get { return _pms_StoreSections  ?? (_pms_StoreSections = CreateObjectSet<pms_StoreSection>("pms_StoreSections")); }
        }

        internal ObjectSet<pms_StoreLocation> pms_StoreLocations
        {
            get { return _pms_StoreLocations  ?? (_pms_StoreLocations = CreateObjectSet<pms_StoreLocation>("pms_StoreLocations")); }
        }

        /// <summary>
        /// Internal visibility applies to the set accessor only. The entity type itself and the
        /// public AddTopms_StoreReserves method are not restricted by it.
        /// </summary>
        internal ObjectSet<pms_StoreReserve> pms_StoreReserves
        {
            get { return _pms_StoreReserves  ?? (_pms_StoreReserves = CreateObjectSet<pms_StoreReserve>("pms_StoreReserves")); }
        }

        internal ObjectSet<pms_StoreReserveForJobPlan> pms_StoreReserveForJobPlans
        {
            get { return _pms_StoreReserveForJobPlans  ?? (_pms_StoreReserveForJobPlans = CreateObjectSet<pms_StoreReserveForJobPlan>("pms_StoreReserveForJobPlans")); }
        }

        internal ObjectSet<pms_StoreInventoryRecord> pms_StoreInventoryRecords
        {
            get { return _pms_StoreInventoryRecords  ?? (_pms_StoreInventoryRecords = CreateObjectSet<pms_StoreInventoryRecord>("pms_StoreInventoryRecords")); }
        }

        internal ObjectSet<pms_JobHistoryRecord_File> pms_JobHistoryRecord_Files
        {
            get { return _pms_JobHistoryRecord_Files  ?? (_pms_JobHistoryRecord_Files = CreateObjectSet<pms_JobHistoryRecord_File>("pms_JobHistoryRecord_Files")); }
        }

        internal ObjectSet<pms_FileInfoManagedByShip> pms_FileInfoManagedByShips
        {
            get { return _pms_FileInfoManagedByShips  ?? (_pms_FileInfoManagedByShips = CreateObjectSet<pms_FileInfoManagedByShip>("pms_FileInfoManagedByShips")); }
        }

        internal ObjectSet<pms_FileManagedByShip> pms_FileManagedByShips
        {
            get { return _pms_FileManagedByShips  ?? (_pms_FileManagedByShips = CreateObjectSet<pms_FileManagedByShip>("pms_FileManagedByShips")); }
        }

        /// <summary>
        /// As with the field, the string here is the irregular plural "pms_Accesses", and it must
        /// match the container's set name character for character.
        /// </summary>
        internal ObjectSet<pms_Access> pms_Accesses
        {
            get { return _pms_Accesses  ?? (_pms_Accesses = CreateObjectSet<pms_Access>("pms_Accesses")); }
        }

        internal ObjectSet<iaa_Access> iaa_Accesses
        {
            get { return _iaa_Accesses  ?? (_iaa_Accesses = CreateObjectSet<iaa_Access>("iaa_Accesses")); }
        }

        internal ObjectSet<C_ChangeInfo> C_ChangeInfos
        {
            get { return _C_ChangeInfos  ?? (_C_ChangeInfos = CreateObjectSet<C_ChangeInfo>("C_ChangeInfos")); }
        }

        /// <summary>
        /// The ch_ properties below are internal as well. Code outside this assembly reaches these
        /// sets only through the public AddTo methods.
        /// </summary>
        internal ObjectSet<ch_Mode> ch_Modes
        {
            get { return _ch_Modes  ?? (_ch_Modes = CreateObjectSet<ch_Mode>("ch_Modes")); }
        }



        /// <summary>
        /// The blank lines around this property have no effect. Each property stands alone, linked
        /// to its field and set name only by the code in its getter.
        /// </summary>
        internal ObjectSet<ch_ModeUsedInDay> ch_ModeUsedInDays
        {
            get { return _ch_ModeUsedInDays  ?? (_ch_ModeUsedInDays = CreateObjectSet<ch_ModeUsedInDay>("ch_ModeUsedInDays")); }
        }


        internal ObjectSet<ch_PersonGraph> ch_PersonGraphs
        {
            get { return _ch_PersonGraphs  ?? (_ch_PersonGraphs = CreateObjectSet<ch_PersonGraph>("ch_PersonGraphs")); }
        }

        internal ObjectSet<ch_PersonTerm> ch_PersonTerms
        {
            get { return _ch_PersonTerms  ?? (_ch_PersonTerms = CreateObjectSet<ch_PersonTerm>("ch_PersonTerms")); }
        }

        internal ObjectSet<ch_RankGraph> ch_RankGraphs
        {
            get { return _ch_RankGraphs  ?? (_ch_RankGraphs = CreateObjectSet<ch_RankGraph>("ch_RankGraphs")); }
        }

        internal ObjectSet<ch_RankShedule> ch_RankShedules
        {
            get { return _ch_RankShedules  ?? (_ch_RankShedules = CreateObjectSet<ch_RankShedule>("ch_RankShedules")); }
        }

        /// <summary>
        /// The set is created lazily like the rest, so a misspelt set name here would fail only on
        /// the first read of pms_FileLibs, not when the context is constructed.
        /// </summary>
        internal ObjectSet<pms_FileLib> pms_FileLibs
        {
            get { return _pms_FileLibs  ?? (_pms_FileLibs = CreateObjectSet<pms_FileLib>("pms_FileLibs")); }
        }

        internal ObjectSet<pms_FileLibInfo> pms_FileLibInfos
        {
            get { return _pms_FileLibInfos  ?? (_pms_FileLibInfos = CreateObjectSet<pms_FileLibInfo>("pms_FileLibInfos")); }
        }

        /// <summary>
        /// This is the first public set. From here to the end of the property list, other
        /// assemblies can query and change these sets directly, not only insert through AddTo.
        /// </summary>
        public ObjectSet<pms_JobPeriod_OldCopy> pms_JobPeriod_OldCopies
        {
            get { return _pms_JobPeriod_OldCopies  ?? (_pms_JobPeriod_OldCopies = CreateObjectSet<pms_JobPeriod_OldCopy>("pms_JobPeriod_OldCopies")); }
        }






        /// <summary>
        /// Public, and cached in the same way. A caller that keeps a reference to the returned set
        /// may use it only while this context is alive.
        /// </summary>
        public ObjectSet<pms_TGroup> pms_TGroups
        {
            get { return _pms_TGroups  ?? (_pms_TGroups = CreateObjectSet<pms_TGroup>("pms_TGroups")); }
        }

        public ObjectSet<pms_RequisitionDepartment> pms_RequisitionDepartments
        {
            get { return _pms_RequisitionDepartments  ?? (_pms_RequisitionDepartments = CreateObjectSet<pms_RequisitionDepartment>("pms_RequisitionDepartments")); }
        }

        public ObjectSet<pms_RequisitionType> pms_RequisitionTypes
        {
            get { return _pms_RequisitionTypes  ?? (_pms_RequisitionTypes = CreateObjectSet<pms_RequisitionType>("pms_RequisitionTypes")); }
        }

        public ObjectSet<pms_SpareOrderItem> pms_SpareOrderItems
        {
            get { return _pms_SpareOrderItems  ?? (_pms_SpareOrderItems = CreateObjectSet<pms_SpareOrderItem>("pms_SpareOrderItems")); }
        }

        public ObjectSet<pms_SpareOrderItem_InnerInfo> pms_SpareOrderItem_InnerInfos
        {
            get { return _pms_SpareOrderItem_InnerInfos  ?? (_pms_SpareOrderItem_InnerInfos = CreateObjectSet<pms_SpareOrderItem_InnerInfo>("pms_SpareOrderItem_InnerInfos")); }
        }

        public ObjectSet<pms_JobStatisticSetting> pms_JobStatisticSettings
        {
            get { return _pms_JobStatisticSettings  ?? (_pms_JobStatisticSettings = CreateObjectSet<pms_JobStatisticSetting>("pms_JobStatisticSettings")); }
        }

        /// <summary>
        /// Queries composed on this public set from another assembly still run inside this context.
        /// Any entities they return are tracked here and saved by this context's SaveChanges.
        /// </summary>
        public ObjectSet<pms_Requisition> pms_Requisitions
        {
            get { return _pms_Requisitions  ?? (_pms_Requisitions = CreateObjectSet<pms_Requisition>("pms_Requisitions")); }
        }

        public ObjectSet<pms_Requisition_InnerInfo> pms_Requisition_InnerInfos
        {
            get { return _pms_Requisition_InnerInfos  ?? (_pms_Requisition_InnerInfos = CreateObjectSet<pms_Requisition_InnerInfo>("pms_Requisition_InnerInfos")); }
        }

        public ObjectSet<pms_JobOrderItem> pms_JobOrderItems
        {
            get { return _pms_JobOrderItems  ?? (_pms_JobOrderItems = CreateObjectSet<pms_JobOrderItem>("pms_JobOrderItems")); }
        }

        public ObjectSet<pms_JobOrderItem_InnerInfo> pms_JobOrderItem_InnerInfos
        {
            get { return _pms_JobOrderItem_InnerInfos  ?? (_pms_JobOrderItem_InnerInfos = CreateObjectSet<pms_JobOrderItem_InnerInfo>("pms_JobOrderItem_InnerInfos")); }
        }

        public ObjectSet<pms_CompanySetting> pms_CompanySettings
        {
            get { return _pms_CompanySettings  ?? (_pms_CompanySettings = CreateObjectSet<pms_CompanySetting>("pms_CompanySettings")); }
        }

        public ObjectSet<C_ShipSetting> C_ShipSettings
        {
            get { return _C_ShipSettings  ?? (_C_ShipSettings = CreateObjectSet<C_ShipSetting>("C_ShipSettings")); }
        }

        public ObjectSet<pms_SpareManufacturerCatalog> pms_SpareManufacturerCatalogs
        {
            get { return _pms_SpareManufacturerCatalogs  ?? (_pms_SpareManufacturerCatalogs = CreateObjectSet<pms_SpareManufacturerCatalog>("pms_SpareManufacturerCatalogs")); }
        }

        public ObjectSet<pms_RequisitionDestination> pms_RequisitionDestinations
        {
            get { return _pms_RequisitionDestinations  ?? (_pms_RequisitionDestinations = CreateObjectSet<pms_RequisitionDestination>("pms_RequisitionDestinations")); }
        }

        /// <summary>
        /// The set name "pms_Files" differs from "pms_FileInfos", "pms_FileLibs" and the several
        /// "_Files" sets above by only a few characters. Each getter must keep its own exact
        /// string.
        /// </summary>
        public ObjectSet<pms_File> pms_Files
        {
            get { return _pms_Files  ?? (_pms_Files = CreateObjectSet<pms_File>("pms_Files")); }
        }

        public ObjectSet<pms_FileInfo> pms_FileInfos
        {
            get { return _pms_FileInfos  ?? (_pms_FileInfos = CreateObjectSet<pms_FileInfo>("pms_FileInfos")); }
        }

        public ObjectSet<pms_Requisition_File> pms_Requisition_Files
        {
            get { return _pms_Requisition_Files  ?? (_pms_Requisition_Files = CreateObjectSet<pms_Requisition_File>("pms_Requisition_Files")); }
        }





        /// <summary>
        /// Public and lazily cached like its neighbours. The blank lines above it carry no meaning.
        /// </summary>
        public ObjectSet<pms_JobOrderItem_File> pms_JobOrderItem_Files
        {
            get { return _pms_JobOrderItem_Files  ?? (_pms_JobOrderItem_Files = CreateObjectSet<pms_JobOrderItem_File>("pms_JobOrderItem_Files")); }
        }

        public ObjectSet<pms_SpareOrderItem_File> pms_SpareOrderItem_Files
        {
            get { return _pms_SpareOrderItem_Files  ?? (_pms_SpareOrderItem_Files = CreateObjectSet<pms_SpareOrderItem_File>("pms_SpareOrderItem_Files")); }
        }



        public ObjectSet<pms_CompanySetting_LogoFile> pms_CompanySetting_LogoFiles
        {
            get { return _pms_CompanySetting_LogoFiles  ?? (_pms_CompanySetting_LogoFiles = CreateObjectSet<pms_CompanySetting_LogoFile>("pms_CompanySetting_LogoFiles")); }
        }


        /// <summary>
        /// This is the last set property. Its getter is the only place in this part of the class
        /// that assigns _pms_FileDataExportInfos.
        /// </summary>
        public ObjectSet<pms_FileDataExportInfo> pms_FileDataExportInfos
        {
            get { return _pms_FileDataExportInfos  ?? (_pms_FileDataExportInfos = CreateObjectSet<pms_FileDataExportInfo>("pms_FileDataExportInfos")); }
        }


        /// <summary>
        /// Hands the entity to the base AddObject under the set name "C_Responsibles". The entity
        /// enters the Added state with a temporary EntityKey, and untracked entities reachable
        /// through its navigation properties are added with it. Nothing is written until
        /// SaveChanges.
        /// </summary>
        public void AddToC_Responsibles(C_Responsible c_Responsible)
        {
            // The set name here must equal the one in the C_Responsibles getter, or the entity
            // would be queued into a different set than the one that property queries.
            base.AddObject("C_Responsibles", c_Responsible);
        }
    
        /// <summary>
        /// The string "iaa_AnswerCompanies" is again the container's plural set name, not the
        /// parameter's type name iaa_AnswerCompany.
        /// </summary>
        public void AddToiaa_AnswerCompanies(iaa_AnswerCompany iaa_AnswerCompany)
        {
            base.AddObject("iaa_AnswerCompanies", iaa_AnswerCompany);
        }
    
        public void AddToiaa_AnswerFlotInners(iaa_AnswerFlotInner iaa_AnswerFlotInner)
        {
            base.AddObject("iaa_AnswerFlotInners", iaa_AnswerFlotInner);
        }
    
        public void AddToiaa_AnswerFlotOuters(iaa_AnswerFlotOuter iaa_AnswerFlotOuter)
        {
            base.AddObject("iaa_AnswerFlotOuters", iaa_AnswerFlotOuter);
        }
    
        public void AddToiaa_InspCompanies(iaa_InspCompany iaa_InspCompany)
        {
            base.AddObject("iaa_InspCompanies", iaa_InspCompany);
        }
    
        /// <summary>
        /// An inspection added here is visible to the context's ObjectStateManager at once. It does
        /// not appear in queries against the database until SaveChanges has inserted it.
        /// </summary>
        public void AddToiaa_Inspections(iaa_Inspection iaa_Inspection)
        {
            base.AddObject("iaa_Inspections", iaa_Inspection);
        }
    
        public void AddToiaa_InspectionNames(iaa_InspectionName iaa_InspectionName)
        {
            base.AddObject("iaa_InspectionNames", iaa_InspectionName);
        }
    
        public void AddToiaa_InspectionTypes(iaa_InspectionType iaa_InspectionType)
        {
            base.AddObject("iaa_InspectionTypes", iaa_InspectionType);
        }
    
        public void AddToiaa_Inspectors(iaa_Inspector iaa_Inspector)
        {
            base.AddObject("iaa_Inspectors", iaa_Inspector);
        }
    
        public void AddToiaa_InspFlotInners(iaa_InspFlotInner iaa_InspFlotInner)
        {
            base.AddObject("iaa_InspFlotInners", iaa_InspFlotInner);
        }
    
        public void AddToiaa_InspFlotOuters(iaa_InspFlotOuter iaa_InspFlotOuter)
        {
            base.AddObject("iaa_InspFlotOuters", iaa_InspFlotOuter);
        }
    
        public void AddToiaa_ObservationTypes(iaa_ObservationType iaa_ObservationType)
        {
            base.AddObject("iaa_ObservationTypes", iaa_ObservationType);
        }
    
        public void AddToiaa_Questions(iaa_Question iaa_Question)
        {
            base.AddObject("iaa_Questions", iaa_Question);
        }
    
        public void AddToiaa_Questionnaires(iaa_Questionnaire iaa_Questionnaire)
        {
            base.AddObject("iaa_Questionnaires", iaa_Questionnaire);
        }
    
        public void AddToiaa_QuestionnairePartitions(iaa_QuestionnairePartition iaa_QuestionnairePartition)
        {
            base.AddObject("iaa_QuestionnairePartitions", iaa_QuestionnairePartition);
        }
    
        public void AddToiaa_Risks(iaa_Risk iaa_Risk)
        {
            base.AddObject("iaa_Risks", iaa_Risk);
        }
    
        /// <summary>
        /// Public even though the C_Settings property is internal, so other assemblies can add
        /// settings but cannot query them through this class.
        /// </summary>
        public void AddToC_Settings(C_Setting c_Setting)
        {
            base.AddObject("C_Settings", c_Setting);
        }
    
        public void AddToC_Ranks(C_Rank c_Rank)
        {
            base.AddObject("C_Ranks", c_Rank);
        }
    
        public void AddTopms_Counters(pms_Counter pms_Counter)
        {
            base.AddObject("pms_Counters", pms_Counter);
        }
    
        public void AddTopms_CounterLogRecords(pms_CounterLogRecord pms_CounterLogRecord)
        {
            base.AddObject("pms_CounterLogRecords", pms_CounterLogRecord);
        }
    
        /// <summary>
        /// For example, a new pms_Job passed here gets the Added state and a temporary key. After
        /// SaveChanges succeeds it becomes Unchanged, and its key is the one the store accepted.
        /// </summary>
        public void AddTopms_Jobs(pms_Job pms_Job)
        {
            base.AddObject("pms_Jobs", pms_Job);
        }
    
        public void AddTopms_Job_Files(pms_Job_File pms_Job_File)
        {
            base.AddObject("pms_Job_Files", pms_Job_File);
        }
    
        public void AddTopms_Job_Spares(pms_Job_Spare pms_Job_Spare)
        {
            base.AddObject("pms_Job_Spares", pms_Job_Spare);
        }
    
        /// <summary>
        /// Adding an object graph here also adds its related new pms_ entities in one step. Adding
        /// each of them separately afterwards is not needed.
        /// </summary>
        public void AddTopms_Objects(pms_Object pms_Object)
        {
            base.AddObject("pms_Objects", pms_Object);
        }
    
        public void AddTopms_Object_Spares(pms_Object_Spare pms_Object_Spare)
        {
            base.AddObject("pms_Object_Spares", pms_Object_Spare);
        }
    
        public void AddTopms_Partitions(pms_Partition pms_Partition)
        {
            base.AddObject("pms_Partitions", pms_Partition);
        }
    
        public void AddTopms_ProposeItems(pms_ProposeItem pms_ProposeItem)
        {
            base.AddObject("pms_ProposeItems", pms_ProposeItem);
        }
    
        public void AddTopms_Spare_Files(pms_Spare_File pms_Spare_File)
        {
            base.AddObject("pms_Spare_Files", pms_Spare_File);
        }
    
        public void AddTopms_Templates(pms_Template pms_Template)
        {
            base.AddObject("pms_Templates", pms_Template);
        }
    
        public void AddTopms_TJobs(pms_TJob pms_TJob)
        {
            base.AddObject("pms_TJobs", pms_TJob);
        }
    
        public void AddTopms_TJob_Files(pms_TJob_File pms_TJob_File)
        {
            base.AddObject("pms_TJob_Files", pms_TJob_File);
        }
    
        public void AddTopms_TJob_Spares(pms_TJob_Spare pms_TJob_Spare)
        {
            base.AddObject("pms_TJob_Spares", pms_TJob_Spare);
        }
    
        public void AddTopms_TObjects(pms_TObject pms_TObject)
        {
            base.AddObject("pms_TObjects", pms_TObject);
        }
    
        public void AddTopms_TObject_Spares(pms_TObject_Spare pms_TObject_Spare)
        {
            base.AddObject("pms_TObject_Spares", pms_TObject_Spare);
        }
    
        public void AddTopms_MaterialCatalogues(pms_MaterialCatalogue pms_MaterialCatalogue)
        {
            base.AddObject("pms_MaterialCatalogues", pms_MaterialCatalogue);
        }
    
        public void AddTopms_MaterialCatalogueSections(pms_MaterialCatalogueSection pms_MaterialCatalogueSection)
        {
            base.AddObject("pms_MaterialCatalogueSections", pms_MaterialCatalogueSection);
        }
    
        public void AddTopms_TObject_Files(pms_TObject_File pms_TObject_File)
        {
            base.AddObject("pms_TObject_Files", pms_TObject_File);
        }
    
        /// <summary>
        /// The set name "pms_Object_OldCopies" must match the getter above. The two methods share
        /// nothing else, so changing one string without the other splits where entities are added
        /// from where they are queried.
        /// </summary>
        public void AddTopms_Object_OldCopies(pms_Object_OldCopy pms_Object_OldCopy)
        {
            base.AddObject("pms_Object_OldCopies", pms_Object_OldCopy);
        }
    
        public void AddTopms_User_Partitions(pms_User_Partition pms_User_Partition)
        {
            base.AddObject("pms_User_Partitions", pms_User_Partition);
        }
    
        public void AddToC_Persons(C_Person c_Person)
        {
            base.AddObject("C_Persons", c_Person);
        }
    
        public void AddTopms_JobTypes(pms_JobType pms_JobType)
        {
            base.AddObject("pms_JobTypes", pms_JobType);
        }
    
        public void AddTopms_CounterTypes(pms_CounterType pms_CounterType)
        {
            base.AddObject("pms_CounterTypes", pms_CounterType);
        }
    
        public void AddTopms_Object_Counters(pms_Object_Counter pms_Object_Counter)
        {
            base.AddObject("pms_Object_Counters", pms_Object_Counter);
        }
    
        public void AddTopms_JobPeriods(pms_JobPeriod pms_JobPeriod)
        {
            base.AddObject("pms_JobPeriods", pms_JobPeriod);
        }
    
        public void AddTopms_TJobPeriods(pms_TJobPeriod pms_TJobPeriod)
        {
            base.AddObject("pms_TJobPeriods", pms_TJobPeriod);
        }
    
        /// <summary>
        /// As with pms_Object_OldCopies, the set string is the plural "pms_Job_OldCopies" while the
        /// parameter type is pms_Job_OldCopy.
        /// </summary>
        public void AddTopms_Job_OldCopies(pms_Job_OldCopy pms_Job_OldCopy)
        {
            base.AddObject("pms_Job_OldCopies", pms_Job_OldCopy);
        }
    
        public void AddTopms_Object_Files(pms_Object_File pms_Object_File)
        {
            base.AddObject("pms_Object_Files", pms_Object_File);
        }
    
        public void AddTopms_FileInfo_Ships(pms_FileInfo_Ship pms_FileInfo_Ship)
        {
            base.AddObject("pms_FileInfo_Ships", pms_FileInfo_Ship);
        }
    
        public void AddTopms_SpareLibs(pms_SpareLib pms_SpareLib)
        {
            base.AddObject("pms_SpareLibs", pms_SpareLib);
        }
    
        public void AddTopms_SpareLib_OldCopies(pms_SpareLib_OldCopy pms_SpareLib_OldCopy)
        {
            base.AddObject("pms_SpareLib_OldCopies", pms_SpareLib_OldCopy);
        }
    
        public void AddTopms_SpareLib_Files(pms_SpareLib_File pms_SpareLib_File)
        {
            base.AddObject("pms_SpareLib_Files", pms_SpareLib_File);
        }
    
        public void AddTopms_Spare_Ships(pms_Spare_Ship pms_Spare_Ship)
        {
            base.AddObject("pms_Spare_Ships", pms_Spare_Ship);
        }
    
        /// <summary>
        /// The entity goes only into change tracking. Calls to the DoStore… functions below run
        /// immediately in the database, so a pms_StoreItem added here does not exist there until
        /// SaveChanges runs.
        /// </summary>
        public void AddTopms_StoreItems(pms_StoreItem pms_StoreItem)
        {
            base.AddObject("pms_StoreItems", pms_StoreItem);
        }
    
        public void AddTopms_JobHistoryCounterRecords(pms_JobHistoryCounterRecord pms_JobHistoryCounterRecord)
        {
            base.AddObject("pms_JobHistoryCounterRecords", pms_JobHistoryCounterRecord);
        }
    
        public void AddTopms_JobHistoryRecords(pms_JobHistoryRecord pms_JobHistoryRecord)
        {
            base.AddObject("pms_JobHistoryRecords", pms_JobHistoryRecord);
        }
    
        public void AddTopms_JobPlans(pms_JobPlan pms_JobPlan)
        {
            base.AddObject("pms_JobPlans", pms_JobPlan);
        }
    
        public void AddTopms_StoreSections(pms_StoreSection pms_StoreSection)
        {
            base.AddObject("pms_StoreSections", pms_StoreSection);
        }
    
        public void AddTopms_StoreLocations(pms_StoreLocation pms_StoreLocation)
        {
            base.AddObject("pms_StoreLocations", pms_StoreLocation);
        }
    
        public void AddTopms_StoreReserves(pms_StoreReserve pms_StoreReserve)
        {
            base.AddObject("pms_StoreReserves", pms_StoreReserve);
        }
    
        public void AddTopms_StoreReserveForJobPlans(pms_StoreReserveForJobPlan pms_StoreReserveForJobPlan)
        {
            base.AddObject("pms_StoreReserveForJobPlans", pms_StoreReserveForJobPlan);
        }
    
        public void AddTopms_StoreInventoryRecords(pms_StoreInventoryRecord pms_StoreInventoryRecord)
        {
            base.AddObject("pms_StoreInventoryRecords", pms_StoreInventoryRecord);
        }
    
        public void AddTopms_JobHistoryRecord_Files(pms_JobHistoryRecord_File pms_JobHistoryRecord_File)
        {
            base.AddObject("pms_JobHistoryRecord_Files", pms_JobHistoryRecord_File);
        }
    
        public void AddTopms_FileInfoManagedByShips(pms_FileInfoManagedByShip pms_FileInfoManagedByShip)
        {
            base.AddObject("pms_FileInfoManagedByShips", pms_FileInfoManagedByShip);
        }
    
        public void AddTopms_FileManagedByShips(pms_FileManagedByShip pms_FileManagedByShip)
        {
            base.AddObject("pms_FileManagedByShips", pms_FileManagedByShip);
        }
    
        /// <summary>
        /// Uses the irregular plural "pms_Accesses", the same string as the pms_Accesses property
        /// getter.
        /// </summary>
        public void AddTopms_Accesses(pms_Access pms_Access)
        {
            base.AddObject("pms_Accesses", pms_Access);
        }
    
        public void AddToiaa_Accesses(iaa_Access iaa_Access)
        {
            base.AddObject("iaa_Accesses", iaa_Access);
        }
    
        public void AddToC_ChangeInfos(C_ChangeInfo c_ChangeInfo)
        {
            base.AddObject("C_ChangeInfos", c_ChangeInfo);
        }
    
        /// <summary>
        /// The ch_ AddTo methods are public while their set properties are internal, so outside
        /// code can insert ch_ entities but must query them some other way.
        /// </summary>
        public void AddToch_Modes(ch_Mode ch_Mode)
        {
            base.AddObject("ch_Modes", ch_Mode);
        }
    
    
    
        public void AddToch_ModeUsedInDays(ch_ModeUsedInDay ch_ModeUsedInDay)
        {
            base.AddObject("ch_ModeUsedInDays", ch_ModeUsedInDay);
        }
    
    
        public void AddToch_PersonGraphs(ch_PersonGraph ch_PersonGraph)
        {
            base.AddObject("ch_PersonGraphs", ch_PersonGraph);
        }
    
        public void AddToch_PersonTerms(ch_PersonTerm ch_PersonTerm)
        {
            base.AddObject("ch_PersonTerms", ch_PersonTerm);
        }
    
        public void AddToch_RankGraphs(ch_RankGraph ch_RankGraph)
        {
            base.AddObject("ch_RankGraphs", ch_RankGraph);
        }
    
        public void AddToch_RankShedules(ch_RankShedule ch_RankShedule)
        {
            base.AddObject("ch_RankShedules", ch_RankShedule);
        }
    
        public void AddTopms_FileLibs(pms_FileLib pms_FileLib)
        {
            base.AddObject("pms_FileLibs", pms_FileLib);
        }
    
        public void AddTopms_FileLibInfos(pms_FileLibInfo pms_FileLibInfo)
        {
            base.AddObject("pms_FileLibInfos", pms_FileLibInfo);
        }
    
        /// <summary>
        /// This is the first AddTo whose set property is also public. From here on, callers can
        /// choose either this method or the set's own AddObject.
        /// </summary>
        public void AddTopms_JobPeriod_OldCopies(pms_JobPeriod_OldCopy pms_JobPeriod_OldCopy)
        {
            base.AddObject("pms_JobPeriod_OldCopies", pms_JobPeriod_OldCopy);
        }
    
    
    
    
    
    
        /// <summary>
        /// Like every AddTo here, it adds no validation of its own. Whatever the entity holds
        /// reaches the store when SaveChanges runs.
        /// </summary>
        public void AddTopms_TGroups(pms_TGroup pms_TGroup)
        {
            base.AddObject("pms_TGroups", pms_TGroup);
        }
    
        public void AddTopms_RequisitionDepartments(pms_RequisitionDepartment pms_RequisitionDepartment)
        {
            base.AddObject("pms_RequisitionDepartments", pms_RequisitionDepartment);
        }
    
        public void AddTopms_RequisitionTypes(pms_RequisitionType pms_RequisitionType)
        {
            base.AddObject("pms_RequisitionTypes", pms_RequisitionType);
        }
    
        public void AddTopms_SpareOrderItems(pms_SpareOrderItem pms_SpareOrderItem)
        {
            base.AddObject("pms_SpareOrderItems", pms_SpareOrderItem);
        }
    
        public void AddTopms_SpareOrderItem_InnerInfos(pms_SpareOrderItem_InnerInfo pms_SpareOrderItem_InnerInfo)
        {
            base.AddObject("pms_SpareOrderItem_InnerInfos", pms_SpareOrderItem_InnerInfo);
        }
    
        public void AddTopms_JobStatisticSettings(pms_JobStatisticSetting pms_JobStatisticSetting)
        {
            base.AddObject("pms_JobStatisticSettings", pms_JobStatisticSetting);
        }
    
        /// <summary>
        /// A requisition added here is saved together with every other pending change on this
        /// context when SaveChanges runs.
        /// </summary>
        public void AddTopms_Requisitions(pms_Requisition pms_Requisition)
        {
            base.AddObject("pms_Requisitions", pms_Requisition);
        }
    
        public void AddTopms_Requisition_InnerInfos(pms_Requisition_InnerInfo pms_Requisition_InnerInfo)
        {
            base.AddObject("pms_Requisition_InnerInfos", pms_Requisition_InnerInfo);
        }
    
        public void AddTopms_JobOrderItems(pms_JobOrderItem pms_JobOrderItem)
        {
            base.AddObject("pms_JobOrderItems", pms_JobOrderItem);
        }
    
        public void AddTopms_JobOrderItem_InnerInfos(pms_JobOrderItem_InnerInfo pms_JobOrderItem_InnerInfo)
        {
            base.AddObject("pms_JobOrderItem_InnerInfos", pms_JobOrderItem_InnerInfo);
        }
    
        public void AddTopms_CompanySettings(pms_CompanySetting pms_CompanySetting)
        {
            base.AddObject("pms_CompanySettings", pms_CompanySetting);
        }
    
        public void AddToC_ShipSettings(C_ShipSetting c_ShipSetting)
        {
            base.AddObject("C_ShipSettings", c_ShipSetting);
        }
    
        public void AddTopms_SpareManufacturerCatalogs(pms_SpareManufacturerCatalog pms_SpareManufacturerCatalog)
        {
            base.AddObject("pms_SpareManufacturerCatalogs", pms_SpareManufacturerCatalog);
        }
    
        public void AddTopms_RequisitionDestinations(pms_RequisitionDestination pms_RequisitionDestination)
        {
            base.AddObject("pms_RequisitionDestinations", pms_RequisitionDestination);
        }
    
        /// <summary>
        /// Passes "pms_Files", matching the pms_Files property string exactly.
        /// </summary>
        public void AddTopms_Files(pms_File pms_File)
        {
            base.AddObject("pms_Files", pms_File);
        }
    
        public void AddTopms_FileInfos(pms_FileInfo pms_FileInfo)
        {
            base.AddObject("pms_FileInfos", pms_FileInfo);
        }
    
        public void AddTopms_Requisition_Files(pms_Requisition_File pms_Requisition_File)
        {
            base.AddObject("pms_Requisition_Files", pms_Requisition_File);
        }
    
    
    
    
    
        public void AddTopms_JobOrderItem_Files(pms_JobOrderItem_File pms_JobOrderItem_File)
        {
            base.AddObject("pms_JobOrderItem_Files", pms_JobOrderItem_File);
        }
    
        public void AddTopms_SpareOrderItem_Files(pms_SpareOrderItem_File pms_SpareOrderItem_File)
        {
            base.AddObject("pms_SpareOrderItem_Files", pms_SpareOrderItem_File);
        }
    
    
    
        /// <summary>
        /// The set string "pms_CompanySetting_LogoFiles" keeps the underscore between the two parts
        /// of the name, just like the property.
        /// </summary>
        public void AddTopms_CompanySetting_LogoFiles(pms_CompanySetting_LogoFile pms_CompanySetting_LogoFile)
        {
            base.AddObject("pms_CompanySetting_LogoFiles", pms_CompanySetting_LogoFile);
        }
    
    
        /// <summary>
        /// This is the last AddTo method. Below it, the methods call function imports instead of
        /// using tracked entity sets.
        /// </summary>
        public void AddTopms_FileDataExportInfos(pms_FileDataExportInfo pms_FileDataExportInfo)
        {
            base.AddObject("pms_FileDataExportInfos", pms_FileDataExportInfo);
        }
    
    
        /// <summary>
        /// Builds input parameters from the three nullable arguments and runs the GetJobStatus
        /// function import. The job status comes back in the status parameter, which the caller
        /// creates with the name "status" and a type, then reads through its Value after this
        /// returns. The int returned is the affected-row count from ExecuteFunction, not the
        /// status.
        /// </summary>
        public int GetJobStatus(Nullable<int> jobId, Nullable<global::System.DateTime> checkdate, Nullable<bool> isCompanyModule, ObjectParameter status)
        {
            // For example, jobId = 42 gives ObjectParameter("jobId", 42). A null jobId gives
            // ObjectParameter("jobId", typeof(int)), which carries no value, so the function
            // receives an int-typed NULL. The typed form is needed because a null value alone
            // gives the parameter no type.
            var jobIdParameter = jobId.HasValue ?
                new ObjectParameter("jobId", jobId) :
                new ObjectParameter("jobId", typeof(int));
    
            // The same rule applies to checkdate. A null date is sent as a DateTime-typed NULL, so
            // the store parameter's type does not depend on whether the caller supplied a date.
            var checkdateParameter = checkdate.HasValue ?
                new ObjectParameter("checkdate", checkdate) :
                new ObjectParameter("checkdate", typeof(global::System.DateTime));
    
            // For example, isCompanyModule = false is sent as an actual false value. Only null
            // takes the typed-empty branch.
            var isCompanyModuleParameter = isCompanyModule.HasValue ?
                new ObjectParameter("isCompanyModule", isCompanyModule) :
                new ObjectParameter("isCompanyModule", typeof(bool));
    
            // ExecuteFunction resolves "GetJobStatus" in the default container and binds each
            // ObjectParameter by its name. The names built above and the one the caller gives the
            // status parameter must match the function's declared parameter names.
            return base.ExecuteFunction("GetJobStatus", jobIdParameter, checkdateParameter, isCompanyModuleParameter, status);
        }
    
        /// <summary>
        /// idStoreReserve arrives as a ready ObjectParameter, like the four outputs, rather than as
        /// a nullable value. The caller therefore sets its name and any initial value and can read
        /// it back afterwards. The other four inputs are wrapped here with the same
        /// null-to-typed-NULL rule.
        /// </summary>
        public int DoStoreReserve(ObjectParameter idStoreReserve, Nullable<int> idStoreItem, Nullable<int> idShip, string reason, Nullable<decimal> incrementNum, ObjectParameter currentNumberReserve, ObjectParameter currentNumberAllReserve, ObjectParameter currentNumberInStore, ObjectParameter result)
        {
            var idStoreItemParameter = idStoreItem.HasValue ?
                new ObjectParameter("idStoreItem", idStoreItem) :
                new ObjectParameter("idStoreItem", typeof(int));
    
            var idShipParameter = idShip.HasValue ?
                new ObjectParameter("idShip", idShip) :
                new ObjectParameter("idShip", typeof(int));
    
            // reason is a reference type, so it is tested against null instead of using HasValue.
            // Only null takes the typed-empty branch, and any other string, however short, is sent
            // as given.
            var reasonParameter = reason != null ?
                new ObjectParameter("reason", reason) :
                new ObjectParameter("reason", typeof(string));
    
            // incrementNum is passed as a decimal with no rounding or range check on this side.
            // Any limits on it are applied by the function, if at all.
            var incrementNumParameter = incrementNum.HasValue ?
                new ObjectParameter("incrementNum", incrementNum) :
                new ObjectParameter("incrementNum", typeof(decimal));
    
            // The argument order follows the function import's parameter list. Output parameters
            // currentNumberReserve, currentNumberAllReserve, currentNumberInStore and result get
            // their values only once ExecuteFunction returns.
            return base.ExecuteFunction("DoStoreReserve", idStoreReserve, idStoreItemParameter, idShipParameter, reasonParameter, incrementNumParameter, currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
        }
    
        /// <summary>
        /// Same shape as DoStoreReserve, except that idJobPlan takes the place of reason. The
        /// caller again supplies idStoreReserve and the four output parameters already named and
        /// typed.
        /// </summary>
        public int DoStoreReserveForJobPlan(ObjectParameter idStoreReserve, Nullable<int> idStoreItem, Nullable<int> idShip, Nullable<int> idJobPlan, Nullable<decimal> incrementNum, ObjectParameter currentNumberReserve, ObjectParameter currentNumberAllReserve, ObjectParameter currentNumberInStore, ObjectParameter result)
        {
            var idStoreItemParameter = idStoreItem.HasValue ?
                new ObjectParameter("idStoreItem", idStoreItem) :
                new ObjectParameter("idStoreItem", typeof(int));
    
            var idShipParameter = idShip.HasValue ?
                new ObjectParameter("idShip", idShip) :
                new ObjectParameter("idShip", typeof(int));
    
            // idJobPlan follows the same rule: a value is sent as an int, and null is sent as an
            // int-typed NULL.
            var idJobPlanParameter = idJobPlan.HasValue ?
                new ObjectParameter("idJobPlan", idJobPlan) :
                new ObjectParameter("idJobPlan", typeof(int));
    
            var incrementNumParameter = incrementNum.HasValue ?
                new ObjectParameter("incrementNum", incrementNum) :
                new ObjectParameter("incrementNum", typeof(decimal));
    
            // Parameters bind by name, so the caller's ObjectParameter names must match the
            // function's declared names. The order here only mirrors the import's declaration.
            return base.ExecuteFunction("DoStoreReserveForJobPlan", idStoreReserve, idStoreItemParameter, idShipParameter, idJobPlanParameter, incrementNumParameter, currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
        }
    
        /// <summary>
        /// Takes only inputs and no output parameters. The caller learns the outcome only from the
        /// returned row count or by querying the affected rows again.
        /// </summary>
        public int DoStoreReception(Nullable<int> idStoreItem, Nullable<decimal> number)
        {
            var idStoreItemParameter = idStoreItem.HasValue ?
                new ObjectParameter("idStoreItem", idStoreItem) :
                new ObjectParameter("idStoreItem", typeof(int));
    
            // number is a nullable decimal. A null value reaches the function as a decimal-typed
            // NULL, not as zero.
            var numberParameter = number.HasValue ?
                new ObjectParameter("number", number) :
                new ObjectParameter("number", typeof(decimal));
    
            // The call runs at once in the database, outside change tracking. Entities already
            // loaded in this context are not updated by it.
            return base.ExecuteFunction("DoStoreReception", idStoreItemParameter, numberParameter);
        }
    
        /// <summary>
        /// Here idStoreReserve is a plain nullable int input, unlike the ObjectParameter of the
        /// same name in DoStoreReserve. isReserveForJobPlan picks how that id is interpreted, and
        /// the same four output parameters as in the reserve methods carry the results back.
        /// </summary>
        public int DoStoreConsumption(Nullable<int> idStoreItem, Nullable<decimal> number, Nullable<int> idStoreReserve, Nullable<bool> isReserveForJobPlan, ObjectParameter currentNumberReserve, ObjectParameter currentNumberAllReserve, ObjectParameter currentNumberInStore, ObjectParameter result)
        {
            var idStoreItemParameter = idStoreItem.HasValue ?
                new ObjectParameter("idStoreItem", idStoreItem) :
                new ObjectParameter("idStoreItem", typeof(int));
    
            var numberParameter = number.HasValue ?
                new ObjectParameter("number", number) :
                new ObjectParameter("number", typeof(decimal));
    
            // A null idStoreReserve is sent as an int-typed NULL, which lets the call name no
            // reserve at all.
            var idStoreReserveParameter = idStoreReserve.HasValue ?
                new ObjectParameter("idStoreReserve", idStoreReserve) :
                new ObjectParameter("idStoreReserve", typeof(int));
    
            // isReserveForJobPlan follows the same pattern: true and false are passed as values,
            // and null becomes a bool-typed NULL.
            var isReserveForJobPlanParameter = isReserveForJobPlan.HasValue ?
                new ObjectParameter("isReserveForJobPlan", isReserveForJobPlan) :
                new ObjectParameter("isReserveForJobPlan", typeof(bool));
    
            // The four output parameters are passed through untouched after the inputs. Their
            // Values are readable once this returns.
            return base.ExecuteFunction("DoStoreConsumption", idStoreItemParameter, numberParameter, idStoreReserveParameter, isReserveForJobPlanParameter, currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
        }
    
        /// <summary>
        /// Wraps four inputs (ship, job and a date range) and runs
        /// CalcStatusForJobHistoryByShipByPeriod. There are no output parameters, so only the row
        /// count comes back, and any stored results must be read by querying.
        /// </summary>
        public int CalcStatusForJobHistoryByShipByPeriod(Nullable<int> idShip, Nullable<int> idJob, Nullable<global::System.DateTime> periodDateFrom, Nullable<global::System.DateTime> periodDateTo)
        {
            var idShipParameter = idShip.HasValue ?
                new ObjectParameter("idShip", idShip) :
                new ObjectParameter("idShip", typeof(int));
    
            var idJobParameter = idJob.HasValue ?
                new ObjectParameter("idJob", idJob) :
                new ObjectParameter("idJob", typeof(int));
    
            // The two dates are passed through without being compared with each other. Each one,
            // if null, becomes a DateTime-typed NULL on its own.
            var periodDateFromParameter = periodDateFrom.HasValue ?
                new ObjectParameter("periodDateFrom", periodDateFrom) :
                new ObjectParameter("periodDateFrom", typeof(global::System.DateTime));
    
            var periodDateToParameter = periodDateTo.HasValue ?
                new ObjectParameter("periodDateTo", periodDateTo) :
                new ObjectParameter("periodDateTo", typeof(global::System.DateTime));
    
            return base.ExecuteFunction("CalcStatusForJobHistoryByShipByPeriod", idShipParameter, idJobParameter, periodDateFromParameter, periodDateToParameter);
        }
    
        /// <summary>
        /// Takes four inputs and four output counters, named as the combinations of on-time or not
        /// with critical or not. The caller creates each counter parameter with its exact name and
        /// reads all four Values after the call.
        /// </summary>
        public int CountStatisticForJobHistoryByShipByPeriod(Nullable<int> idShip, Nullable<global::System.DateTime> periodDateFrom, Nullable<global::System.DateTime> periodDateTo, Nullable<int> idUser, ObjectParameter count_IsNotOnTime_Critical, ObjectParameter count_IsOnTime_Critical, ObjectParameter count_IsNotOnTime_NotCritical, ObjectParameter count_IsOnTime_NotCritical)
        {
            var idShipParameter = idShip.HasValue ?
                new ObjectParameter("idShip", idShip) :
                new ObjectParameter("idShip", typeof(int));
    
            var periodDateFromParameter = periodDateFrom.HasValue ?
                new ObjectParameter("periodDateFrom", periodDateFrom) :
                new ObjectParameter("periodDateFrom", typeof(global::System.DateTime));
    
            var periodDateToParameter = periodDateTo.HasValue ?
                new ObjectParameter("periodDateTo", periodDateTo) :
                new ObjectParameter("periodDateTo", typeof(global::System.DateTime));
    
            // idUser is the one input here that the calc method above does not take. A null idUser
            // is sent as an int-typed NULL.
            var idUserParameter = idUser.HasValue ?
                new ObjectParameter("idUser", idUser) :
                new ObjectParameter("idUser", typeof(int));
    
            // Inputs come first and the four counters follow, in the same order the import
            // declares them. Binding is still by name.
            return base.ExecuteFunction("CountStatisticForJobHistoryByShipByPeriod", idShipParameter, periodDateFromParameter, periodDateToParameter, idUserParameter, count_IsNotOnTime_Critical, count_IsOnTime_Critical, count_IsNotOnTime_NotCritical, count_IsOnTime_NotCritical);
        }
    
        /// <summary>
        /// Takes no arguments, so ExecuteFunction is called with the function name only. Its effect
        /// happens entirely in the database, and the int returned is the affected-row count.
        /// </summary>
        public int ClearStatusForJobHistory()
        {
            return base.ExecuteFunction("ClearStatusForJobHistory");
        }
    }
}
