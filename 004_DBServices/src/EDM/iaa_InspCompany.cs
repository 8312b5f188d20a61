/*
 * Maps an inspection row of the ShipManager model onto a change-tracked Entity Framework object
 * keyed by IdInsp alone. As with the other entities in this model, each scalar setter brackets its
 * write with ReportPropertyChanging and ReportPropertyChanged, and only the key setter skips
 * unchanged values. Related data is not stored in fields. A many-side EntityCollection of
 * iaa_AnswerCompany rows and single references to an inspector, an inspection name and a
 * questionnaire are all resolved through the RelationshipManager by relationship and role name.
 */
namespace DBServices.EDM {
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using System.Xml.Serialization;


    /// <summary>
    /// IsReference=true makes DataContract serialization write each object once, so objects that
    /// point back at this inspection through its answer collection do not cause a loop.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_InspCompany")]
    [DataContract(IsReference=true)]
    public class iaa_InspCompany : EntityObject {

        #region Factory Method

        /// <summary>
        /// Create a new iaa_InspCompany object.
        /// </summary>
        /// <param name="idInsp">Initial value of IdInsp.</param>
        /// <param name="idInspName">Initial value of IdInspName.</param>
        /// <param name="planDate">Initial value of PlanDate.</param>
        /// <param name="notifyDays">Initial value of NotifyDays.</param>
        /// <param name="idInspector">Initial value of IdInspector.</param>
        /// <param name="closed">Initial value of Closed.</param>
        public static iaa_InspCompany Createiaa_InspCompany(int idInsp, int idInspName, global::System.DateTime planDate, int notifyDays, int idInspector, bool closed) {
            // All six required values are assigned, including PlanDate. FactDate, Notice and
            // IdQuestionnaire start as null. Example: Createiaa_InspCompany(7, 2, planDate, 10, 4,
            // false) gives an open inspection with NotifyDays 10 and no fact date.
            return new iaa_InspCompany {
                IdInsp = idInsp,
                IdInspName = idInspName,
                PlanDate = planDate,
                NotifyDays = notifyDays,
                IdInspector = idInspector,
                Closed = closed,
            };
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// The only key field, so IdInsp alone must be unique among inspections.
        /// </summary>
        private int _IdInsp;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int IdInsp {
            get {
                return this._IdInsp;
            }
            set {
                // Reassigning the same key raises no notifications, so writing an unchanged value
                // to a tracked key is harmless.
                if (this._IdInsp != value) {
                    this.ReportPropertyChanging("IdInsp");
                    this._IdInsp = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("IdInsp");
                }
            }
        }

        /// <summary>
        /// Required int outside the key, so its setter reports every assignment.
        /// </summary>
        private int _IdInspName;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int IdInspName {
            get {
                return this._IdInspName;
            }
            set {
                this.ReportPropertyChanging("IdInspName");
                this._IdInspName = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdInspName");
            }
        }

        /// <summary>
        /// Non-nullable DateTime: an object built without the factory keeps DateTime.MinValue here
        /// until it is set.
        /// </summary>
        private System.DateTime _PlanDate;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public System.DateTime PlanDate {
            get {
                return this._PlanDate;
            }
            set {
                this.ReportPropertyChanging("PlanDate");
                this._PlanDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PlanDate");
            }
        }

        /// <summary>
        /// No range check is applied, so zero or negative day counts are stored as given.
        /// </summary>
        private int _NotifyDays;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int NotifyDays {
            get {
                return this._NotifyDays;
            }
            set {
                this.ReportPropertyChanging("NotifyDays");
                this._NotifyDays = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NotifyDays");
            }
        }

        private int _IdInspector;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int IdInspector {
            get {
                return this._IdInspector;
            }
            set {
                this.ReportPropertyChanging("IdInspector");
                this._IdInspector = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdInspector");
            }
        }

        /// <summary>
        /// Null until set. Nothing here compares it with PlanDate.
        /// </summary>
        private Nullable<System.DateTime> _FactDate;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<System.DateTime> FactDate {
            get {
                return this._FactDate;
            }
            set {
                this.ReportPropertyChanging("FactDate");
                this._FactDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FactDate");
            }
        }

        /// <summary>
        /// Defaults to false for an object built without the factory. Nothing here ties Closed to
        /// FactDate being set.
        /// </summary>
        private bool _Closed;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public bool Closed {
            get {
                return this._Closed;
            }
            set {
                this.ReportPropertyChanging("Closed");
                this._Closed = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Closed");
            }
        }

        private string _Notice;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Notice {
            get {
                return this._Notice;
            }
            set {
                this.ReportPropertyChanging("Notice");
                // The second argument, true, allows null, so an empty notice can be stored as
                // null.
                this._Notice = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Notice");
            }
        }

        private Nullable<int> _IdQuestionnaire;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> IdQuestionnaire {
            get {
                return this._IdQuestionnaire;
            }
            set {
                this.ReportPropertyChanging("IdQuestionnaire");
                // Null is accepted, meaning no questionnaire id is recorded.
                this._IdQuestionnaire = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdQuestionnaire");
            }
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// DataMember keeps the answer collection in DataContract output, while XmlIgnore and
        /// SoapIgnore drop it from XML and SOAP serialization.
        /// </summary>
        [SoapIgnore()]
        [DataMember()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_InspComp", "iaa_AnswerCompany")]
        public EntityCollection<iaa_AnswerCompany> iaa_AnswerCompanies {
            get {
                // Returns the live EntityCollection, which holds only the answers that are loaded
                // or attached. Adding to or removing from it changes the relationship in the
                // context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_InspComp", "iaa_AnswerCompany");
            }
            set {
                // A null collection is ignored. A non-null one is handed to
                // InitializeRelatedCollection, which is how a deserialized collection is wired
                // back in.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_InspComp", "iaa_AnswerCompany", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspComp_Inspector", "iaa_Inspector")]
        public DBServices.EDM.iaa_Inspector iaa_Inspector {
            get {
                // Value is the inspector the context holds for this relationship, or null when
                // none is present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Inspector>("ShipManager.FK_InspComp_Inspector", "iaa_Inspector").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Inspector>("ShipManager.FK_InspComp_Inspector", "iaa_Inspector").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<DBServices.EDM.iaa_Inspector> iaa_InspectorReference {
            get {
                // The reference itself, used to load the inspector explicitly or to read its key
                // without the object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Inspector>("ShipManager.FK_InspComp_Inspector", "iaa_Inspector");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.iaa_Inspector>("ShipManager.FK_InspComp_Inspector", "iaa_Inspector", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspComp_InspName", "iaa_InspectionName")]
        public DBServices.EDM.iaa_InspectionName iaa_InspectionName {
            get {
                // Same pattern under FK_InspComp_InspName: assigning Value links a name, and
                // assigning null unlinks it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_InspectionName>("ShipManager.FK_InspComp_InspName", "iaa_InspectionName").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_InspectionName>("ShipManager.FK_InspComp_InspName", "iaa_InspectionName").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<DBServices.EDM.iaa_InspectionName> iaa_InspectionNameReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_InspectionName>("ShipManager.FK_InspComp_InspName", "iaa_InspectionName");
            }
            set {
                // A null assignment leaves the current reference in place.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.iaa_InspectionName>("ShipManager.FK_InspComp_InspName", "iaa_InspectionName", value);
                }
            }
        }

        [SoapIgnore()]
        [DataMember()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspCompany_Questionnaire", "iaa_Questionnaire")]
        public DBServices.EDM.iaa_Questionnaire iaa_Questionnaire {
            get {
                // The attribute order differs from the other links, but the relationship name used
                // here must still match the attribute's.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Questionnaire>("ShipManager.FK_InspCompany_Questionnaire", "iaa_Questionnaire").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Questionnaire>("ShipManager.FK_InspCompany_Questionnaire", "iaa_Questionnaire").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<DBServices.EDM.iaa_Questionnaire> iaa_QuestionnaireReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Questionnaire>("ShipManager.FK_InspCompany_Questionnaire", "iaa_Questionnaire");
            }
            set {
                // As with every Reference setter in this model, only a non-null value is
                // initialized.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.iaa_Questionnaire>("ShipManager.FK_InspCompany_Questionnaire", "iaa_Questionnaire", value);
                }
            }
        }

        #endregion
    }
}
