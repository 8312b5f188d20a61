using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectCounter_pms_ChangeInfo1", "pms_Object_Counter", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Counter), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectCounter_pms_Counter", "pms_Counter", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_Counter), "pms_Object_Counter", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Counter), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectCounter_pms_CounterType", "pms_CounterType", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_CounterType), "pms_Object_Counter", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Counter), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectCounter_pms_Object", "pms_Object_Counter", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Counter), "pms_Object", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Object), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Object_Counter")]
    public partial class pms_Object_Counter : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdObject;
        private int? _IdCounter;
        private int _IdCounterType;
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
        public int IdObject
        {
            get { return _IdObject; }
            set
            {
                ReportPropertyChanging("IdObject");
                _IdObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObject");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdCounterType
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectCounter_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectCounter_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectCounter_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectCounter_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectCounter_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectCounter_pms_Object", "pms_Object")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Object pms_Object
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectCounter_pms_Object", "pms_Object").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectCounter_pms_Object", "pms_Object").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Object> pms_ObjectReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectCounter_pms_Object", "pms_Object"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectCounter_pms_Object", "pms_Object", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectCounter_pms_CounterType", "pms_CounterType")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_CounterType pms_CounterType
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_ObjectCounter_pms_CounterType", "pms_CounterType").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_ObjectCounter_pms_CounterType", "pms_CounterType").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_CounterType> pms_CounterTypeReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_ObjectCounter_pms_CounterType", "pms_CounterType"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_CounterType>("ShipManager.FK_pms_ObjectCounter_pms_CounterType", "pms_CounterType", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectCounter_pms_Counter", "pms_Counter")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Counter pms_Counter
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Counter", "pms_Counter").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Counter", "pms_Counter").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Counter> pms_CounterReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Counter", "pms_Counter"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Counter", "pms_Counter", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobPeriod_pms_Object_Counter", "pms_JobPeriod")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobPeriod> pms_JobPeriods
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_Object_Counter", "pms_JobPeriod"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_Object_Counter", "pms_JobPeriod", value);
            }
        }
    }
}
