using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_TJob__Rank", "C_Rank", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.C_Rank), "pms_TJob", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_TJob), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_TJob_pms_ChangeInfo1", "pms_TJob", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_TJob), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_TJob_pms_JobType", "pms_JobType", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_JobType), "pms_TJob", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_TJob), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_TJob_pms_TObject", "pms_TObject", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_TObject), "pms_TJob", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_TJob), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_TJob")]
    public partial class pms_TJob : EntityObject, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdTObject;
        private string _Description;
        private string _InstructionRef;
        private string _Instruction;
        private string _AdditionalInfo;
        private string _Note;
        private int? _IdResponsibleRank;
        private int? _NormPerformance;
        private int? _IdJobType;
        private bool _IsOneTime;
        private bool _IsSupervised;
        private int _IdChangeInfo;
        private bool? _IsInMonitoring;
        private string _ShortNameForMonitoring;

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdTObject
        {
            get { return _IdTObject; }
            set
            {
                ReportPropertyChanging("IdTObject");
                _IdTObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTObject");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string InstructionRef
        {
            get { return _InstructionRef; }
            set
            {
                ReportPropertyChanging("InstructionRef");
                _InstructionRef = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("InstructionRef");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Instruction
        {
            get { return _Instruction; }
            set
            {
                ReportPropertyChanging("Instruction");
                _Instruction = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Instruction");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string AdditionalInfo
        {
            get { return _AdditionalInfo; }
            set
            {
                ReportPropertyChanging("AdditionalInfo");
                _AdditionalInfo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AdditionalInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Note
        {
            get { return _Note; }
            set
            {
                ReportPropertyChanging("Note");
                _Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Note");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdResponsibleRank
        {
            get { return _IdResponsibleRank; }
            set
            {
                ReportPropertyChanging("IdResponsibleRank");
                _IdResponsibleRank = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdResponsibleRank");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? NormPerformance
        {
            get { return _NormPerformance; }
            set
            {
                ReportPropertyChanging("NormPerformance");
                _NormPerformance = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NormPerformance");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdJobType
        {
            get { return _IdJobType; }
            set
            {
                ReportPropertyChanging("IdJobType");
                _IdJobType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsOneTime
        {
            get { return _IsOneTime; }
            set
            {
                ReportPropertyChanging("IsOneTime");
                _IsOneTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsOneTime");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsSupervised
        {
            get { return _IsSupervised; }
            set
            {
                ReportPropertyChanging("IsSupervised");
                _IsSupervised = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSupervised");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdChangeInfo
        {
            get { return _IdChangeInfo; }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public bool? IsInMonitoring
        {
            get { return _IsInMonitoring; }
            set
            {
                ReportPropertyChanging("IsInMonitoring");
                _IsInMonitoring = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsInMonitoring");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string ShortNameForMonitoring
        {
            get { return _ShortNameForMonitoring; }
            set
            {
                ReportPropertyChanging("ShortNameForMonitoring");
                _ShortNameForMonitoring = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ShortNameForMonitoring");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJob_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJob_pms_TObject", "pms_TObject")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_TObject pms_TObject
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TJob_pms_TObject", "pms_TObject").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TJob_pms_TObject", "pms_TObject").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_TObject> pms_TObjectReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TJob_pms_TObject", "pms_TObject"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject>("ShipManager.FK_pms_TJob_pms_TObject", "pms_TObject", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJob_pms_JobType", "pms_JobType")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_JobType pms_JobType
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobType>("ShipManager.FK_pms_TJob_pms_JobType", "pms_JobType").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobType>("ShipManager.FK_pms_TJob_pms_JobType", "pms_JobType").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_JobType> pms_JobTypeReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobType>("ShipManager.FK_pms_TJob_pms_JobType", "pms_JobType"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobType>("ShipManager.FK_pms_TJob_pms_JobType", "pms_JobType", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJob__Rank", "C_Rank")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_Rank C_Rank
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_pms_TJob__Rank", "C_Rank").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_pms_TJob__Rank", "C_Rank").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_Rank> C_RankReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_pms_TJob__Rank", "C_Rank"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Rank>("ShipManager.FK_pms_TJob__Rank", "C_Rank", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJobSpare_pms_TJob", "pms_TJob_Spare")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_TJob_Spare> pms_TJob_Spares
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob_Spare>("ShipManager.FK_pms_TJobSpare_pms_TJob", "pms_TJob_Spare"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob_Spare>("ShipManager.FK_pms_TJobSpare_pms_TJob", "pms_TJob_Spare", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job_pms_TJob", "pms_Job")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Job> pms_Jobs
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job>("ShipManager.FK_pms_Job_pms_TJob", "pms_Job"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job>("ShipManager.FK_pms_Job_pms_TJob", "pms_Job", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJob_File_pms_TJob", "pms_TJob_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_TJob_File> pms_TJob_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob_File>("ShipManager.FK_pms_TJob_File_pms_TJob", "pms_TJob_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob_File>("ShipManager.FK_pms_TJob_File_pms_TJob", "pms_TJob_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJobPeriod_pms_TJob", "pms_TJobPeriod")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_TJobPeriod> pms_TJobPeriods
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJobPeriod>("ShipManager.FK_pms_TJobPeriod_pms_TJob", "pms_TJobPeriod"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJobPeriod>("ShipManager.FK_pms_TJobPeriod_pms_TJob", "pms_TJobPeriod", value);
            }
        }
    }
}
