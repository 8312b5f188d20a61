using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_Voyage__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "mrv_Voyage", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_Voyage), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_Voyage_mrv_PortEnd", "mrv_Port", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.mrv_Port), "mrv_Voyage", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_Voyage), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Voyage of a ship, numbered per ship; it is made of voyage periods.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="mrv_Voyage")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class mrv_Voyage : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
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

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
            }
        }
        private global::System.Nullable<int> _IdShip;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Number
        {
            get
            {
                return _Number;
            }
            set
            {
                ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Number");
            }
        }
        private int _Number;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsClose
        {
            get
            {
                return _IsClose;
            }
            set
            {
                ReportPropertyChanging("IsClose");
                _IsClose = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsClose");
            }
        }
        private bool _IsClose;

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
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_Voyage__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Voyage__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Voyage__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Voyage__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Voyage__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_Voyage_mrv_PortEnd", "mrv_Port")]
        public mrv_Port mrv_PortEnd
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_Voyage_mrv_PortEnd", "mrv_Port").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_Voyage_mrv_PortEnd", "mrv_Port").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<mrv_Port> mrv_PortEndReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_Port>("ShipManager.FK_mrv_Voyage_mrv_PortEnd", "mrv_Port");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<mrv_Port>("ShipManager.FK_mrv_Voyage_mrv_PortEnd", "mrv_Port", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_VoyagePeriod_mrv_Voyage", "mrv_VoyagePeriod")]
        public EntityCollection<mrv_VoyagePeriod> mrv_VoyagePeriods
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<mrv_VoyagePeriod>("ShipManager.FK_mrv_VoyagePeriod_mrv_Voyage", "mrv_VoyagePeriod");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<mrv_VoyagePeriod>("ShipManager.FK_mrv_VoyagePeriod_mrv_Voyage", "mrv_VoyagePeriod", value);
                }
            }
        }

        #endregion
    }
}
