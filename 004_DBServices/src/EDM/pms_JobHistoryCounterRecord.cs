using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryCounterRecord__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "pms_JobHistoryCounterRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryCounterRecord), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_Counter", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_Counter), "pms_JobHistoryCounterRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryCounterRecord), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_JobHistoryCounterRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryCounterRecord), "pms_CounterType", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_CounterType), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryCounterRecord", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryCounterRecord), "pms_JobHistoryRecord", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_JobHistoryRecord), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_JobHistoryCounterRecord")]
    public partial class pms_JobHistoryCounterRecord : EntityObject, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdJobHistoryRecord;
        private int? _IdCounter;
        private int? _IdCounterType;
        private decimal? _CounterValue;
        private DateTime? _DateValue;
        private decimal? _Period;
        private int? _Period_year;
        private int? _Period_month;
        private int? _Period_day;
        private decimal? _CounterValue_OnEnter;
        private DateTime? _DateValue_OnEnter;
        private decimal? _CounterValue_Plan;
        private DateTime? _DateValue_Plan;
        private decimal? _CounterValue_PostponedTo;
        private DateTime? _DateValue_PostponedTo;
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
        public int IdJobHistoryRecord
        {
            get { return _IdJobHistoryRecord; }
            set
            {
                ReportPropertyChanging("IdJobHistoryRecord");
                _IdJobHistoryRecord = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobHistoryRecord");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdCounter
        {
            get { return _IdCounter; }
            set
            {
                ReportPropertyChanging("IdCounter");
                _IdCounter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdCounter");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdCounterType
        {
            get { return _IdCounterType; }
            set
            {
                ReportPropertyChanging("IdCounterType");
                _IdCounterType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdCounterType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? CounterValue
        {
            get { return _CounterValue; }
            set
            {
                ReportPropertyChanging("CounterValue");
                _CounterValue = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CounterValue");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? DateValue
        {
            get { return _DateValue; }
            set
            {
                ReportPropertyChanging("DateValue");
                _DateValue = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateValue");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? Period
        {
            get { return _Period; }
            set
            {
                ReportPropertyChanging("Period");
                _Period = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Period_year
        {
            get { return _Period_year; }
            set
            {
                ReportPropertyChanging("Period_year");
                _Period_year = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period_year");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Period_month
        {
            get { return _Period_month; }
            set
            {
                ReportPropertyChanging("Period_month");
                _Period_month = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period_month");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Period_day
        {
            get { return _Period_day; }
            set
            {
                ReportPropertyChanging("Period_day");
                _Period_day = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period_day");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? CounterValue_OnEnter
        {
            get { return _CounterValue_OnEnter; }
            set
            {
                ReportPropertyChanging("CounterValue_OnEnter");
                _CounterValue_OnEnter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CounterValue_OnEnter");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? DateValue_OnEnter
        {
            get { return _DateValue_OnEnter; }
            set
            {
                ReportPropertyChanging("DateValue_OnEnter");
                _DateValue_OnEnter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateValue_OnEnter");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? CounterValue_Plan
        {
            get { return _CounterValue_Plan; }
            set
            {
                ReportPropertyChanging("CounterValue_Plan");
                _CounterValue_Plan = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CounterValue_Plan");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? DateValue_Plan
        {
            get { return _DateValue_Plan; }
            set
            {
                ReportPropertyChanging("DateValue_Plan");
                _DateValue_Plan = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateValue_Plan");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? CounterValue_PostponedTo
        {
            get { return _CounterValue_PostponedTo; }
            set
            {
                ReportPropertyChanging("CounterValue_PostponedTo");
                _CounterValue_PostponedTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CounterValue_PostponedTo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? DateValue_PostponedTo
        {
            get { return _DateValue_PostponedTo; }
            set
            {
                ReportPropertyChanging("DateValue_PostponedTo");
                _DateValue_PostponedTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateValue_PostponedTo");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryCounterRecord__ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryCounterRecord__ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryCounterRecord__ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryCounterRecord__ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobHistoryCounterRecord__ChangeInfo", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_JobHistoryRecord pms_JobHistoryRecord
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_JobHistoryRecord> pms_JobHistoryRecordReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_CounterType")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_CounterType pms_CounterType
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_CounterType").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_CounterType").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_CounterType> pms_CounterTypeReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_CounterType"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_CounterType>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_CounterType", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_Counter")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Counter pms_Counter
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_Counter").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_Counter").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Counter> pms_CounterReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_Counter"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Counter>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_Counter", value);
            }
        }
    }
}
