/*
 * Defines an Entity Framework entity object for one answer row in the ShipManager model, keyed by
 * the integer IdAnswer. Each scalar property keeps its value in a private field and wraps every
 * write in ReportPropertyChanging and ReportPropertyChanged, so the object context change tracker
 * and any PropertyChanged listeners see the edit. The navigation properties hold no state of their
 * own. Each one asks the RelationshipManager for an EntityReference named by a relationship string
 * and a role, and that string must match the attribute and the model. The static factory fills the
 * two non-nullable integers, and every other scalar starts out null. The class serializes through
 * DataContract with reference preservation, and through XML without its related entities.
 */
namespace DBServices.EDM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_AnswerFlotInner")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class iaa_AnswerFlotInner : EntityObject
    {
        /// <summary>
        /// Create a new iaa_AnswerFlotInner object.
        /// </summary>
        /// <param name="idAnswer">Initial value of the IdAnswer property.</param>
        /// <param name="idInsp">Initial value of the IdInsp property.</param>
        public static iaa_AnswerFlotInner Createiaa_AnswerFlotInner(global::System.Int32 idAnswer, global::System.Int32 idInsp)
        {
            // The object is built through the public setters rather than the fields, so their
            // change notifications run. It is not yet attached to any context, so nothing is
            // tracked at this point. Every property the factory does not set keeps its default,
            // which is null for the nullable and string properties.
            iaa_AnswerFlotInner iaa_AnswerFlotInner = new iaa_AnswerFlotInner();
            // Worked case: with idAnswer = 0 the setter's equality guard sees 0 == 0, skips both
            // notifications and leaves the field at its default. With idAnswer = 7 it reports the
            // change and stores 7.
            iaa_AnswerFlotInner.IdAnswer = idAnswer;
            // IdInsp is the only other property marked IsNullable=false, which is why the factory
            // takes it as a parameter next to the key.
            iaa_AnswerFlotInner.IdInsp = idInsp;
            return iaa_AnswerFlotInner;
        }
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdAnswer
        {
            // Returns the backing field directly; a read does no loading, validation or
            // notification.
            get
            {
                return _IdAnswer;
            }
            set
            {
                // The equality guard matters because IdAnswer is the entity key. On an entity
                // attached to a context, reporting a change to a key property raises an exception,
                // so assigning the value it already holds must report nothing.
                if (_IdAnswer != value)
                {
                    // The changing and changed calls must bracket the field write in this order:
                    // the tracker captures the original value at the first call and records the
                    // modification at the second.
                    ReportPropertyChanging("IdAnswer");
                    // For a plain Int32 there is nothing for SetValidValue to reject, so the value
                    // is stored as given.
                    _IdAnswer = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdAnswer");
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it is 0 until the factory or a caller assigns it.
        /// </summary>
        private global::System.Int32 _IdAnswer;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdInsp
        {
            get
            {
                return _IdInsp;
            }
            // Unlike IdAnswer there is no equality check here, so assigning the current value
            // still raises both notifications to the tracker and to PropertyChanged listeners.
            set
            {
                ReportPropertyChanging("IdInsp");
                _IdInsp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInsp");
            }
        }
        /// <summary>
        /// Backing field for the required non-key integer; it starts at 0 until set.
        /// </summary>
        private global::System.Int32 _IdInsp;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdQuestion
        {
            get
            {
                return _IdQuestion;
            }
            set
            {
                // Same notify, store, notify sequence as the other scalars; null is accepted and
                // stored because the property is declared nullable.
                ReportPropertyChanging("IdQuestion");
                _IdQuestion = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdQuestion");
            }
        }
        /// <summary>
        /// Null until assigned, so a freshly created entity carries no value here.
        /// </summary>
        private Nullable<global::System.Int32> _IdQuestion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AnswerText
        {
            get
            {
                return _AnswerText;
            }
            set
            {
                ReportPropertyChanging("AnswerText");
                // The second argument true tells SetValidValue that null is allowed. With false a
                // null assignment would throw, so this flag has to stay in step with
                // IsNullable=true on the attribute above.
                _AnswerText = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AnswerText");
            }
        }
        /// <summary>
        /// Defaults to null, and stays null unless a caller or materialization from the store sets
        /// it.
        /// </summary>
        private global::System.String _AnswerText;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> AnswerChoice
        {
            get
            {
                return _AnswerChoice;
            }
            set
            {
                ReportPropertyChanging("AnswerChoice");
                // Nullable integer, so assigning null clears the stored choice rather than setting
                // it to 0.
                _AnswerChoice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AnswerChoice");
            }
        }
        private Nullable<global::System.Int32> _AnswerChoice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AnswerComment
        {
            get
            {
                return _AnswerComment;
            }
            set
            {
                ReportPropertyChanging("AnswerComment");
                // Null is permitted here for the same reason as AnswerText: the flag passed to
                // SetValidValue matches the nullable column.
                _AnswerComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AnswerComment");
            }
        }
        private global::System.String _AnswerComment;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Observation
        {
            get
            {
                return _Observation;
            }
            set
            {
                ReportPropertyChanging("Observation");
                // Each string setter stores only its own field; no property in this class reads or
                // derives from another.
                _Observation = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Observation");
            }
        }
        private global::System.String _Observation;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Reason
        {
            get
            {
                return _Reason;
            }
            set
            {
                ReportPropertyChanging("Reason");
                // Assigning Reason does not touch ReasonOper or any other field; the two are
                // stored and tracked separately.
                _Reason = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reason");
            }
        }
        private global::System.String _Reason;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ReasonOper
        {
            get
            {
                return _ReasonOper;
            }
            set
            {
                ReportPropertyChanging("ReasonOper");
                // Like every setter after IdAnswer, this one has no equality check, so writing an
                // unchanged string still reports a change.
                _ReasonOper = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ReasonOper");
            }
        }
        private global::System.String _ReasonOper;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CorrectAction
        {
            get
            {
                return _CorrectAction;
            }
            set
            {
                ReportPropertyChanging("CorrectAction");
                // Null is allowed through the true flag, matching IsNullable=true above.
                _CorrectAction = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CorrectAction");
            }
        }
        private global::System.String _CorrectAction;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CorrectActionOper
        {
            get
            {
                return _CorrectActionOper;
            }
            set
            {
                ReportPropertyChanging("CorrectActionOper");
                // Stored and tracked independently of CorrectAction; neither setter updates the
                // other.
                _CorrectActionOper = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CorrectActionOper");
            }
        }
        private global::System.String _CorrectActionOper;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Warning
        {
            get
            {
                return _Warning;
            }
            set
            {
                ReportPropertyChanging("Warning");
                // Same nullable-string handling as the other text properties.
                _Warning = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Warning");
            }
        }
        private global::System.String _Warning;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String WarningOper
        {
            get
            {
                return _WarningOper;
            }
            set
            {
                ReportPropertyChanging("WarningOper");
                // Independent of Warning; each field raises notifications only under its own
                // property name.
                _WarningOper = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("WarningOper");
            }
        }
        private global::System.String _WarningOper;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ClosedTillDate
        {
            get
            {
                return _ClosedTillDate;
            }
            set
            {
                ReportPropertyChanging("ClosedTillDate");
                // Null is accepted and clears the date, since the property is a nullable DateTime.
                _ClosedTillDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedTillDate");
            }
        }
        /// <summary>
        /// Null until assigned; no property in this class sets or compares it automatically.
        /// </summary>
        private Nullable<global::System.DateTime> _ClosedTillDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ResponsibleShip
        {
            get
            {
                return _ResponsibleShip;
            }
            set
            {
                ReportPropertyChanging("ResponsibleShip");
                _ResponsibleShip = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ResponsibleShip");
            }
        }
        private global::System.String _ResponsibleShip;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ClosedDate
        {
            get
            {
                return _ClosedDate;
            }
            set
            {
                ReportPropertyChanging("ClosedDate");
                // Stored separately from ClosedTillDate and ClosedDateShip. The setters do not
                // order or compare these dates against one another.
                _ClosedDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedDate");
            }
        }
        private Nullable<global::System.DateTime> _ClosedDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ClosedDateShip
        {
            get
            {
                return _ClosedDateShip;
            }
            set
            {
                ReportPropertyChanging("ClosedDateShip");
                // Same nullable-date handling as ClosedDate.
                _ClosedDateShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedDateShip");
            }
        }
        private Nullable<global::System.DateTime> _ClosedDateShip;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdRisk
        {
            get
            {
                return _IdRisk;
            }
            set
            {
                ReportPropertyChanging("IdRisk");
                // Nullable integer; assigning null clears it.
                _IdRisk = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRisk");
            }
        }
        private Nullable<global::System.Int32> _IdRisk;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String BestPI
        {
            get
            {
                return _BestPI;
            }
            set
            {
                ReportPropertyChanging("BestPI");
                // Nullable string, so the true flag lets null through SetValidValue.
                _BestPI = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BestPI");
            }
        }
        private global::System.String _BestPI;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ResponsibleCompany
        {
            get
            {
                return _ResponsibleCompany;
            }
            set
            {
                ReportPropertyChanging("ResponsibleCompany");
                // This is an integer, not a string, despite sitting among text fields; null clears
                // it.
                _ResponsibleCompany = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ResponsibleCompany");
            }
        }
        private Nullable<global::System.Int32> _ResponsibleCompany;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdObservationType
        {
            get
            {
                return _IdObservationType;
            }
            set
            {
                ReportPropertyChanging("IdObservationType");
                // Nullable integer written with the same changing, store, changed sequence.
                _IdObservationType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObservationType");
            }
        }
        private Nullable<global::System.Int32> _IdObservationType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PIC
        {
            get
            {
                return _PIC;
            }
            set
            {
                ReportPropertyChanging("PIC");
                // Last scalar property; like the others it is included in DataContract
                // serialization through DataMember.
                _PIC = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PIC");
            }
        }
        /// <summary>
        /// Backing field; null until assigned.
        /// </summary>
        private Nullable<global::System.Int32> _PIC;

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_Responsible", "C_Responsible")]
        public C_Responsible C_Responsible
        {
            // The XmlIgnore and SoapIgnore attributes keep this related entity out of XML and SOAP
            // output, while DataMember keeps it in DataContract output. IsReference=true on the
            // class lets shared or cyclic references be written once.
            get
            {
                // The reference is looked up on every read by relationship name and role. The name
                // string must equal the namespace-qualified relationship given in the attribute
                // above. Value is null when nothing is related or the related entity has not been
                // loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Responsible>("ShipManager.FK_AnswerFlotInner_Responsible", "C_Responsible").Value;
            }
            // Assigning through Value changes the relationship itself; assigning null removes the
            // link to the related entity.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Responsible>("ShipManager.FK_AnswerFlotInner_Responsible", "C_Responsible").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Responsible> C_ResponsibleReference
        {
            // Returns the EntityReference rather than the resolved entity, so callers can check
            // IsLoaded or call Load to fetch the related row on demand.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Responsible>("ShipManager.FK_AnswerFlotInner_Responsible", "C_Responsible");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null one goes to InitializeRelatedReference, which lets DataContract
                // deserialization restore the reference object this property carries through
                // DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Responsible>("ShipManager.FK_AnswerFlotInner_Responsible", "C_Responsible", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_InspFlotInner", "iaa_InspFlotInner")]
        public iaa_InspFlotInner iaa_InspFlotInner
        {
            get
            {
                // Same lookup as C_Responsible but on the relationship to iaa_InspFlotInner; it
                // returns null until the related entity is loaded or assigned.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspFlotInner>("ShipManager.FK_AnswerFlotInner_InspFlotInner", "iaa_InspFlotInner").Value;
            }
            // Setting this property relinks the answer to another iaa_InspFlotInner, or unlinks it
            // when given null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspFlotInner>("ShipManager.FK_AnswerFlotInner_InspFlotInner", "iaa_InspFlotInner").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_InspFlotInner> iaa_InspFlotInnerReference
        {
            get
            {
                // Exposes the raw reference for loading and state checks. It uses the same
                // relationship string as the getter above, and the two must stay identical.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspFlotInner>("ShipManager.FK_AnswerFlotInner_InspFlotInner", "iaa_InspFlotInner");
            }
            set
            {
                // Null is ignored here, as in every reference setter in this class; a non-null
                // reference initializes the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_InspFlotInner>("ShipManager.FK_AnswerFlotInner_InspFlotInner", "iaa_InspFlotInner", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_Question", "iaa_Question")]
        public iaa_Question iaa_Question
        {
            get
            {
                // Resolves the related iaa_Question through the RelationshipManager; null when
                // there is no related or loaded entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Question>("ShipManager.FK_AnswerFlotInner_Question", "iaa_Question").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Question>("ShipManager.FK_AnswerFlotInner_Question", "iaa_Question").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_Question> iaa_QuestionReference
        {
            get
            {
                // Returns the reference object for the question relationship, so callers can load
                // it explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Question>("ShipManager.FK_AnswerFlotInner_Question", "iaa_Question");
            }
            set
            {
                // Null assignments leave the existing question reference untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Question>("ShipManager.FK_AnswerFlotInner_Question", "iaa_Question", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_Risk", "iaa_Risk")]
        public iaa_Risk iaa_Risk
        {
            get
            {
                // Resolves the related iaa_Risk; the relationship name and role must match the
                // attribute above for the lookup to succeed.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Risk>("ShipManager.FK_AnswerFlotInner_Risk", "iaa_Risk").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Risk>("ShipManager.FK_AnswerFlotInner_Risk", "iaa_Risk").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_Risk> iaa_RiskReference
        {
            get
            {
                // Raw reference for the risk relationship, used to check IsLoaded or call Load.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Risk>("ShipManager.FK_AnswerFlotInner_Risk", "iaa_Risk");
            }
            set
            {
                // Null is ignored; a non-null reference is installed through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Risk>("ShipManager.FK_AnswerFlotInner_Risk", "iaa_Risk", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_ObservationType")]
        public iaa_ObservationType iaa_ObservationType
        {
            get
            {
                // This relationship name carries the iaa_ prefix on both entity names, unlike the
                // others, and the string must match the attribute above exactly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_ObservationType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_ObservationType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<iaa_ObservationType> iaa_ObservationTypeReference
        {
            get
            {
                // Returns the reference object for the observation type relationship, using the
                // same prefixed name as the getter.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_ObservationType");
            }
            set
            {
                // Same null-ignoring rule as the other reference setters; only a non-null value
                // initializes the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_ObservationType>("ShipManager.FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_ObservationType", value);
                }
            }
        }

        #endregion
    }
}
