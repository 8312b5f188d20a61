using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_FuelType_VoyagePeriod__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "mrv_FuelType_VoyagePeriod", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_FuelType_VoyagePeriod), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_FuelType_VoyagePeriod_mrv_FuelType", "mrv_FuelType", RelationshipMultiplicity.One, typeof(DBServices.EDM.mrv_FuelType), "mrv_FuelType_VoyagePeriod", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_FuelType_VoyagePeriod), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_FuelType_VoyagePeriod_mrv_VoyagePeriod", "mrv_VoyagePeriod", RelationshipMultiplicity.One, typeof(DBServices.EDM.mrv_VoyagePeriod), "mrv_FuelType_VoyagePeriod", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_FuelType_VoyagePeriod), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Fuel of one type used in a voyage period, with the quantity remaining at its start and end.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="mrv_FuelType_VoyagePeriod")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class mrv_FuelType_VoyagePeriod : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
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
        public int IdFuelType
        {
            get
            {
                return _IdFuelType;
            }
            set
            {
                ReportPropertyChanging("IdFuelType");
                _IdFuelType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFuelType");
            }
        }
        private int _IdFuelType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdVoyagePeriod
        {
            get
            {
                return _IdVoyagePeriod;
            }
            set
            {
                ReportPropertyChanging("IdVoyagePeriod");
                _IdVoyagePeriod = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdVoyagePeriod");
            }
        }
        private int _IdVoyagePeriod;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> notused_Consumption
        {
            get
            {
                return _notused_Consumption;
            }
            set
            {
                ReportPropertyChanging("notused_Consumption");
                _notused_Consumption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("notused_Consumption");
            }
        }
        private global::System.Nullable<decimal> _notused_Consumption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal RemainQuantityStart
        {
            get
            {
                return _RemainQuantityStart;
            }
            set
            {
                ReportPropertyChanging("RemainQuantityStart");
                _RemainQuantityStart = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RemainQuantityStart");
            }
        }
        private decimal _RemainQuantityStart;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> RemainQuantityEnd
        {
            get
            {
                return _RemainQuantityEnd;
            }
            set
            {
                ReportPropertyChanging("RemainQuantityEnd");
                _RemainQuantityEnd = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RemainQuantityEnd");
            }
        }
        private global::System.Nullable<decimal> _RemainQuantityEnd;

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
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_FuelType_VoyagePeriod__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_FuelType_VoyagePeriod__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_FuelType_VoyagePeriod__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_FuelType_VoyagePeriod__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_FuelType_VoyagePeriod__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_FuelType_VoyagePeriod_mrv_FuelType", "mrv_FuelType")]
        public mrv_FuelType mrv_FuelType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_FuelType>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_FuelType", "mrv_FuelType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_FuelType>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_FuelType", "mrv_FuelType").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<mrv_FuelType> mrv_FuelTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_FuelType>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_FuelType", "mrv_FuelType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<mrv_FuelType>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_FuelType", "mrv_FuelType", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_FuelType_VoyagePeriod_mrv_VoyagePeriod", "mrv_VoyagePeriod")]
        public mrv_VoyagePeriod mrv_VoyagePeriod
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_VoyagePeriod>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_VoyagePeriod", "mrv_VoyagePeriod").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<mrv_VoyagePeriod>("ShipManager.FK_mrv_FuelType_VoyagePeriod_mrv_VoyagePeriod", "mrv_VoyagePeriod").Value = value;
            }
        }
        #endregion
    }
}
