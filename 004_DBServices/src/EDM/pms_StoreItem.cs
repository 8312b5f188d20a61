using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_StoreItem_pms_ChangeInfo1", "pms_StoreItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_StoreItem), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_StoreItem_pms_SpareLib", "pms_StoreItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_StoreItem), "pms_SpareLib", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_SpareLib), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_StoreItem_pms_Spare_Ship", "pms_StoreItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_StoreItem), "pms_Spare_Ship", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_Spare_Ship), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_StoreItem_pms_StoreLocation", "pms_StoreItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_StoreItem), "pms_StoreLocation", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_StoreLocation), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_StoreItem_pms_StoreSection", "pms_StoreSection", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_StoreSection), "pms_StoreItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_StoreItem), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_StoreItem")]
    public partial class pms_StoreItem : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int? _IdSpare;
        private int _IdSpareLib;
        private int? _IdStoreSection;
        private int? _IdStoreLocation;
        private decimal _Number;
        private decimal? _NumberMin;
        private decimal? _NumberMinAdditionaly;
        private string _Note;
        private bool _IsActive;
        private int? _IdShip;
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdSpare
        {
            get { return _IdSpare; }
            set
            {
                ReportPropertyChanging("IdSpare");
                _IdSpare = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpare");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdSpareLib
        {
            get { return _IdSpareLib; }
            set
            {
                ReportPropertyChanging("IdSpareLib");
                _IdSpareLib = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareLib");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdStoreSection
        {
            get { return _IdStoreSection; }
            set
            {
                ReportPropertyChanging("IdStoreSection");
                _IdStoreSection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdStoreSection");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdStoreLocation
        {
            get { return _IdStoreLocation; }
            set
            {
                ReportPropertyChanging("IdStoreLocation");
                _IdStoreLocation = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdStoreLocation");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? NumberMin
        {
            get { return _NumberMin; }
            set
            {
                ReportPropertyChanging("NumberMin");
                _NumberMin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberMin");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? NumberMinAdditionaly
        {
            get { return _NumberMinAdditionaly; }
            set
            {
                ReportPropertyChanging("NumberMinAdditionaly");
                _NumberMinAdditionaly = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberMinAdditionaly");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreItem_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreItem_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreItem_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreItem_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreItem_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreItem_pms_Spare_Ship", "pms_Spare_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Spare_Ship pms_Spare_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_StoreItem_pms_Spare_Ship", "pms_Spare_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_StoreItem_pms_Spare_Ship", "pms_Spare_Ship").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Spare_Ship> pms_Spare_ShipReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_StoreItem_pms_Spare_Ship", "pms_Spare_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_StoreItem_pms_Spare_Ship", "pms_Spare_Ship", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreItem_pms_SpareLib", "pms_SpareLib")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_SpareLib pms_SpareLib
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_StoreItem_pms_SpareLib", "pms_SpareLib").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_StoreItem_pms_SpareLib", "pms_SpareLib").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_SpareLib> pms_SpareLibReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_StoreItem_pms_SpareLib", "pms_SpareLib"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareLib>("ShipManager.FK_pms_StoreItem_pms_SpareLib", "pms_SpareLib", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreItem_pms_StoreLocation", "pms_StoreLocation")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_StoreLocation pms_StoreLocation
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreLocation>("ShipManager.FK_pms_StoreItem_pms_StoreLocation", "pms_StoreLocation").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreLocation>("ShipManager.FK_pms_StoreItem_pms_StoreLocation", "pms_StoreLocation").Value = value; }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreItem_pms_StoreSection", "pms_StoreSection")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_StoreSection pms_StoreSection
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreSection>("ShipManager.FK_pms_StoreItem_pms_StoreSection", "pms_StoreSection").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreSection>("ShipManager.FK_pms_StoreItem_pms_StoreSection", "pms_StoreSection").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_StoreSection> pms_StoreSectionReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreSection>("ShipManager.FK_pms_StoreItem_pms_StoreSection", "pms_StoreSection"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_StoreSection>("ShipManager.FK_pms_StoreItem_pms_StoreSection", "pms_StoreSection", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreInventoryRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_StoreInventoryRecord> pms_StoreInventoryRecords
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreInventoryRecord"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreInventoryRecord", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreReserve_pms_StoreItem", "pms_StoreReserve")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_StoreReserve> pms_StoreReserves
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreReserve>("ShipManager.FK_pms_StoreReserve_pms_StoreItem", "pms_StoreReserve"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreReserve>("ShipManager.FK_pms_StoreReserve_pms_StoreItem", "pms_StoreReserve", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreReserveForJobPlan")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_StoreReserveForJobPlan> pms_StoreReserveForJobPlans
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreReserveForJobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreReserveForJobPlan"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreReserveForJobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_StoreItem", "pms_StoreReserveForJobPlan", value);
            }
        }
    }
}
