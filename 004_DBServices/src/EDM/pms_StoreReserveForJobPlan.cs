using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_StoreReserveForJobPlan", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_StoreReserveForJobPlan), "pms_JobPlan", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_JobPlan), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreReserveForJobPlan", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_StoreReserveForJobPlan), "pms_StoreItem", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_StoreItem), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_StoreReserveForJobPlan")]
    public partial class pms_StoreReserveForJobPlan : EntityObject
    {
        private int _Id;
        private int _IdStoreItem;
        private int? _IdShip;
        private int _IdJobPlan;
        private decimal _Number;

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
        public int IdStoreItem
        {
            get { return _IdStoreItem; }
            set
            {
                ReportPropertyChanging("IdStoreItem");
                _IdStoreItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdStoreItem");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdShip
        {
            get { return _IdShip; }
            set
            {
                ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdJobPlan
        {
            get { return _IdJobPlan; }
            set
            {
                ReportPropertyChanging("IdJobPlan");
                _IdJobPlan = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobPlan");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public decimal Number
        {
            get { return _Number; }
            set
            {
                ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Number");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_JobPlan")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_JobPlan pms_JobPlan
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_JobPlan").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_JobPlan").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_JobPlan> pms_JobPlanReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_JobPlan"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_JobPlan", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreItem")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_StoreItem pms_StoreItem
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreItem").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreItem").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_StoreItem> pms_StoreItemReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreItem"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreItem", value);
            }
        }
    }
}
