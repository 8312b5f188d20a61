/*
 * Maps one row of the ShipManager entity model onto a change-tracked Entity Framework object that
 * an ObjectContext can materialize, track and save. Each scalar setter wraps its field write in
 * ReportPropertyChanging and ReportPropertyChanged, which is how the context's state entry learns
 * the entity has changed before SaveChanges. The two key properties, IdShip and IdAnswer, skip
 * that pair when the value is unchanged; the other setters report on every assignment. The related
 * inspection, question, risk and observation-type objects are not kept in fields. Each one is
 * reached through the RelationshipManager by relationship and role name, so those strings must
 * match the model exactly.
 */
namespace DBServices.EDM {
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using System.Xml.Serialization;


    /// <summary>
    /// Serializable allows binary formatting. DataContract with IsReference=true writes each object
    /// once and refers back to it later, so a graph in which related entities point back at this
    /// answer serializes without looping. The EdmEntityType attribute ties the class to the model
    /// type of the same name in the ShipManager namespace.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_AnswerFlotOuter")]
    [DataContract(IsReference=true)]
    public class iaa_AnswerFlotOuter : EntityObject {

        #region Factory Method

        /// <summary>
        /// Create a new iaa_AnswerFlotOuter object.
        /// </summary>
        /// <param name="idShip">Initial value of IdShip.</param>
        /// <param name="idAnswer">Initial value of IdAnswer.</param>
        /// <param name="idInsp">Initial value of IdInsp.</param>
        public static iaa_AnswerFlotOuter Createiaa_AnswerFlotOuter(int idShip, int idAnswer, int idInsp) {
            // Only the three non-nullable properties are assigned; every nullable int, date and
            // string starts as null. Example: Createiaa_AnswerFlotOuter(5, 12, 3) yields IdShip 5,
            // IdAnswer 12 and IdInsp 3, with IdQuestion, AnswerText, ClosedDate and the rest null.
            // The object is not attached to any context until a caller adds it.
            return new iaa_AnswerFlotOuter {
                IdShip = idShip,
                IdAnswer = idAnswer,
                IdInsp = idInsp,
            };
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// Backing field for one half of the composite key. With _IdAnswer it identifies the row,
        /// so the pair, not either number alone, must be unique.
        /// </summary>
        private int _IdShip;

        /// <summary>
        /// EntityKeyProperty=true makes IdShip part of the entity key, and IsNullable=false means
        /// the value is always required.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int IdShip {
            get {
                return this._IdShip;
            }
            set {
                // The equality check lets code assign the current key again without raising the
                // notifications. A tracked entity's key cannot be changed through these reports,
                // so only a genuinely different value should reach them.
                if (this._IdShip != value) {
                    // Changing must come before the field write so the tracker can capture the
                    // original value. Changed then marks the property as modified.
                    this.ReportPropertyChanging("IdShip");
                    // For an int, SetValidValue returns the value as given. The call keeps every
                    // setter in the same shape.
                    this._IdShip = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("IdShip");
                }
            }
        }

        /// <summary>
        /// Second half of the key. For example, (IdShip 5, IdAnswer 12) and (IdShip 6, IdAnswer 12)
        /// are two distinct rows.
        /// </summary>
        private int _IdAnswer;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int IdAnswer {
            get {
                return this._IdAnswer;
            }
            set {
                // Same guard as IdShip, so reassigning an unchanged key value raises nothing.
                if (this._IdAnswer != value) {
                    this.ReportPropertyChanging("IdAnswer");
                    this._IdAnswer = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("IdAnswer");
                }
            }
        }

        private int _IdInsp;

        /// <summary>
        /// Required but not part of the key, which is why its setter has no equality guard.
        /// </summary>
        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public int IdInsp {
            get {
                return this._IdInsp;
            }
            set {
                // Without a guard, every assignment goes through the report pair, even writing 3
                // over 3.
                this.ReportPropertyChanging("IdInsp");
                this._IdInsp = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdInsp");
            }
        }

        private Nullable<int> _IdQuestion;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> IdQuestion {
            get {
                return this._IdQuestion;
            }
            set {
                this.ReportPropertyChanging("IdQuestion");
                // The Nullable<int> overload passes null through, so clearing IdQuestion to null
                // is accepted, as IsNullable=true allows.
                this._IdQuestion = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdQuestion");
            }
        }

