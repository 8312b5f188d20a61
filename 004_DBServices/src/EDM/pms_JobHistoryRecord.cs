using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryRecord__Person", "C_Person", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.C_Person), "pms_JobHistoryRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryRecord), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryRecord_pms_ChangeInfo1", "pms_JobHistoryRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryRecord), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryRecord_pms_Job", "pms_JobHistoryRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryRecord), "pms_Job", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Job), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobPlan", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_JobPlan), "pms_JobHistoryRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryRecord), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_JobHistoryRecord")]
    public partial class pms_JobHistoryRecord : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdJob;
        private DateTime _ExecuteDate;
        private int _RecordType;
        private string _ControlState;
        private string _JobDoneInfo;
        private int? _IdResponsible;
        private int? _IdJobPlan;
        private int? _IdJobHistoryRecordPreviousPostponed;
        private bool? _IsNotOnTime_Do;
        private bool? _IsNotOnTime_Result;
        private int? _IDOuter;
        private int _IdChangeInfo;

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
        public int IdJob
        {
            get { return _IdJob; }
            set
            {
                ReportPropertyChanging("IdJob");
                _IdJob = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJob");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime ExecuteDate
        {
            get { return _ExecuteDate; }
            set
            {
                ReportPropertyChanging("ExecuteDate");
                _ExecuteDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExecuteDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int RecordType
        {
            get { return _RecordType; }
            set
            {
                ReportPropertyChanging("RecordType");
                _RecordType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string ControlState
        {
            get { return _ControlState; }
            set
            {
                ReportPropertyChanging("ControlState");
                _ControlState = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ControlState");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string JobDoneInfo
        {
            get { return _JobDoneInfo; }
            set
            {
                ReportPropertyChanging("JobDoneInfo");
                _JobDoneInfo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("JobDoneInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdResponsible
        {
            get { return _IdResponsible; }
            set
            {
                ReportPropertyChanging("IdResponsible");
                _IdResponsible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdResponsible");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdJobPlan
        {
            get { return _IdJobPlan; }
            set
            {
                ReportPropertyChanging("IdJobPlan");
                _IdJobPlan = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobPlan");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdJobHistoryRecordPreviousPostponed
        {
            get { return _IdJobHistoryRecordPreviousPostponed; }
            set
            {
                ReportPropertyChanging("IdJobHistoryRecordPreviousPostponed");
                _IdJobHistoryRecordPreviousPostponed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobHistoryRecordPreviousPostponed");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public bool? IsNotOnTime_Do
        {
            get { return _IsNotOnTime_Do; }
            set
            {
                ReportPropertyChanging("IsNotOnTime_Do");
                _IsNotOnTime_Do = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsNotOnTime_Do");
            }
        }

        /// <summary>Computed: the record was done late (null - not worked out yet)</summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public bool? IsNotOnTime_Result
        {
            get { return _IsNotOnTime_Result; }
            set
            {
                ReportPropertyChanging("IsNotOnTime_Result");
                _IsNotOnTime_Result = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsNotOnTime_Result");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IDOuter
        {
            get { return _IDOuter; }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryRecord_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryRecord_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryRecord_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryRecord_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryRecord_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryRecord_pms_Job", "pms_Job")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Job pms_Job
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobHistoryRecord_pms_Job", "pms_Job").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobHistoryRecord_pms_Job", "pms_Job").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Job> pms_JobReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobHistoryRecord_pms_Job", "pms_Job"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Job>("ShipManager.FK_pms_JobHistoryRecord_pms_Job", "pms_Job", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobPlan")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_JobPlan pms_JobPlan
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPlan>("ShipManager.FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobPlan").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPlan>("ShipManager.FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobPlan").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_JobPlan> pms_JobPlanReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPlan>("ShipManager.FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobPlan"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobPlan>("ShipManager.FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobPlan", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryRecord__Person", "C_Person")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_Person C_Person
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_JobHistoryRecord__Person", "C_Person").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_JobHistoryRecord__Person", "C_Person").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_Person> C_PersonReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_JobHistoryRecord__Person", "C_Person"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Person>("ShipManager.FK_pms_JobHistoryRecord__Person", "C_Person", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_StoreInventoryRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_StoreInventoryRecord> pms_StoreInventoryRecords
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_StoreInventoryRecord"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_StoreInventoryRecord", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryCounterRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobHistoryCounterRecord> pms_JobHistoryCounterRecords
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobHistoryCounterRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryCounterRecord"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobHistoryCounterRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryCounterRecord", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobHistoryRecord_File> pms_JobHistoryRecord_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobHistoryRecord_File>("ShipManager.FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobHistoryRecord_File>("ShipManager.FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord_File", value);
            }
        }
    }
}
