using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_InspectionName__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "hseq_InspectionName", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_InspectionName), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Name of an inspection or audit, for the fleet or for the company; Type holds an HSEQ.InspectionType.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="hseq_InspectionName")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class hseq_InspectionName : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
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
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Type");
            }
        }
        private int _Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsSIRE
        {
            get
            {
                return _IsSIRE;
            }
            set
            {
                ReportPropertyChanging("IsSIRE");
                _IsSIRE = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSIRE");
            }
        }
        private bool _IsSIRE;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsFlotInspection
        {
            get
            {
                return _IsFlotInspection;
            }
            set
            {
                ReportPropertyChanging("IsFlotInspection");
                _IsFlotInspection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsFlotInspection");
            }
        }
        private bool _IsFlotInspection;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsShowInPlan
        {
            get
            {
                return _IsShowInPlan;
            }
            set
            {
                ReportPropertyChanging("IsShowInPlan");
                _IsShowInPlan = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsShowInPlan");
            }
        }
        private bool _IsShowInPlan;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;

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
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_InspectionName__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_InspectionName__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_InspectionName__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_InspectionName__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_InspectionName__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection_hseq_InspectionName", "hseq_Inspection")]
        public EntityCollection<hseq_Inspection> hseq_Inspections
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<hseq_Inspection>("ShipManager.FK_hseq_Inspection_hseq_InspectionName", "hseq_Inspection");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<hseq_Inspection>("ShipManager.FK_hseq_Inspection_hseq_InspectionName", "hseq_Inspection", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionPlan")]
        public EntityCollection<hseq_InspectionPlan> hseq_InspectionPlans
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<hseq_InspectionPlan>("ShipManager.FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionPlan");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<hseq_InspectionPlan>("ShipManager.FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionPlan", value);
                }
            }
        }

        #endregion
    }
}