        private string _AnswerText;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string AnswerText {
            get {
                return this._AnswerText;
            }
            set {
                this.ReportPropertyChanging("AnswerText");
                // The second argument, true, tells SetValidValue that null is allowed. With false,
                // a null string would raise an exception instead of being stored. Empty strings
                // and any length pass through unchanged.
                this._AnswerText = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AnswerText");
            }
        }

        private Nullable<int> _AnswerChoice;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> AnswerChoice {
            get {
                return this._AnswerChoice;
            }
            set {
                this.ReportPropertyChanging("AnswerChoice");
                // AnswerChoice and AnswerText are stored independently; nothing here requires one,
                // both or neither to be set.
                this._AnswerChoice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AnswerChoice");
            }
        }

        private string _AnswerComment;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string AnswerComment {
            get {
                return this._AnswerComment;
            }
            set {
                this.ReportPropertyChanging("AnswerComment");
                this._AnswerComment = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AnswerComment");
            }
        }

        private string _Observation;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Observation {
            get {
                return this._Observation;
            }
            set {
                this.ReportPropertyChanging("Observation");
                // Follows the same nullable-string pattern as AnswerText. Null is kept as null,
                // and no length limit is checked in this class.
                this._Observation = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Observation");
            }
        }

        private string _Reason;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Reason {
            get {
                return this._Reason;
            }
            set {
                this.ReportPropertyChanging("Reason");
                this._Reason = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Reason");
            }
        }

        private string _ReasonOper;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string ReasonOper {
            get {
                return this._ReasonOper;
            }
            set {
                this.ReportPropertyChanging("ReasonOper");
                // Like the other text columns, this can be set on its own; no setter here copies
                // or compares values between paired text properties.
                this._ReasonOper = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ReasonOper");
            }
        }

        private string _CorrectAction;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string CorrectAction {
            get {
                return this._CorrectAction;
            }
            set {
                this.ReportPropertyChanging("CorrectAction");
                this._CorrectAction = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("CorrectAction");
            }
        }

        private string _CorrectActionOper;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string CorrectActionOper {
            get {
                return this._CorrectActionOper;
            }
            set {
                this.ReportPropertyChanging("CorrectActionOper");
                this._CorrectActionOper = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("CorrectActionOper");
            }
        }

        private string _Warning;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Warning {
            get {
                return this._Warning;
            }
            set {
                this.ReportPropertyChanging("Warning");
                // Each assignment is reported even if the text is identical, so an attached entity
                // is always notified on write.
                this._Warning = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Warning");
            }
        }

        private string _WarningOper;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string WarningOper {
            get {
                return this._WarningOper;
            }
            set {
                this.ReportPropertyChanging("WarningOper");
                this._WarningOper = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("WarningOper");
            }
        }

        private Nullable<System.DateTime> _ClosedTillDate;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<System.DateTime> ClosedTillDate {
            get {
                return this._ClosedTillDate;
            }
            set {
                this.ReportPropertyChanging("ClosedTillDate");
                // ClosedTillDate and ClosedDate are separate nullable dates. Neither setter
                // compares them, so callers must enforce any ordering between the two.
                this._ClosedTillDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ClosedTillDate");
            }
        }

        private string _Responsible;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Responsible {
            get {
                return this._Responsible;
            }
            set {
                this.ReportPropertyChanging("Responsible");
                this._Responsible = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Responsible");
            }
        }

        private Nullable<System.DateTime> _ClosedDate;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<System.DateTime> ClosedDate {
            get {
                return this._ClosedDate;
            }
            set {
                this.ReportPropertyChanging("ClosedDate");
                // Null is a valid stored value, meaning no closing date has been set.
                this._ClosedDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ClosedDate");
            }
        }

        private Nullable<int> _IdRisk;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> IdRisk {
            get {
                return this._IdRisk;
            }
            set {
                this.ReportPropertyChanging("IdRisk");
                // Nullable int, so null is stored when no risk id is given. No range is checked on
                // non-null values.
                this._IdRisk = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdRisk");
            }
        }

        private string _BestPI;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string BestPI {
            get {
                return this._BestPI;
            }
            set {
                this.ReportPropertyChanging("BestPI");
                // Another optional text column that accepts null through SetValidValue(value,
                // true).
                this._BestPI = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BestPI");
            }
        }

        private Nullable<int> _IdObservationType;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> IdObservationType {
            get {
                return this._IdObservationType;
            }
            set {
                this.ReportPropertyChanging("IdObservationType");
                // Nullable int, with the same null-accepting overload as IdQuestion and IdRisk.
                this._IdObservationType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdObservationType");
            }
        }

