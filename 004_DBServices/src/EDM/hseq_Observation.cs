using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Observation__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "hseq_Observation", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Observation), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Observation_hseq_Inspection", "hseq_Inspection", RelationshipMultiplicity.One, typeof(DBServices.EDM.hseq_Inspection), "hseq_Observation", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Observation), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Observation__Person", "C_Person", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.C_Person), "hseq_Observation", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Observation), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Observation__Rank", "C_Rank", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.C_Rank), "hseq_Observation", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Observation), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Observation or nonconformity found by an inspection; Type holds an HSEQ.ObservationType.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="hseq_Observation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class hseq_Observation : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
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
        public int IdInspection
        {
            get
            {
                return _IdInspection;
            }
            set
            {
                ReportPropertyChanging("IdInspection");
                _IdInspection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspection");
            }
        }
        private int _IdInspection;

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
        public string Observation
        {
            get
            {
                return _Observation;
            }
            set
            {
                ReportPropertyChanging("Observation");
                _Observation = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Observation");
            }
        }
        private string _Observation;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Reason
        {
            get
            {
                return _Reason;
            }
            set
            {
                ReportPropertyChanging("Reason");
                _Reason = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reason");
            }
        }
        private string _Reason;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CorrectAction
        {
            get
            {
                return _CorrectAction;
            }
            set
            {
                ReportPropertyChanging("CorrectAction");
                _CorrectAction = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CorrectAction");
            }
        }
        private string _CorrectAction;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string WarningAction
        {
            get
            {
                return _WarningAction;
            }
            set
            {
                ReportPropertyChanging("WarningAction");
                _WarningAction = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("WarningAction");
            }
        }
        private string _WarningAction;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdPersonInCompany
        {
            get
            {
                return _IdPersonInCompany;
            }
            set
            {
                ReportPropertyChanging("IdPersonInCompany");
                _IdPersonInCompany = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPersonInCompany");
            }
        }
        private global::System.Nullable<int> _IdPersonInCompany;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PersonInCompany
        {
            get
            {
                return _PersonInCompany;
            }
            set
            {
                ReportPropertyChanging("PersonInCompany");
                _PersonInCompany = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PersonInCompany");
            }
        }
        private string _PersonInCompany;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdRankInShip
        {
            get
            {
                return _IdRankInShip;
            }
            set
            {
                ReportPropertyChanging("IdRankInShip");
                _IdRankInShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRankInShip");
            }
        }
        private global::System.Nullable<int> _IdRankInShip;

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
        public global::System.Nullable<global::System.DateTime> ClosedDate
        {
            get
            {
                return _ClosedDate;
            }
            set
            {
                ReportPropertyChanging("ClosedDate");
                _ClosedDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _ClosedDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsRequiredCompanyAttention
        {
            get
            {
                return _IsRequiredCompanyAttention;
            }
            set
            {
                ReportPropertyChanging("IsRequiredCompanyAttention");
                _IsRequiredCompanyAttention = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsRequiredCompanyAttention");
            }
        }
        private bool _IsRequiredCompanyAttention;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsAgreedInCompany
        {
            get
            {
                return _IsAgreedInCompany;
            }
            set
            {
                ReportPropertyChanging("IsAgreedInCompany");
                _IsAgreedInCompany = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsAgreedInCompany");
            }
        }
        private bool _IsAgreedInCompany;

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
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Observation__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Observation__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Observation__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_hseq_Observation__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation_hseq_Inspection", "hseq_Inspection")]
        public hseq_Inspection hseq_Inspection
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Observation_hseq_Inspection", "hseq_Inspection").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Observation_hseq_Inspection", "hseq_Inspection").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<hseq_Inspection> hseq_InspectionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Observation_hseq_Inspection", "hseq_Inspection");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Observation_hseq_Inspection", "hseq_Inspection", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation__Person", "C_Person")]
        public C_Person C_Person
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_hseq_Observation__Person", "C_Person").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_hseq_Observation__Person", "C_Person").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Person> C_PersonReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_hseq_Observation__Person", "C_Person");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Person>("ShipManager.FK_hseq_Observation__Person", "C_Person", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation__Rank", "C_Rank")]
        public C_Rank C_Rank
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_hseq_Observation__Rank", "C_Rank").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_hseq_Observation__Rank", "C_Rank").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Rank> C_RankReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_hseq_Observation__Rank", "C_Rank");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Rank>("ShipManager.FK_hseq_Observation__Rank", "C_Rank", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation_File_hseq_Observation", "hseq_Observation_File")]
        public EntityCollection<hseq_Observation_File> hseq_Observation_Files
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<hseq_Observation_File>("ShipManager.FK_hseq_Observation_File_hseq_Observation", "hseq_Observation_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<hseq_Observation_File>("ShipManager.FK_hseq_Observation_File_hseq_Observation", "hseq_Observation_File", value);
                }
            }
        }

        #endregion
    }
}
