using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionName", RelationshipMultiplicity.One, typeof(DBServices.EDM.hseq_InspectionName), "hseq_InspectionPlan", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_InspectionPlan), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Planned and actual date of one named inspection on one ship.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="hseq_InspectionPlan")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class hseq_InspectionPlan : EntityObject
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
        public int IdInspectionName
        {
            get
            {
                return _IdInspectionName;
            }
            set
            {
                ReportPropertyChanging("IdInspectionName");
                _IdInspectionName = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspectionName");
            }
        }
        private int _IdInspectionName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdShip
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
        private int _IdShip;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime PlanDate
        {
            get
            {
                return _PlanDate;
            }
            set
            {
                ReportPropertyChanging("PlanDate");
                _PlanDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PlanDate");
            }
        }
        private global::System.DateTime _PlanDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FactDate
        {
            get
            {
                return _FactDate;
            }
            set
            {
                ReportPropertyChanging("FactDate");
                _FactDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FactDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _FactDate;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionName")]
        public hseq_InspectionName hseq_InspectionName
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionName").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionName").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<hseq_InspectionName> hseq_InspectionNameReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionName");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_InspectionPlan_hseq_InspectionName", "hseq_InspectionName", value);
                }
            }
        }

        #endregion
    }
}
