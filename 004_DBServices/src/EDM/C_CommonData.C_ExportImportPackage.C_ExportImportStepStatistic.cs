namespace DBServices.EDM {
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_CommonData")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    internal partial class C_CommonData : global::System.Data.Objects.DataClasses.EntityObject {
        
        /// <summary>
        /// Create a new C_CommonData object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="dBVersion">Initial value of the DBVersion property.</param>
        /// <param name="programVersion_1">Initial value of the ProgramVersion_1 property.</param>
        /// <param name="programVersion_2">Initial value of the ProgramVersion_2 property.</param>
        /// <param name="programVersion_3">Initial value of the ProgramVersion_3 property.</param>
        /// <param name="updatesPackageNum">Initial value of the UpdatesPackageNum property.</param>
        public static C_CommonData CreateC_CommonData(int id, int dBVersion, int programVersion_1, int programVersion_2, int programVersion_3, int updatesPackageNum) {
            C_CommonData c_CommonData = new C_CommonData();
            c_CommonData.Id = id;
            c_CommonData.DBVersion = dBVersion;
            c_CommonData.ProgramVersion_1 = programVersion_1;
            c_CommonData.ProgramVersion_2 = programVersion_2;
            c_CommonData.ProgramVersion_3 = programVersion_3;
            c_CommonData.UpdatesPackageNum = updatesPackageNum;
            return c_CommonData;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if (this._Id != value) {
                    this.IdChanging(value);
                    this.ReportPropertyChanging("Id");
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                    this.IdChanged();
                }
            }
        }
        private int _Id;
        partial void IdChanging(int value);
        partial void IdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> UpdatesDate {
            get {
                return this._UpdatesDate;
            }
            set {
                this.UpdatesDateChanging(value);
                this.ReportPropertyChanging("UpdatesDate");
                this._UpdatesDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdatesDate");
                this.UpdatesDateChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _UpdatesDate;
        partial void UpdatesDateChanging(global::System.Nullable<global::System.DateTime> value);
        partial void UpdatesDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> UpdatesProgramWorkStatus {
            get {
                return this._UpdatesProgramWorkStatus;
            }
            set {
                this.UpdatesProgramWorkStatusChanging(value);
                this.ReportPropertyChanging("UpdatesProgramWorkStatus");
                this._UpdatesProgramWorkStatus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdatesProgramWorkStatus");
                this.UpdatesProgramWorkStatusChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _UpdatesProgramWorkStatus;
        partial void UpdatesProgramWorkStatusChanging(global::System.Nullable<global::System.Boolean> value);
        partial void UpdatesProgramWorkStatusChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ProgramModule {
            get {
                return this._ProgramModule;
            }
            set {
                this.ProgramModuleChanging(value);
                this.ReportPropertyChanging("ProgramModule");
                this._ProgramModule = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ProgramModule");
                this.ProgramModuleChanged();
            }
        }
        private global::System.Nullable<int> _ProgramModule;
        partial void ProgramModuleChanging(global::System.Nullable<int> value);
        partial void ProgramModuleChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DBVersion {
            get {
                return this._DBVersion;
            }
            set {
                this.DBVersionChanging(value);
                this.ReportPropertyChanging("DBVersion");
                this._DBVersion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DBVersion");
                this.DBVersionChanged();
            }
        }
        private int _DBVersion;
        partial void DBVersionChanging(int value);
        partial void DBVersionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProgramVersion_1 {
            get {
                return this._ProgramVersion_1;
            }
            set {
                this.ProgramVersion_1Changing(value);
                this.ReportPropertyChanging("ProgramVersion_1");
                this._ProgramVersion_1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ProgramVersion_1");
                this.ProgramVersion_1Changed();
            }
        }
        private int _ProgramVersion_1;
        partial void ProgramVersion_1Changing(int value);
        partial void ProgramVersion_1Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProgramVersion_2 {
            get {
                return this._ProgramVersion_2;
            }
            set {
                this.ProgramVersion_2Changing(value);
                this.ReportPropertyChanging("ProgramVersion_2");
                this._ProgramVersion_2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ProgramVersion_2");
                this.ProgramVersion_2Changed();
            }
        }
        private int _ProgramVersion_2;
        partial void ProgramVersion_2Changing(int value);
        partial void ProgramVersion_2Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProgramVersion_3 {
            get {
                return this._ProgramVersion_3;
            }
            set {
                this.ProgramVersion_3Changing(value);
                this.ReportPropertyChanging("ProgramVersion_3");
                this._ProgramVersion_3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ProgramVersion_3");
                this.ProgramVersion_3Changed();
            }
        }
        private int _ProgramVersion_3;
        partial void ProgramVersion_3Changing(int value);
        partial void ProgramVersion_3Changed();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UpdatesPackageNum {
            get {
                return this._UpdatesPackageNum;
            }
            set {
                this.UpdatesPackageNumChanging(value);
                this.ReportPropertyChanging("UpdatesPackageNum");
                this._UpdatesPackageNum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdatesPackageNum");
                this.UpdatesPackageNumChanged();
            }
        }
        private int _UpdatesPackageNum;
        partial void UpdatesPackageNumChanging(int value);
        partial void UpdatesPackageNumChanged();
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_ExportImportPackage")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class C_ExportImportPackage : global::System.Data.Objects.DataClasses.EntityObject {
        
        /// <summary>
        /// Create a new C_ExportImportPackage object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idUniq">Initial value of the IdUniq property.</param>
        public static C_ExportImportPackage CreateC_ExportImportPackage(int id, global::System.Guid idUniq) {
            C_ExportImportPackage c_ExportImportPackage = new C_ExportImportPackage();
            c_ExportImportPackage.Id = id;
            c_ExportImportPackage.IdUniq = idUniq;
            return c_ExportImportPackage;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if (this._Id != value) {
                    this.IdChanging(value);
                    this.ReportPropertyChanging("Id");
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                    this.IdChanged();
                }
            }
        }
        private int _Id;
        partial void IdChanging(int value);
        partial void IdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid IdUniq {
            get {
                return this._IdUniq;
            }
            set {
                this.IdUniqChanging(value);
                this.ReportPropertyChanging("IdUniq");
                this._IdUniq = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdUniq");
                this.IdUniqChanged();
            }
        }
        private global::System.Guid _IdUniq;
        partial void IdUniqChanging(global::System.Guid value);
        partial void IdUniqChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] BaseData {
            get {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(this._BaseData);
            }
            set {
                this.BaseDataChanging(value);
                this.ReportPropertyChanging("BaseData");
                this._BaseData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BaseData");
                this.BaseDataChanged();
            }
        }
        private byte[] _BaseData;
        partial void BaseDataChanging(byte[] value);
        partial void BaseDataChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__ExportImportInfo__ExportImportPackage", "C_ExportImportInfo")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<C_ExportImportInfo> C_ExportImportInfos {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<C_ExportImportInfo>("UsualEntity.FK__ExportImportInfo__ExportImportPackage", "C_ExportImportInfo");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<C_ExportImportInfo>("UsualEntity.FK__ExportImportInfo__ExportImportPackage", "C_ExportImportInfo", value);
                }
            }
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_ExportImportStepStatistic")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class C_ExportImportStepStatistic : global::System.Data.Objects.DataClasses.EntityObject {
        
        /// <summary>
        /// Create a new C_ExportImportStepStatistic object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="numberInPackage">Initial value of the NumberInPackage property.</param>
        /// <param name="idExportImportInfo">Initial value of the IdExportImportInfo property.</param>
        /// <param name="step">Initial value of the Step property.</param>
        public static C_ExportImportStepStatistic CreateC_ExportImportStepStatistic(int id, int numberInPackage, int idExportImportInfo, int step) {
            C_ExportImportStepStatistic c_ExportImportStepStatistic = new C_ExportImportStepStatistic();
            c_ExportImportStepStatistic.Id = id;
            c_ExportImportStepStatistic.NumberInPackage = numberInPackage;
            c_ExportImportStepStatistic.IdExportImportInfo = idExportImportInfo;
            c_ExportImportStepStatistic.Step = step;
            return c_ExportImportStepStatistic;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if (this._Id != value) {
                    this.IdChanging(value);
                    this.ReportPropertyChanging("Id");
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                    this.IdChanged();
                }
            }
        }
        private int _Id;
        partial void IdChanging(int value);
        partial void IdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> NumberProcessed {
            get {
                return this._NumberProcessed;
            }
            set {
                this.NumberProcessedChanging(value);
                this.ReportPropertyChanging("NumberProcessed");
                this._NumberProcessed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NumberProcessed");
                this.NumberProcessedChanged();
            }
        }
        private global::System.Nullable<int> _NumberProcessed;
        partial void NumberProcessedChanging(global::System.Nullable<int> value);
        partial void NumberProcessedChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberInPackage {
            get {
                return this._NumberInPackage;
            }
            set {
                this.NumberInPackageChanging(value);
                this.ReportPropertyChanging("NumberInPackage");
                this._NumberInPackage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NumberInPackage");
                this.NumberInPackageChanged();
            }
        }
        private int _NumberInPackage;
        partial void NumberInPackageChanging(int value);
        partial void NumberInPackageChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdExportImportInfo {
            get {
                return this._IdExportImportInfo;
            }
            set {
                this.IdExportImportInfoChanging(value);
                this.ReportPropertyChanging("IdExportImportInfo");
                this._IdExportImportInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdExportImportInfo");
                this.IdExportImportInfoChanged();
            }
        }
        private int _IdExportImportInfo;
        partial void IdExportImportInfoChanging(int value);
        partial void IdExportImportInfoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Step {
            get {
                return this._Step;
            }
            set {
                this.StepChanging(value);
                this.ReportPropertyChanging("Step");
                this._Step = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Step");
                this.StepChanged();
            }
        }
        private int _Step;
        partial void StepChanging(int value);
        partial void StepChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportInfo")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public DBServices.EDM.C_ExportImportInfo C_ExportImportInfo {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ExportImportInfo>("UsualEntity.FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportInfo").Value;
            }
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ExportImportInfo>("UsualEntity.FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.C_ExportImportInfo> C_ExportImportInfoReference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ExportImportInfo>("UsualEntity.FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportInfo");
            }
            set {
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ExportImportInfo>("UsualEntity.FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportInfo", value);
                }
            }
        }
    }
}