        private Nullable<int> _PIC;

        [DataMember()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> PIC {
            get {
                return this._PIC;
            }
            set {
                this.ReportPropertyChanging("PIC");
                // Nullable int whose setter applies no range check.
                this._PIC = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PIC");
            }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related object out of XML and SOAP output. DataMember
        /// keeps it in DataContract output, where IsReference handles back-references.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotOuter_InspFlotOuter", "iaa_InspFlotOuter")]
        public DBServices.EDM.iaa_InspFlotOuter iaa_InspFlotOuter {
            get {
                // Returns the Value of the EntityReference found by relationship and role name:
                // the related object the context holds for this link, or null when none is
                // present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_InspFlotOuter>("ShipManager.FK_AnswerFlotOuter_InspFlotOuter", "iaa_InspFlotOuter").Value;
            }
            // Assigning Value links the given inspection in the context's relationship tracking;
            // assigning null unlinks it.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_InspFlotOuter>("ShipManager.FK_AnswerFlotOuter_InspFlotOuter", "iaa_InspFlotOuter").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself, so callers can Load the related row explicitly or
        /// inspect its EntityKey. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<DBServices.EDM.iaa_InspFlotOuter> iaa_InspFlotOuterReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_InspFlotOuter>("ShipManager.FK_AnswerFlotOuter_InspFlotOuter", "iaa_InspFlotOuter");
            }
            set {
                // Null is ignored rather than clearing anything. A non-null reference goes to
                // InitializeRelatedReference, which wires a deserialized reference into this
                // entity's RelationshipManager.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.iaa_InspFlotOuter>("ShipManager.FK_AnswerFlotOuter_InspFlotOuter", "iaa_InspFlotOuter", value);
                }
            }
        }

        /// <summary>
        /// Uses the same pattern as the inspection link under FK_AnswerFlotOuter_Question. The
        /// relationship name in the attribute and in both calls must match for the end to be found.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotOuter_Question", "iaa_Question")]
        public DBServices.EDM.iaa_Question iaa_Question {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Question>("ShipManager.FK_AnswerFlotOuter_Question", "iaa_Question").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Question>("ShipManager.FK_AnswerFlotOuter_Question", "iaa_Question").Value = value;
            }
        }

        /// <summary>
        /// Raw reference to the question end. Like the other Reference properties, it is what a
        /// DataContract round trip restores.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<DBServices.EDM.iaa_Question> iaa_QuestionReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Question>("ShipManager.FK_AnswerFlotOuter_Question", "iaa_Question");
            }
            set {
                // Same rule as the inspection reference: a null assignment leaves the existing
                // reference untouched.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.iaa_Question>("ShipManager.FK_AnswerFlotOuter_Question", "iaa_Question", value);
                }
            }
        }

        /// <summary>
        /// Risk link. Its getter and setter repeat the relationship and role strings, so renaming
        /// one without the others breaks the lookup.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotOuter_Risk", "iaa_Risk")]
        public DBServices.EDM.iaa_Risk iaa_Risk {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Risk>("ShipManager.FK_AnswerFlotOuter_Risk", "iaa_Risk").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Risk>("ShipManager.FK_AnswerFlotOuter_Risk", "iaa_Risk").Value = value;
            }
        }

        /// <summary>
        /// Reference form of the risk link, used to load or inspect the related end without going
        /// through Value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<DBServices.EDM.iaa_Risk> iaa_RiskReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_Risk>("ShipManager.FK_AnswerFlotOuter_Risk", "iaa_Risk");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.iaa_Risk>("ShipManager.FK_AnswerFlotOuter_Risk", "iaa_Risk", value);
                }
            }
        }

        /// <summary>
        /// This relationship name carries the iaa_ prefix on both entity names, unlike the other
        /// three links, and every call must use it exactly as written.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_ObservationType")]
        public DBServices.EDM.iaa_ObservationType iaa_ObservationType {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_ObservationType").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_ObservationType").Value = value;
            }
        }

        /// <summary>
        /// Reference form of the observation-type link; Browsable(false) hides it from designers,
        /// as with the other links.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<DBServices.EDM.iaa_ObservationType> iaa_ObservationTypeReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_ObservationType");
            }
            set {
                // A null value is skipped; only a supplied reference is initialized into the
                // relationship manager.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_ObservationType", value);
                }
            }
        }

        #endregion

    }
}
