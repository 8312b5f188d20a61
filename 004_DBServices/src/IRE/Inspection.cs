/*
 * Defines the Inspection entity of the IRE model: a change-tracked record keyed by IdInsp with a
 * required name, date, questionnaire id and integer type, plus nullable ship and place details. It
 * is the one side of IRE.FK_Answer_Inspection, holding a collection of Answers. It also references
 * one Questionnaire and, optionally, one ShipType. Scalar setters run the partial Changing hook,
 * ReportPropertyChanging, SetValidValue, the store, ReportPropertyChanged and the partial Changed
 * hook, in that order. Navigation properties keep no state of their own and go through the
 * RelationshipManager.
 */
namespace DBServices.IRE
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="IRE", Name="Inspection")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    internal partial class Inspection : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Inspection object.
        /// </summary>
        /// <param name="idInsp">Initial value of the IdInsp property.</param>
        /// <param name="inspOrAuditName">Initial value of the InspOrAuditName property.</param>
        /// <param name="factDate">Initial value of the FactDate property.</param>
        /// <param name="idQuestionnaire">Initial value of the IdQuestionnaire property.</param>
        /// <param name="inspectType">Initial value of the InspectType property.</param>
        public static Inspection CreateInspection(int idInsp, string inspOrAuditName, global::System.DateTime factDate, int idQuestionnaire, int inspectType)
        {
            // All five non-nullable columns go through their setters, and InspOrAuditName throws
            // here if it is null. An Inspection built with the constructor instead keeps
            // default(DateTime) in FactDate and null in InspOrAuditName until they are set. The
            // nullable columns, such as Ship and IdShipType, start null.
            Inspection inspection = new Inspection();
            inspection.IdInsp = idInsp;
            inspection.InspOrAuditName = inspOrAuditName;
            inspection.FactDate = factDate;
            inspection.IdQuestionnaire = idQuestionnaire;
            inspection.InspectType = inspectType;
            return inspection;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdInsp
        {
            get
            {
                return _IdInsp;
            }
            set
            {
                // Assigning the current IdInsp is skipped, so no change report is raised. For
                // example, a new Inspection given id 0 records no key change, while id 5 does.
                if (_IdInsp != value)
                {
                    OnIdInspChanging(value);
                    ReportPropertyChanging("IdInsp");
                    _IdInsp = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdInsp");
                    OnIdInspChanged();
                }
            }
        }
        private int _IdInsp;
        partial void OnIdInspChanging(int value);
        partial void OnIdInspChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string InspOrAuditName
        {
            get
            {
                return _InspOrAuditName;
            }
            set
            {
                OnInspOrAuditNameChanging(value);
                ReportPropertyChanging("InspOrAuditName");
                // The false argument makes SetValidValue throw on a null name. An empty string is
                // still accepted.
                _InspOrAuditName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("InspOrAuditName");
                OnInspOrAuditNameChanged();
            }
        }
        private string _InspOrAuditName;
        partial void OnInspOrAuditNameChanging(string value);
        partial void OnInspOrAuditNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime FactDate
        {
            get
            {
                return _FactDate;
            }
            set
            {
                OnFactDateChanging(value);
                ReportPropertyChanging("FactDate");
                // A non-nullable DateTime, so there is no null case. SetValidValue passes the
                // value through, and no range or time-of-day rule is applied here.
                _FactDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FactDate");
                OnFactDateChanged();
            }
        }
        private global::System.DateTime _FactDate;
        partial void OnFactDateChanging(global::System.DateTime value);
        partial void OnFactDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Ship
        {
            get
            {
                return _Ship;
            }
            set
            {
                OnShipChanging(value);
                ReportPropertyChanging("Ship");
                // The true argument allows null. Ship, ShipIMO, PortOrCity and DepartmentName are
                // all nullable and unchecked free text; nothing here validates the format of
                // ShipIMO.
                _Ship = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Ship");
                OnShipChanged();
            }
        }
        private string _Ship;
        partial void OnShipChanging(string value);
        partial void OnShipChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ShipIMO
        {
            get
            {
                return _ShipIMO;
            }
            set
            {
                OnShipIMOChanging(value);
                ReportPropertyChanging("ShipIMO");
                _ShipIMO = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ShipIMO");
                OnShipIMOChanged();
            }
        }
        private string _ShipIMO;
        partial void OnShipIMOChanging(string value);
        partial void OnShipIMOChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PortOrCity
        {
            get
            {
                return _PortOrCity;
            }
            set
            {
                OnPortOrCityChanging(value);
                ReportPropertyChanging("PortOrCity");
                _PortOrCity = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PortOrCity");
                OnPortOrCityChanged();
            }
        }
        private string _PortOrCity;
        partial void OnPortOrCityChanging(string value);
        partial void OnPortOrCityChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string DepartmentName
        {
            get
            {
                return _DepartmentName;
            }
            set
            {
                OnDepartmentNameChanging(value);
                ReportPropertyChanging("DepartmentName");
                _DepartmentName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DepartmentName");
                OnDepartmentNameChanged();
            }
        }
        private string _DepartmentName;
        partial void OnDepartmentNameChanging(string value);
        partial void OnDepartmentNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdQuestionnaire
        {
            get
            {
                return _IdQuestionnaire;
            }
            set
            {
                OnIdQuestionnaireChanging(value);
                ReportPropertyChanging("IdQuestionnaire");
                // A plain required int next to the Questionnaire navigation property. This setter
                // does not change that reference, and the Questionnaire setter does not change
                // this value.
                _IdQuestionnaire = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdQuestionnaire");
                OnIdQuestionnaireChanged();
            }
        }
        private int _IdQuestionnaire;
        partial void OnIdQuestionnaireChanging(int value);
        partial void OnIdQuestionnaireChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int InspectType
        {
            get
            {
                return _InspectType;
            }
            set
            {
                OnInspectTypeChanging(value);
                ReportPropertyChanging("InspectType");
                // Stored as any int: no allowed set of type codes is checked here.
                _InspectType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InspectType");
                OnInspectTypeChanged();
            }
        }
        private int _InspectType;
        partial void OnInspectTypeChanging(int value);
        partial void OnInspectTypeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> IdShipType
        {
            get
            {
                return _IdShipType;
            }
            set
            {
                OnIdShipTypeChanging(value);
                ReportPropertyChanging("IdShipType");
                // Nullable, so an Inspection may have no ship type. It sits next to the ShipType
                // navigation property, and this setter does not change that reference.
                _IdShipType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShipType");
                OnIdShipTypeChanged();
            }
        }
        private Nullable<int> _IdShipType;
        partial void OnIdShipTypeChanging(Nullable<int> value);
        partial void OnIdShipTypeChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Answer_Inspection", "Answer")]
        public EntityCollection<Answer> Answers
        {
            get
            {
                // Returns the collection end with role Answer of IRE.FK_Answer_Inspection.
                // Answer.Inspection reads the same relationship from the other side, so adding an
                // answer here and setting that answer's Inspection describe the same link. The
                // attributes exclude it from XML and SOAP serialization but keep it as a data
                // member.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Answer>("IRE.FK_Answer_Inspection", "Answer");
            }
            set
            {
                // Null is ignored, so assigning null never clears the answers. A non-null
                // collection is attached with InitializeRelatedCollection, for example after
                // deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Answer>("IRE.FK_Answer_Inspection", "Answer", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Inspection_Questionnaire", "Questionnaire")]
        public Questionnaire Questionnaire
        {
            get
            {
                // Returns the Value of the Questionnaire end of IRE.FK_Inspection_Questionnaire,
                // or null when no Questionnaire is related. Assigning it links or, with null,
                // unlinks the questionnaire without touching IdQuestionnaire.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Questionnaire>("IRE.FK_Inspection_Questionnaire", "Questionnaire").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Questionnaire>("IRE.FK_Inspection_Questionnaire", "Questionnaire").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Questionnaire> QuestionnaireReference
        {
            get
            {
                // Returns the live EntityReference, giving access to Load and EntityKey for the
                // questionnaire.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Questionnaire>("IRE.FK_Inspection_Questionnaire", "Questionnaire");
            }
            set
            {
                // A null assignment is ignored. Otherwise the reference is attached with
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Questionnaire>("IRE.FK_Inspection_Questionnaire", "Questionnaire", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Inspection_ShipType", "ShipType")]
        public ShipType ShipType
        {
            get
            {
                // Returns the Value of the ShipType end of IRE.FK_Inspection_ShipType. It is null
                // when no ShipType is related, which matches a null IdShipType. The setter links
                // or unlinks the ship type through the relationship manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ShipType>("IRE.FK_Inspection_ShipType", "ShipType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ShipType>("IRE.FK_Inspection_ShipType", "ShipType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<ShipType> ShipTypeReference
        {
            get
            {
                // Returns the live EntityReference for the ship type, through which Load and
                // EntityKey are available.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ShipType>("IRE.FK_Inspection_ShipType", "ShipType");
            }
            set
            {
                // Null is ignored, so this property cannot be cleared by assignment. A non-null
                // reference is attached with InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ShipType>("IRE.FK_Inspection_ShipType", "ShipType", value);
                }
            }
        }

        #endregion
    }
}
