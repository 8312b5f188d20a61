using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class C_Context : ObjectContext
    {

        #region Constructors

        /// <summary>
        /// Initializes a new C_Context object using the connection string found in the 'C_Context' section of the application configuration file.
        /// </summary>
        public C_Context()
            : base("name=C_Context", "C_Context")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new C_Context object.
        /// </summary>
        public C_Context(string connectionString)
            : base(connectionString, "C_Context")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new C_Context object.
        /// </summary>
        public C_Context(EntityConnection connection)
            : base(connection, "C_Context")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_Ship> C_Ships
        {
            get
            {
                if ((_C_Ships == null))
                {
                    _C_Ships = base.CreateObjectSet<C_Ship>("C_Ships");
                }
                return _C_Ships;
            }
        }
        private ObjectSet<C_Ship> _C_Ships;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_User> C_Users
        {
            get
            {
                if ((_C_Users == null))
                {
                    _C_Users = base.CreateObjectSet<C_User>("C_Users");
                }
                return _C_Users;
            }
        }
        private ObjectSet<C_User> _C_Users;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_CommonData> C_CommonDatas
        {
            get
            {
                if ((_C_CommonDatas == null))
                {
                    _C_CommonDatas = base.CreateObjectSet<C_CommonData>("C_CommonDatas");
                }
                return _C_CommonDatas;
            }
        }
        private ObjectSet<C_CommonData> _C_CommonDatas;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_AttachedFile> C_AttachedFiles
        {
            get
            {
                if ((_C_AttachedFiles == null))
                {
                    _C_AttachedFiles = base.CreateObjectSet<C_AttachedFile>("C_AttachedFiles");
                }
                return _C_AttachedFiles;
            }
        }
        private ObjectSet<C_AttachedFile> _C_AttachedFiles;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_AttachedFileInfo> C_AttachedFileInfos
        {
            get
            {
                if ((_C_AttachedFileInfos == null))
                {
                    _C_AttachedFileInfos = base.CreateObjectSet<C_AttachedFileInfo>("C_AttachedFileInfos");
                }
                return _C_AttachedFileInfos;
            }
        }
        private ObjectSet<C_AttachedFileInfo> _C_AttachedFileInfos;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_ShipPropertyValue> C_ShipPropertyValues
        {
            get
            {
                if ((_C_ShipPropertyValues == null))
                {
                    _C_ShipPropertyValues = base.CreateObjectSet<C_ShipPropertyValue>("C_ShipPropertyValues");
                }
                return _C_ShipPropertyValues;
            }
        }
        private ObjectSet<C_ShipPropertyValue> _C_ShipPropertyValues;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_ShipType> C_ShipTypes
        {
            get
            {
                if ((_C_ShipTypes == null))
                {
                    _C_ShipTypes = base.CreateObjectSet<C_ShipType>("C_ShipTypes");
                }
                return _C_ShipTypes;
            }
        }
        private ObjectSet<C_ShipType> _C_ShipTypes;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_Ship_File> C_Ship_Files
        {
            get
            {
                if ((_C_Ship_Files == null))
                {
                    _C_Ship_Files = base.CreateObjectSet<C_Ship_File>("C_Ship_Files");
                }
                return _C_Ship_Files;
            }
        }
        private ObjectSet<C_Ship_File> _C_Ship_Files;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_ExportImportInfo> C_ExportImportInfos
        {
            get
            {
                if ((_C_ExportImportInfos == null))
                {
                    _C_ExportImportInfos = base.CreateObjectSet<C_ExportImportInfo>("C_ExportImportInfos");
                }
                return _C_ExportImportInfos;
            }
        }
        private ObjectSet<C_ExportImportInfo> _C_ExportImportInfos;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_ExportImportPackage> C_ExportImportPackages
        {
            get
            {
                if ((_C_ExportImportPackages == null))
                {
                    _C_ExportImportPackages = base.CreateObjectSet<C_ExportImportPackage>("C_ExportImportPackages");
                }
                return _C_ExportImportPackages;
            }
        }
        private ObjectSet<C_ExportImportPackage> _C_ExportImportPackages;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_ShipProperty> C_ShipProperties
        {
            get
            {
                if ((_C_ShipProperties == null))
                {
                    _C_ShipProperties = base.CreateObjectSet<C_ShipProperty>("C_ShipProperties");
                }
                return _C_ShipProperties;
            }
        }
        private ObjectSet<C_ShipProperty> _C_ShipProperties;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        internal ObjectSet<C_RemoveCommand> C_RemoveCommands
        {
            get
            {
                if ((_C_RemoveCommands == null))
                {
                    _C_RemoveCommands = base.CreateObjectSet<C_RemoveCommand>("C_RemoveCommands");
                }
                return _C_RemoveCommands;
            }
        }
        private ObjectSet<C_RemoveCommand> _C_RemoveCommands;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<C_ExportImportStepStatistic> C_ExportImportStepStatistics
        {
            get
            {
                if ((_C_ExportImportStepStatistics == null))
                {
                    _C_ExportImportStepStatistics = base.CreateObjectSet<C_ExportImportStepStatistic>("C_ExportImportStepStatistics");
                }
                return _C_ExportImportStepStatistics;
            }
        }
        private ObjectSet<C_ExportImportStepStatistic> _C_ExportImportStepStatistics;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<C_ShipGroup> C_ShipGroups
        {
            get
            {
                if ((_C_ShipGroups == null))
                {
                    _C_ShipGroups = base.CreateObjectSet<C_ShipGroup>("C_ShipGroups");
                }
                return _C_ShipGroups;
            }
        }
        private ObjectSet<C_ShipGroup> _C_ShipGroups;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<C_ADESetting> C_ADESettings
        {
            get
            {
                if ((_C_ADESettings == null))
                {
                    _C_ADESettings = base.CreateObjectSet<C_ADESetting>("C_ADESettings");
                }
                return _C_ADESettings;
            }
        }
        private ObjectSet<C_ADESetting> _C_ADESettings;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<C_BlockData> C_BlockDatas
        {
            get
            {
                if ((_C_BlockDatas == null))
                {
                    _C_BlockDatas = base.CreateObjectSet<C_BlockData>("C_BlockDatas");
                }
                return _C_BlockDatas;
            }
        }
        private ObjectSet<C_BlockData> _C_BlockDatas;

        #endregion

        #region AddTo Methods

    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_Ships EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_Ships(C_Ship c_Ship)
        {
            base.AddObject("C_Ships", c_Ship);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_Users EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_Users(C_User c_User)
        {
            base.AddObject("C_Users", c_User);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_CommonDatas EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        internal void AddToC_CommonDatas(C_CommonData c_CommonData)
        {
            base.AddObject("C_CommonDatas", c_CommonData);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_AttachedFiles EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_AttachedFiles(C_AttachedFile c_AttachedFile)
        {
            base.AddObject("C_AttachedFiles", c_AttachedFile);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_AttachedFileInfos EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_AttachedFileInfos(C_AttachedFileInfo c_AttachedFileInfo)
        {
            base.AddObject("C_AttachedFileInfos", c_AttachedFileInfo);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ShipPropertyValues EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ShipPropertyValues(C_ShipPropertyValue c_ShipPropertyValue)
        {
            base.AddObject("C_ShipPropertyValues", c_ShipPropertyValue);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ShipTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ShipTypes(C_ShipType c_ShipType)
        {
            base.AddObject("C_ShipTypes", c_ShipType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_Ship_Files EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_Ship_Files(C_Ship_File c_Ship_File)
        {
            base.AddObject("C_Ship_Files", c_Ship_File);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ExportImportInfos EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ExportImportInfos(C_ExportImportInfo c_ExportImportInfo)
        {
            base.AddObject("C_ExportImportInfos", c_ExportImportInfo);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ExportImportPackages EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ExportImportPackages(C_ExportImportPackage c_ExportImportPackage)
        {
            base.AddObject("C_ExportImportPackages", c_ExportImportPackage);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ShipProperties EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ShipProperties(C_ShipProperty c_ShipProperty)
        {
            base.AddObject("C_ShipProperties", c_ShipProperty);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_RemoveCommands EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_RemoveCommands(C_RemoveCommand c_RemoveCommand)
        {
            base.AddObject("C_RemoveCommands", c_RemoveCommand);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ExportImportStepStatistics EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ExportImportStepStatistics(C_ExportImportStepStatistic c_ExportImportStepStatistic)
        {
            base.AddObject("C_ExportImportStepStatistics", c_ExportImportStepStatistic);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ShipGroups EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ShipGroups(C_ShipGroup c_ShipGroup)
        {
            base.AddObject("C_ShipGroups", c_ShipGroup);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_ADESettings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_ADESettings(C_ADESetting c_ADESetting)
        {
            base.AddObject("C_ADESettings", c_ADESetting);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the C_BlockDatas EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToC_BlockDatas(C_BlockData c_BlockData)
        {
            base.AddObject("C_BlockDatas", c_BlockData);
        }

        #endregion

        #region Function Imports

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="jobId">No Metadata Documentation available.</param>
        /// <param name="checkdate">No Metadata Documentation available.</param>
        /// <param name="isCompanyModule">No Metadata Documentation available.</param>
        /// <param name="status">No Metadata Documentation available.</param>
        public int GetJobStatus(Nullable<int> jobId, Nullable<global::System.DateTime> checkdate, Nullable<global::System.Boolean> isCompanyModule, ObjectParameter status)
        {
            ObjectParameter jobIdParameter;
            if (jobId.HasValue)
            {
                jobIdParameter = new ObjectParameter("jobId", jobId);
            }
            else
            {
                jobIdParameter = new ObjectParameter("jobId", typeof(global::System.Int32));
            }
    
            ObjectParameter checkdateParameter;
            if (checkdate.HasValue)
            {
                checkdateParameter = new ObjectParameter("checkdate", checkdate);
            }
            else
            {
                checkdateParameter = new ObjectParameter("checkdate", typeof(global::System.DateTime));
            }
    
            ObjectParameter isCompanyModuleParameter;
            if (isCompanyModule.HasValue)
            {
                isCompanyModuleParameter = new ObjectParameter("isCompanyModule", isCompanyModule);
            }
            else
            {
                isCompanyModuleParameter = new ObjectParameter("isCompanyModule", typeof(global::System.Boolean));
            }
    
            return base.ExecuteFunction("GetJobStatus", jobIdParameter, checkdateParameter, isCompanyModuleParameter, status);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="idStoreReserve">No Metadata Documentation available.</param>
        /// <param name="idStoreItem">No Metadata Documentation available.</param>
        /// <param name="idShip">No Metadata Documentation available.</param>
        /// <param name="reason">No Metadata Documentation available.</param>
        /// <param name="incrementNum">No Metadata Documentation available.</param>
        /// <param name="currentNumberReserve">No Metadata Documentation available.</param>
        /// <param name="currentNumberAllReserve">No Metadata Documentation available.</param>
        /// <param name="currentNumberInStore">No Metadata Documentation available.</param>
        /// <param name="result">No Metadata Documentation available.</param>
        public int DoStoreReserve(ObjectParameter idStoreReserve, Nullable<int> idStoreItem, Nullable<int> idShip, string reason, Nullable<decimal> incrementNum, ObjectParameter currentNumberReserve, ObjectParameter currentNumberAllReserve, ObjectParameter currentNumberInStore, ObjectParameter result)
        {
            ObjectParameter idStoreItemParameter;
            if (idStoreItem.HasValue)
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", idStoreItem);
            }
            else
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", typeof(global::System.Int32));
            }
    
            ObjectParameter idShipParameter;
            if (idShip.HasValue)
            {
                idShipParameter = new ObjectParameter("idShip", idShip);
            }
            else
            {
                idShipParameter = new ObjectParameter("idShip", typeof(global::System.Int32));
            }
    
            ObjectParameter reasonParameter;
            if (reason != null)
            {
                reasonParameter = new ObjectParameter("reason", reason);
            }
            else
            {
                reasonParameter = new ObjectParameter("reason", typeof(global::System.String));
            }
    
            ObjectParameter incrementNumParameter;
            if (incrementNum.HasValue)
            {
                incrementNumParameter = new ObjectParameter("incrementNum", incrementNum);
            }
            else
            {
                incrementNumParameter = new ObjectParameter("incrementNum", typeof(global::System.Decimal));
            }
    
            return base.ExecuteFunction("DoStoreReserve", idStoreReserve, idStoreItemParameter, idShipParameter, reasonParameter, incrementNumParameter, currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="idStoreReserve">No Metadata Documentation available.</param>
        /// <param name="idStoreItem">No Metadata Documentation available.</param>
        /// <param name="idShip">No Metadata Documentation available.</param>
        /// <param name="idJobPlan">No Metadata Documentation available.</param>
        /// <param name="incrementNum">No Metadata Documentation available.</param>
        /// <param name="currentNumberReserve">No Metadata Documentation available.</param>
        /// <param name="currentNumberAllReserve">No Metadata Documentation available.</param>
        /// <param name="currentNumberInStore">No Metadata Documentation available.</param>
        /// <param name="result">No Metadata Documentation available.</param>
        public int DoStoreReserveForJobPlan(ObjectParameter idStoreReserve, Nullable<int> idStoreItem, Nullable<int> idShip, Nullable<int> idJobPlan, Nullable<decimal> incrementNum, ObjectParameter currentNumberReserve, ObjectParameter currentNumberAllReserve, ObjectParameter currentNumberInStore, ObjectParameter result)
        {
            ObjectParameter idStoreItemParameter;
            if (idStoreItem.HasValue)
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", idStoreItem);
            }
            else
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", typeof(global::System.Int32));
            }
    
            ObjectParameter idShipParameter;
            if (idShip.HasValue)
            {
                idShipParameter = new ObjectParameter("idShip", idShip);
            }
            else
            {
                idShipParameter = new ObjectParameter("idShip", typeof(global::System.Int32));
            }
    
            ObjectParameter idJobPlanParameter;
            if (idJobPlan.HasValue)
            {
                idJobPlanParameter = new ObjectParameter("idJobPlan", idJobPlan);
            }
            else
            {
                idJobPlanParameter = new ObjectParameter("idJobPlan", typeof(global::System.Int32));
            }
    
            ObjectParameter incrementNumParameter;
            if (incrementNum.HasValue)
            {
                incrementNumParameter = new ObjectParameter("incrementNum", incrementNum);
            }
            else
            {
                incrementNumParameter = new ObjectParameter("incrementNum", typeof(global::System.Decimal));
            }
    
            return base.ExecuteFunction("DoStoreReserveForJobPlan", idStoreReserve, idStoreItemParameter, idShipParameter, idJobPlanParameter, incrementNumParameter, currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="idStoreItem">No Metadata Documentation available.</param>
        /// <param name="number">No Metadata Documentation available.</param>
        public int DoStoreReception(Nullable<int> idStoreItem, Nullable<decimal> number)
        {
            ObjectParameter idStoreItemParameter;
            if (idStoreItem.HasValue)
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", idStoreItem);
            }
            else
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", typeof(global::System.Int32));
            }
    
            ObjectParameter numberParameter;
            if (number.HasValue)
            {
                numberParameter = new ObjectParameter("number", number);
            }
            else
            {
                numberParameter = new ObjectParameter("number", typeof(global::System.Decimal));
            }
    
            return base.ExecuteFunction("DoStoreReception", idStoreItemParameter, numberParameter);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="idStoreItem">No Metadata Documentation available.</param>
        /// <param name="number">No Metadata Documentation available.</param>
        /// <param name="idStoreReserve">No Metadata Documentation available.</param>
        /// <param name="isReserveForJobPlan">No Metadata Documentation available.</param>
        /// <param name="currentNumberReserve">No Metadata Documentation available.</param>
        /// <param name="currentNumberAllReserve">No Metadata Documentation available.</param>
        /// <param name="currentNumberInStore">No Metadata Documentation available.</param>
        /// <param name="result">No Metadata Documentation available.</param>
        public int DoStoreConsumption(Nullable<int> idStoreItem, Nullable<decimal> number, Nullable<int> idStoreReserve, Nullable<bool> isReserveForJobPlan, ObjectParameter currentNumberReserve, ObjectParameter currentNumberAllReserve, ObjectParameter currentNumberInStore, ObjectParameter result)
        {
            ObjectParameter idStoreItemParameter;
            if (idStoreItem.HasValue)
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", idStoreItem);
            }
            else
            {
                idStoreItemParameter = new ObjectParameter("idStoreItem", typeof(global::System.Int32));
            }
    
            ObjectParameter numberParameter;
            if (number.HasValue)
            {
                numberParameter = new ObjectParameter("number", number);
            }
            else
            {
                numberParameter = new ObjectParameter("number", typeof(global::System.Decimal));
            }
    
            ObjectParameter idStoreReserveParameter;
            if (idStoreReserve.HasValue)
            {
                idStoreReserveParameter = new ObjectParameter("idStoreReserve", idStoreReserve);
            }
            else
            {
                idStoreReserveParameter = new ObjectParameter("idStoreReserve", typeof(global::System.Int32));
            }
    
            ObjectParameter isReserveForJobPlanParameter;
            if (isReserveForJobPlan.HasValue)
            {
                isReserveForJobPlanParameter = new ObjectParameter("isReserveForJobPlan", isReserveForJobPlan);
            }
            else
            {
                isReserveForJobPlanParameter = new ObjectParameter("isReserveForJobPlan", typeof(global::System.Boolean));
            }
    
            return base.ExecuteFunction("DoStoreConsumption", idStoreItemParameter, numberParameter, idStoreReserveParameter, isReserveForJobPlanParameter, currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
        }

        #endregion

    }
}
