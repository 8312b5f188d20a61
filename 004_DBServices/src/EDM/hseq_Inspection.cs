using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Inspection__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "hseq_Inspection", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Inspection), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Inspection_hseq_InspectionName", "hseq_InspectionName", RelationshipMultiplicity.One, typeof(DBServices.EDM.hseq_InspectionName), "hseq_Inspection", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Inspection), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Inspection_hseq_Inspector", "hseq_Inspector", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.hseq_Inspector), "hseq_Inspection", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Inspection), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Inspection of a ship (IdShip set) or audit of the company (IdShip null); InspState holds an HSEQ.InspectionState.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="hseq_Inspection")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class hseq_Inspection : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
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

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdInspector
        {
            get
            {
                return _IdInspector;
            }
            set
            {
                ReportPropertyChanging("IdInspector");
                _IdInspector = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspector");
            }
        }
        private global::System.Nullable<int> _IdInspector;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string InspectorOther
        {
            get
            {
                return _InspectorOther;
            }
            set
            {
                ReportPropertyChanging("InspectorOther");
                _InspectorOther = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("InspectorOther");
            }
        }
        private string _InspectorOther;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                ReportPropertyChanging("Date");
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
            }
        }
        private global::System.DateTime _Date;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> PerformToDate
        {
            get
            {
                return _PerformToDate;
            }
            set
            {
                ReportPropertyChanging("PerformToDate");
                _PerformToDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PerformToDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _PerformToDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> Notification
        {
            get
            {
                return _Notification;
            }
            set
            {
                ReportPropertyChanging("Notification");
                _Notification = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Notification");
            }
        }
        private global::System.Nullable<int> _Notification;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Port
        {
            get
            {
                return _Port;
            }
            set
            {
                ReportPropertyChanging("Port");
                _Port = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Port");
            }
        }
        private string _Port;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CommentByCompany
        {
            get
            {
                return _CommentByCompany;
            }
            set
            {
                ReportPropertyChanging("CommentByCompany");
                _CommentByCompany = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CommentByCompany");
            }
        }
        private string _CommentByCompany;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CommentByShip
        {
            get
            {
                return _CommentByShip;
            }
            set
            {
                ReportPropertyChanging("CommentByShip");
                _CommentByShip = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CommentByShip");
            }
        }
        private string _CommentByShip;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int InspState
        {
            get
            {
                return _InspState;
            }
            set
            {
                ReportPropertyChanging("InspState");
                _InspState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InspState");
            }
        }
        private int _InspState;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsCreatedByCompany
        {
            get
            {
                return _IsCreatedByCompany;
            }
            set
            {
                ReportPropertyChanging("IsCreatedByCompany");
                _IsCreatedByCompany = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCreatedByCompany");
            }
        }
        private bool _IsCreatedByCompany;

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
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Inspection__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Inspection__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Inspection__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Inspection__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection_hseq_InspectionName", "hseq_InspectionName")]
        public hseq_InspectionName hseq_InspectionName
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_Inspection_hseq_InspectionName", "hseq_InspectionName").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_Inspection_hseq_InspectionName", "hseq_InspectionName").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<hseq_InspectionName> hseq_InspectionNameReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_Inspection_hseq_InspectionName", "hseq_InspectionName");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<hseq_InspectionName>("ShipManager.FK_hseq_Inspection_hseq_InspectionName", "hseq_InspectionName", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection_hseq_Inspector", "hseq_Inspector")]
        public hseq_Inspector hseq_Inspector
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspector>("ShipManager.FK_hseq_Inspection_hseq_Inspector", "hseq_Inspector").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspector>("ShipManager.FK_hseq_Inspection_hseq_Inspector", "hseq_Inspector").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<hseq_Inspector> hseq_InspectorReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspector>("ShipManager.FK_hseq_Inspection_hseq_Inspector", "hseq_Inspector");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<hseq_Inspector>("ShipManager.FK_hseq_Inspection_hseq_Inspector", "hseq_Inspector", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation_hseq_Inspection", "hseq_Observation")]
        public EntityCollection<hseq_Observation> hseq_Observations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<hseq_Observation>("ShipManager.FK_hseq_Observation_hseq_Inspection", "hseq_Observation");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<hseq_Observation>("ShipManager.FK_hseq_Observation_hseq_Inspection", "hseq_Observation", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection_File")]
        public EntityCollection<hseq_Inspection_File> hseq_Inspection_Files
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<hseq_Inspection_File>("ShipManager.FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<hseq_Inspection_File>("ShipManager.FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection_File", value);
                }
            }
        }

        #endregion
    }
}
