using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_VoyagePeriod__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "mrv_VoyagePeriod", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_VoyagePeriod), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_VoyagePeriod_mrv_Voyage", "mrv_Voyage", RelationshipMultiplicity.One, typeof(DBServices.EDM.mrv_Voyage), "mrv_VoyagePeriod", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_VoyagePeriod), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_VoyagePeriod_mrv_PortStart", "mrv_Port", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.mrv_Port), "mrv_VoyagePeriod", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_VoyagePeriod), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_VoyagePeriod_mrv_PortEnd", "mrv_Port", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.mrv_Port), "mrv_VoyagePeriod", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_VoyagePeriod), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Period of a voyage between two ports or in port; PeriodType holds an MRV.MRV_PeriodType.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="mrv_VoyagePeriod")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class mrv_VoyagePeriod : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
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
        private int _Id;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdVoyage
        {
            get
            {
                return _IdVoyage;
            }
            set
            {
                ReportPropertyChanging("IdVoyage");
                _IdVoyage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdVoyage");
            }
        }
        private int _IdVoyage;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int PeriodType
        {
            get
            {
                return _PeriodType;
            }
            set
            {
                ReportPropertyChanging("PeriodType");
                _PeriodType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PeriodType");
            }
        }
        private int _PeriodType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsMRV
        {
            get
            {
                return _IsMRV;
            }
            set
            {
                ReportPropertyChanging("IsMRV");
                _IsMRV = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMRV");
            }
        }
        private bool _IsMRV;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdPortStart
        {
            get
            {
                return _IdPortStart;
            }
            set
            {
                ReportPropertyChanging("IdPortStart");
                _IdPortStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPortStart");
            }
        }
        private global::System.Nullable<int> _IdPortStart;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PortStartOther
        {
            get
            {
                return _PortStartOther;
            }
            set
            {
                ReportPropertyChanging("PortStartOther");
                _PortStartOther = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PortStartOther");
            }
        }
        private string _PortStartOther;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<bool> IsPortStartOtherEC
        {
            get
            {
                return _IsPortStartOtherEC;
            }
            set
            {
                ReportPropertyChanging("IsPortStartOtherEC");
                _IsPortStartOtherEC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsPortStartOtherEC");
            }
        }
        private global::System.Nullable<bool> _IsPortStartOtherEC;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdPortEnd
        {
            get
            {
                return _IdPortEnd;
            }
            set
            {
                ReportPropertyChanging("IdPortEnd");
                _IdPortEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPortEnd");
            }
        }
        private global::System.Nullable<int> _IdPortEnd;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PortEndOther
        {
            get
            {
                return _PortEndOther;
            }
            set
            {
                ReportPropertyChanging("PortEndOther");
                _PortEndOther = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PortEndOther");
            }
        }
        private string _PortEndOther;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<bool> IsPortEndOtherEC
        {
            get
            {
                return _IsPortEndOtherEC;
            }
            set
            {
                ReportPropertyChanging("IsPortEndOtherEC");
                _IsPortEndOtherEC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsPortEndOtherEC");
            }
        }
        private global::System.Nullable<bool> _IsPortEndOtherEC;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DateTimeStart
        {
            get
            {
                return _DateTimeStart;
            }
            set
            {
                ReportPropertyChanging("DateTimeStart");
                _DateTimeStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTimeStart");
            }
        }
        private global::System.DateTime _DateTimeStart;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DateTimeEnd
        {
            get
            {
                return _DateTimeEnd;
            }
            set
            {
                ReportPropertyChanging("DateTimeEnd");
                _DateTimeEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTimeEnd");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DateTimeEnd;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Description_Company
        {
            get
            {
                return _Description_Company;
            }
            set
            {
                ReportPropertyChanging("Description_Company");
                _Description_Company = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description_Company");
            }
        }
        private string _Description_Company;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Description_Ship
        {
            get
            {
                return _Description_Ship;
            }
            set
            {
                ReportPropertyChanging("Description_Ship");
                _Description_Ship = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description_Ship");
            }
        }
        private string _Description_Ship;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> Distance
        {
            get
            {
                return _Distance;
            }
            set
            {
                ReportPropertyChanging("Distance");
                _Distance = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Distance");
            }
        }
        private global::System.Nullable<decimal> _Distance;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> AmountOfCargo
        {
            get
            {
                return _AmountOfCargo;
            }
            set
            {
                ReportPropertyChanging("AmountOfCargo");
                _AmountOfCargo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AmountOfCargo");
            }
        }
        private global::System.Nullable<decimal> _AmountOfCargo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> DurationInHours
        {
            get
            {
                return _DurationInHours;
            }
            set
            {
                ReportPropertyChanging("DurationInHours");
                _DurationInHours = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DurationInHours");
            }
        }
        private global::System.Nullable<int> _DurationInHours;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> CargoVolume
        {
            get
            {
                return _CargoVolume;
            }
            set
            {
                ReportPropertyChanging("CargoVolume");
                _CargoVolume = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CargoVolume");
            }
        }
        private global::System.Nullable<decimal> _CargoVolume;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> DynamicFuel
        {
            get
            {
                return _DynamicFuel;
            }
            set
            {
                ReportPropertyChanging("DynamicFuel");
                _DynamicFuel = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DynamicFuel");
            }
        }
        private global::System.Nullable<decimal> _DynamicFuel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> HeatFuel
        {
            get
            {
                return _HeatFuel;
            }
            set
            {
                ReportPropertyChanging("HeatFuel");
                _HeatFuel = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HeatFuel");
            }
        }
        private global::System.Nullable<decimal> _HeatFuel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private global::System.Nullable<int> _IDOuter;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private int _IdChangeInfo;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_VoyagePeriod__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_VoyagePeriod__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_VoyagePeriod__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_VoyagePeriod__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_VoyagePeriod__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_VoyagePeriod_mrv_Voyage", "mrv_Voyage")]
        public mrv_Voyage mrv_Voyage
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Voyage>("ShipManager.FK_mrv_VoyagePeriod_mrv_Voyage", "mrv_Voyage").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Voyage>("ShipManager.FK_mrv_VoyagePeriod_mrv_Voyage", "mrv_Voyage").Value = value;
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_VoyagePeriod_mrv_PortStart", "mrv_Port")]
        public mrv_Port mrv_PortStart
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortStart", "mrv_Port").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortStart", "mrv_Port").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<mrv_Port> mrv_PortStartReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortStart", "mrv_Port");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortStart", "mrv_Port", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_VoyagePeriod_mrv_PortEnd", "mrv_Port")]
        public mrv_Port mrv_PortEnd
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortEnd", "mrv_Port").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortEnd", "mrv_Port").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<mrv_Port> mrv_PortEndReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortEnd", "mrv_Port");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<mrv_Port>("ShipManager.FK_mrv_VoyagePeriod_mrv_PortEnd", "mrv_Port", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_FuelType_VoyagePeriod_mrv_VoyagePeriod", "mrv_FuelType_VoyagePeriod")]
        public EntityCollection<mrv_FuelType_VoyagePeriod> mrv_FuelType_VoyagePeriods
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<mrv_FuelType_VoyagePeriod>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_VoyagePeriod", "mrv_FuelType_VoyagePeriod");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<mrv_FuelType_VoyagePeriod>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_VoyagePeriod", "mrv_FuelType_VoyagePeriod", value);
                }
            }
        }

        #endregion
    }
}
