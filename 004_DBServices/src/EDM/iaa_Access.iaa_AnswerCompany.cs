namespace DBServices.EDM {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// There are no comments for ShipManager.iaa_Access in the schema.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_Access")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class iaa_Access : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new iaa_Access object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idUser">Initial value of the IdUser property.</param>
        /// <param name="inspCompanyAccess">Initial value of the InspCompanyAccess property.</param>
        /// <param name="inspShipAccess">Initial value of the InspShipAccess property.</param>
        public static iaa_Access Createiaa_Access(global::System.Int32 id, global::System.Int32 idUser, global::System.Boolean inspCompanyAccess, global::System.Boolean inspShipAccess) {
            iaa_Access iaa_Access = new iaa_Access();
            iaa_Access.Id = id;
            iaa_Access.IdUser = idUser;
            iaa_Access.InspCompanyAccess = inspCompanyAccess;
            iaa_Access.InspShipAccess = inspShipAccess;
            return iaa_Access;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
        
        /// <summary>
        /// There are no comments for IdUser in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdUser {
            get {
                return _IdUser;
            }
            set {
                OnIdUserChanging(value);
                ReportPropertyChanging("IdUser");
                _IdUser = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUser");
                OnIdUserChanged();
            }
        }
        private global::System.Int32 _IdUser;
        partial void OnIdUserChanging(global::System.Int32 value);
        partial void OnIdUserChanged();
        
        /// <summary>
        /// There are no comments for InspCompanyAccess in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean InspCompanyAccess {
            get {
                return _InspCompanyAccess;
            }
            set {
                OnInspCompanyAccessChanging(value);
                ReportPropertyChanging("InspCompanyAccess");
                _InspCompanyAccess = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InspCompanyAccess");
                OnInspCompanyAccessChanged();
            }
        }
        private global::System.Boolean _InspCompanyAccess;
        partial void OnInspCompanyAccessChanging(global::System.Boolean value);
        partial void OnInspCompanyAccessChanged();
        
        /// <summary>
        /// There are no comments for InspShipAccess in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean InspShipAccess {
            get {
                return _InspShipAccess;
            }
            set {
                OnInspShipAccessChanging(value);
                ReportPropertyChanging("InspShipAccess");
                _InspShipAccess = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InspShipAccess");
                OnInspShipAccessChanged();
            }
        }
        private global::System.Boolean _InspShipAccess;
        partial void OnInspShipAccessChanging(global::System.Boolean value);
        partial void OnInspShipAccessChanged();
        
        /// <summary>
        /// There are no comments for IdInspector in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdInspector {
            get {
                return _IdInspector;
            }
            set {
                OnIdInspectorChanging(value);
                ReportPropertyChanging("IdInspector");
                _IdInspector = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspector");
                OnIdInspectorChanged();
            }
        }
        private Nullable<global::System.Int32> _IdInspector;
        partial void OnIdInspectorChanging(Nullable<global::System.Int32> value);
        partial void OnIdInspectorChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for iaa_Inspector in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_Access_iaa_Inspector", "iaa_Inspector")]
        public iaa_Inspector iaa_Inspector {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_iaa_Access_iaa_Inspector", "iaa_Inspector").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_iaa_Access_iaa_Inspector", "iaa_Inspector").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for iaa_Inspector in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_Inspector> iaa_InspectorReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_iaa_Access_iaa_Inspector", "iaa_Inspector");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Inspector>("ShipManager.FK_iaa_Access_iaa_Inspector", "iaa_Inspector", value);
                }
            }
        }

        #endregion

    }
    /// <summary>
    /// There are no comments for ShipManager.iaa_AnswerCompany in the schema.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_AnswerCompany")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class iaa_AnswerCompany : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new iaa_AnswerCompany object.
        /// </summary>
        /// <param name="idAnswer">Initial value of the IdAnswer property.</param>
        /// <param name="idInsp">Initial value of the IdInsp property.</param>
        public static iaa_AnswerCompany Createiaa_AnswerCompany(global::System.Int32 idAnswer, global::System.Int32 idInsp) {
            iaa_AnswerCompany iaa_AnswerCompany = new iaa_AnswerCompany();
            iaa_AnswerCompany.IdAnswer = idAnswer;
            iaa_AnswerCompany.IdInsp = idInsp;
            return iaa_AnswerCompany;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// There are no comments for IdAnswer in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdAnswer {
            get {
                return _IdAnswer;
            }
            set {
                if (_IdAnswer != value) {
                    OnIdAnswerChanging(value);
                    ReportPropertyChanging("IdAnswer");
                    _IdAnswer = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdAnswer");
                    OnIdAnswerChanged();
                }
            }
        }
        private global::System.Int32 _IdAnswer;
        partial void OnIdAnswerChanging(global::System.Int32 value);
        partial void OnIdAnswerChanged();
        
        /// <summary>
        /// There are no comments for IdInsp in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdInsp {
            get {
                return _IdInsp;
            }
            set {
                OnIdInspChanging(value);
                ReportPropertyChanging("IdInsp");
                _IdInsp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInsp");
                OnIdInspChanged();
            }
        }
        private global::System.Int32 _IdInsp;
        partial void OnIdInspChanging(global::System.Int32 value);
        partial void OnIdInspChanged();
        
        /// <summary>
        /// There are no comments for IdQuestion in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdQuestion {
            get {
                return _IdQuestion;
            }
            set {
                OnIdQuestionChanging(value);
                ReportPropertyChanging("IdQuestion");
                _IdQuestion = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdQuestion");
                OnIdQuestionChanged();
            }
        }
        private Nullable<global::System.Int32> _IdQuestion;
        partial void OnIdQuestionChanging(Nullable<global::System.Int32> value);
        partial void OnIdQuestionChanged();
        
        /// <summary>
        /// There are no comments for AnswerText in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AnswerText {
            get {
                return _AnswerText;
            }
            set {
                OnAnswerTextChanging(value);
                ReportPropertyChanging("AnswerText");
                _AnswerText = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AnswerText");
                OnAnswerTextChanged();
            }
        }
        private global::System.String _AnswerText;
        partial void OnAnswerTextChanging(global::System.String value);
        partial void OnAnswerTextChanged();
        
        /// <summary>
        /// There are no comments for AnswerChoice in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> AnswerChoice {
            get {
                return _AnswerChoice;
            }
            set {
                OnAnswerChoiceChanging(value);
                ReportPropertyChanging("AnswerChoice");
                _AnswerChoice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AnswerChoice");
                OnAnswerChoiceChanged();
            }
        }
        private Nullable<global::System.Int32> _AnswerChoice;
        partial void OnAnswerChoiceChanging(Nullable<global::System.Int32> value);
        partial void OnAnswerChoiceChanged();
        
        /// <summary>
        /// There are no comments for AnswerComment in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AnswerComment {
            get {
                return _AnswerComment;
            }
            set {
                OnAnswerCommentChanging(value);
                ReportPropertyChanging("AnswerComment");
                _AnswerComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AnswerComment");
                OnAnswerCommentChanged();
            }
        }
        private global::System.String _AnswerComment;
        partial void OnAnswerCommentChanging(global::System.String value);
        partial void OnAnswerCommentChanged();
        
        /// <summary>
        /// There are no comments for Observation in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Observation {
            get {
                return _Observation;
            }
            set {
                OnObservationChanging(value);
                ReportPropertyChanging("Observation");
                _Observation = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Observation");
                OnObservationChanged();
            }
        }
        private global::System.String _Observation;
        partial void OnObservationChanging(global::System.String value);
        partial void OnObservationChanged();
        
        /// <summary>
        /// There are no comments for Reason in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Reason {
            get {
                return _Reason;
            }
            set {
                OnReasonChanging(value);
                ReportPropertyChanging("Reason");
                _Reason = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reason");
                OnReasonChanged();
            }
        }
        private global::System.String _Reason;
        partial void OnReasonChanging(global::System.String value);
        partial void OnReasonChanged();
        
        /// <summary>
        /// There are no comments for CorrectAction in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CorrectAction {
            get {
                return _CorrectAction;
            }
            set {
                OnCorrectActionChanging(value);
                ReportPropertyChanging("CorrectAction");
                _CorrectAction = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CorrectAction");
                OnCorrectActionChanged();
            }
        }
        private global::System.String _CorrectAction;
        partial void OnCorrectActionChanging(global::System.String value);
        partial void OnCorrectActionChanged();
        
        /// <summary>
        /// There are no comments for Warning in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Warning {
            get {
                return _Warning;
            }
            set {
                OnWarningChanging(value);
                ReportPropertyChanging("Warning");
                _Warning = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Warning");
                OnWarningChanged();
            }
        }
        private global::System.String _Warning;
        partial void OnWarningChanging(global::System.String value);
        partial void OnWarningChanged();
        
        /// <summary>
        /// There are no comments for ClosedTillDate in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ClosedTillDate {
            get {
                return _ClosedTillDate;
            }
            set {
                OnClosedTillDateChanging(value);
                ReportPropertyChanging("ClosedTillDate");
                _ClosedTillDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedTillDate");
                OnClosedTillDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ClosedTillDate;
        partial void OnClosedTillDateChanging(Nullable<global::System.DateTime> value);
        partial void OnClosedTillDateChanged();
        
        /// <summary>
        /// There are no comments for IdResponsible in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdResponsible {
            get {
                return _IdResponsible;
            }
            set {
                OnIdResponsibleChanging(value);
                ReportPropertyChanging("IdResponsible");
                _IdResponsible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdResponsible");
                OnIdResponsibleChanged();
            }
        }
        private Nullable<global::System.Int32> _IdResponsible;
        partial void OnIdResponsibleChanging(Nullable<global::System.Int32> value);
        partial void OnIdResponsibleChanged();
        
        /// <summary>
        /// There are no comments for ClosedDate in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ClosedDate {
            get {
                return _ClosedDate;
            }
            set {
                OnClosedDateChanging(value);
                ReportPropertyChanging("ClosedDate");
                _ClosedDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedDate");
                OnClosedDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ClosedDate;
        partial void OnClosedDateChanging(Nullable<global::System.DateTime> value);
        partial void OnClosedDateChanged();
        
        /// <summary>
        /// There are no comments for IdRisk in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdRisk {
            get {
                return _IdRisk;
            }
            set {
                OnIdRiskChanging(value);
                ReportPropertyChanging("IdRisk");
                _IdRisk = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRisk");
                OnIdRiskChanged();
            }
        }
        private Nullable<global::System.Int32> _IdRisk;
        partial void OnIdRiskChanging(Nullable<global::System.Int32> value);
        partial void OnIdRiskChanged();
        
        /// <summary>
        /// There are no comments for BestPI in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BestPI {
            get {
                return _BestPI;
            }
            set {
                OnBestPIChanging(value);
                ReportPropertyChanging("BestPI");
                _BestPI = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BestPI");
                OnBestPIChanged();
            }
        }
        private global::System.String _BestPI;
        partial void OnBestPIChanging(global::System.String value);
        partial void OnBestPIChanged();
        
        /// <summary>
        /// There are no comments for IdObservationType in the schema.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdObservationType {
            get {
                return _IdObservationType;
            }
            set {
                OnIdObservationTypeChanging(value);
                ReportPropertyChanging("IdObservationType");
                _IdObservationType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObservationType");
                OnIdObservationTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _IdObservationType;
        partial void OnIdObservationTypeChanging(Nullable<global::System.Int32> value);
        partial void OnIdObservationTypeChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// There are no comments for C_Responsible in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_Responsible", "C_Responsible")]
        public C_Responsible C_Responsible {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Responsible>("ShipManager.FK_AnswerComp_Responsible", "C_Responsible").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Responsible>("ShipManager.FK_AnswerComp_Responsible", "C_Responsible").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for C_Responsible in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Responsible> C_ResponsibleReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Responsible>("ShipManager.FK_AnswerComp_Responsible", "C_Responsible");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Responsible>("ShipManager.FK_AnswerComp_Responsible", "C_Responsible", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for iaa_InspCompany in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_InspComp", "iaa_InspCompany")]
        public iaa_InspCompany iaa_InspCompany {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspCompany>("ShipManager.FK_AnswerComp_InspComp", "iaa_InspCompany").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspCompany>("ShipManager.FK_AnswerComp_InspComp", "iaa_InspCompany").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for iaa_InspCompany in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_InspCompany> iaa_InspCompanyReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspCompany>("ShipManager.FK_AnswerComp_InspComp", "iaa_InspCompany");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_InspCompany>("ShipManager.FK_AnswerComp_InspComp", "iaa_InspCompany", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for iaa_Question in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_Question", "iaa_Question")]
        public iaa_Question iaa_Question {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Question>("ShipManager.FK_AnswerComp_Question", "iaa_Question").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Question>("ShipManager.FK_AnswerComp_Question", "iaa_Question").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for iaa_Question in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_Question> iaa_QuestionReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Question>("ShipManager.FK_AnswerComp_Question", "iaa_Question");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Question>("ShipManager.FK_AnswerComp_Question", "iaa_Question", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for iaa_Risk in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_Risk", "iaa_Risk")]
        public iaa_Risk iaa_Risk {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Risk>("ShipManager.FK_AnswerComp_Risk", "iaa_Risk").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Risk>("ShipManager.FK_AnswerComp_Risk", "iaa_Risk").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for iaa_Risk in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_Risk> iaa_RiskReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Risk>("ShipManager.FK_AnswerComp_Risk", "iaa_Risk");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Risk>("ShipManager.FK_AnswerComp_Risk", "iaa_Risk", value);
                }
            }
        }
        /// <summary>
        /// There are no comments for iaa_ObservationType in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_ObservationType")]
        public iaa_ObservationType iaa_ObservationType {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_ObservationType").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_ObservationType").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for iaa_ObservationType in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_ObservationType> iaa_ObservationTypeReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_ObservationType");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_ObservationType", value);
                }
            }
        }

        #endregion

    }
}
