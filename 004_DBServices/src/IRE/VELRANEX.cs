/*
 * Maps two Entity Framework entity types, Question and Questionnaire, onto the IRE conceptual
 * model so that an ObjectContext can load, track and save them and a DataContract serializer can
 * send them. Each scalar property keeps its value in a private backing field. Every write to it
 * goes through the same sequence: a partial Changing hook, a change notice to the EntityObject
 * base, validation by StructuralObject.SetValidValue, a changed notice, then a partial Changed
 * hook. Navigation properties hold no fields of their own; each one asks the entity's
 * RelationshipManager for the collection or reference named by an association string. The static
 * factory methods build a detached entity with every non-nullable scalar filled in.
 */
namespace DBServices.IRE
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="IRE", Name="Question")]
    internal partial class Question : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Question object.
        /// </summary>
        /// <param name="idQuestion">Initial value of IdQuestion.</param>
        /// <param name="idQuestPartition">Initial value of IdQuestPartition.</param>
        /// <param name="id">Initial value of ID.</param>
        /// <param name="isAnswerChoice">Initial value of IsAnswerChoice.</param>
        /// <param name="isMatrixType">Initial value of IsMatrixType.</param>
        /// <param name="questionText">Initial value of QuestionText.</param>
        public static Question CreateQuestion(global::System.Int32 idQuestion, global::System.Int32 idQuestPartition, global::System.String id, global::System.Boolean isAnswerChoice, global::System.Boolean isMatrixType, global::System.String questionText)
        {
            // The object initializer assigns through the property setters in the written order, so
            // each value is validated and reported like any later edit. Guidelines is not set and
            // stays null. Example: a null id makes the ID setter throw before QuestionText is
            // assigned, and the exception leaves the factory with no object returned. An
            // idQuestion of 0 equals the new field's default, so the key setter's equality check
            // skips it and no hook or notice runs for the key.
            return new Question
            {
                IdQuestion = idQuestion,
                IdQuestPartition = idQuestPartition,
                ID = id,
                IsAnswerChoice = isAnswerChoice,
                IsMatrixType = isMatrixType,
                QuestionText = questionText,
            };
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdQuestion
        {
            get
            {
                return _IdQuestion;
            }
            set
            {
                // Only the key setters compare before writing. The change tracker rejects edits to
                // key members of an entity it tracks in a state other than Added or Detached, so
                // skipping equal values lets code assign the current key again without that error.
                // Example: setting IdQuestion to 7 when it already holds 7 does nothing at all.
                if (_IdQuestion != value)
                {
                    // The hook gets the proposed value while the field still holds the old one, so
                    // an implementation can compare the two or throw to veto the change. If no
                    // other part of this partial class implements the hook, the compiler removes
                    // the call.
                    OnIdQuestionChanging(value);
                    // This must come before the field write so the tracker can capture the
                    // original value. It must also be paired with ReportPropertyChanged using the
                    // same name, and that name must match the property's name in the model.
                    ReportPropertyChanging("IdQuestion");
                    // For a value type SetValidValue returns its argument unchanged, so no input
                    // is rejected here.
                    _IdQuestion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdQuestion");
                    // Runs only after the tracker has been told of the new value, so an
                    // implementation sees the entity in its updated state.
                    OnIdQuestionChanged();
                }
            }
        }
        /// <summary>
        /// Key backing field; it holds 0 until a value is assigned, which is why a first assignment
        /// of 0 is skipped.
        /// </summary>
        private global::System.Int32 _IdQuestion;
        /// <summary>
        /// Declaration-only partial hooks. An implementation in another part of this partial class
        /// can react to key changes without touching this code.
        /// </summary>
        partial void OnIdQuestionChanging(global::System.Int32 value);
        partial void OnIdQuestionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdQuestPartition
        {
            get
            {
                return _IdQuestPartition;
            }
            set
            {
                // Unlike the key, there is no equality check here. Writing 5 over an existing 5
                // still runs both hooks and sends both change notices.
                OnIdQuestPartitionChanging(value);
                ReportPropertyChanging("IdQuestPartition");
                // A plain int with no range check: zero and negative numbers are stored as given.
                _IdQuestPartition = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdQuestPartition");
                OnIdQuestPartitionChanged();
            }
        }
        private global::System.Int32 _IdQuestPartition;
        partial void OnIdQuestPartitionChanging(global::System.Int32 value);
        partial void OnIdQuestPartitionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The hook runs before validation, so it also sees a null that the next lines
                // reject.
                OnIDChanging(value);
                ReportPropertyChanging("ID");
                // Passing false marks the string as non-nullable: a null throws
                // System.Data.ConstraintException after ReportPropertyChanging has already run,
                // and the field keeps its old value. An empty string is accepted.
                _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ID");
                OnIDChanged();
            }
        }
        private global::System.String _ID;
        partial void OnIDChanging(global::System.String value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Guidelines
        {
            get
            {
                return _Guidelines;
            }
            set
            {
                // Same write sequence as ID, but this column is declared nullable.
                OnGuidelinesChanging(value);
                ReportPropertyChanging("Guidelines");
                // Passing true lets null through, so Guidelines can be cleared by assigning null.
                _Guidelines = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Guidelines");
                OnGuidelinesChanged();
            }
        }
        private global::System.String _Guidelines;
        partial void OnGuidelinesChanging(global::System.String value);
        partial void OnGuidelinesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsAnswerChoice
        {
            get
            {
                return _IsAnswerChoice;
            }
            set
            {
                OnIsAnswerChoiceChanging(value);
                ReportPropertyChanging("IsAnswerChoice");
                // Booleans pass through SetValidValue unchanged.
                _IsAnswerChoice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsAnswerChoice");
                OnIsAnswerChoiceChanged();
            }
        }
        private global::System.Boolean _IsAnswerChoice;
        partial void OnIsAnswerChoiceChanging(global::System.Boolean value);
        partial void OnIsAnswerChoiceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsMatrixType
        {
            get
            {
                return _IsMatrixType;
            }
            set
            {
                OnIsMatrixTypeChanging(value);
                ReportPropertyChanging("IsMatrixType");
                // The sequence is the same as IsAnswerChoice, with its own hook pair, so one
                // flag's hooks never fire on a write to the other.
                _IsMatrixType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMatrixType");
                OnIsMatrixTypeChanged();
            }
        }
        private global::System.Boolean _IsMatrixType;
        partial void OnIsMatrixTypeChanging(global::System.Boolean value);
        partial void OnIsMatrixTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String QuestionText
        {
            get
            {
                return _QuestionText;
            }
            set
            {
                OnQuestionTextChanging(value);
                ReportPropertyChanging("QuestionText");
                // Non-nullable like ID: null throws, and an empty string is stored.
                _QuestionText = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("QuestionText");
                OnQuestionTextChanged();
            }
        }
        private global::System.String _QuestionText;
        partial void OnQuestionTextChanging(global::System.String value);
        partial void OnQuestionTextChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Answer_Question", "Answer")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Answer> Answers
        {
            get
            {
                // The collection is looked up by the namespace-qualified association name and the
                // target role name on each call. Both strings must match the model metadata, or
                // the lookup fails. The collection holds the answers that are loaded or added, and
                // Answer objects placed in it are linked to this Question through that
                // association.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Answer>("IRE.FK_Answer_Question", "Answer");
            }
            set
            {
                // A null value is silently ignored and the current collection stays. The setter
                // exists so that the DataContract serializer, which needs a settable member for
                // DataMember, can hand in a deserialized collection to attach.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Answer>("IRE.FK_Answer_Question", "Answer", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Question_Partition", "QuestionnairePartition")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public QuestionnairePartition QuestionnairePartition
        {
            get
            {
                // Returns the related partition or null when none is set or loaded. Reads and
                // writes go through the same EntityReference that QuestionnairePartitionReference
                // exposes, so the two properties always agree.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<QuestionnairePartition>("IRE.FK_Question_Partition", "QuestionnairePartition").Value;
            }
            // There is no null check here, unlike the Reference setter: assigning null clears the
            // link to the partition.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<QuestionnairePartition>("IRE.FK_Question_Partition", "QuestionnairePartition").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<QuestionnairePartition> QuestionnairePartitionReference
        {
            get
            {
                // Exposes the EntityReference itself for members such as Load, IsLoaded and
                // EntityKey. Browsable(false) hides it from designers.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<QuestionnairePartition>("IRE.FK_Question_Partition", "QuestionnairePartition");
            }
            set
            {
                // A null value is ignored. A non-null reference is attached for this association
                // so a deserialized reference can be restored.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<QuestionnairePartition>("IRE.FK_Question_Partition", "QuestionnairePartition", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="IRE", Name="Questionnaire")]
    internal partial class Questionnaire : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Questionnaire object.
        /// </summary>
        /// <param name="idQuestionnaire">Initial value of IdQuestionnaire.</param>
        /// <param name="iDQ">Initial value of IDQ.</param>
        /// <param name="version">Initial value of Version.</param>
        /// <param name="name">Initial value of Name.</param>
        /// <param name="isActive">Initial value of IsActive.</param>
        /// <param name="inspectType">Initial value of InspectType.</param>
        public static Questionnaire CreateQuestionnaire(global::System.Int32 idQuestionnaire, global::System.String iDQ, global::System.String version, global::System.String name, global::System.Boolean isActive, global::System.Int32 inspectType)
        {
            // Only the non-nullable scalars are set. FullName, IdShipType and ReportTitleText stay
            // null. Example: a null iDQ, version or name throws ConstraintException from the
            // matching setter, and later assignments in the initializer never run.
            return new Questionnaire
            {
                IdQuestionnaire = idQuestionnaire,
                IDQ = iDQ,
                Version = version,
                Name = name,
                IsActive = isActive,
                InspectType = inspectType,
            };
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdQuestionnaire
        {
            get
            {
                return _IdQuestionnaire;
            }
            set
            {
                // Same equality guard as Question.IdQuestion: assigning the current key value
                // raises no notices and so avoids the tracker's rule against key edits.
                if (_IdQuestionnaire != value)
                {
                    OnIdQuestionnaireChanging(value);
                    ReportPropertyChanging("IdQuestionnaire");
                    _IdQuestionnaire = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdQuestionnaire");
                    OnIdQuestionnaireChanged();
                }
            }
        }
        /// <summary>
        /// Key backing field, 0 until assigned.
        /// </summary>
        private global::System.Int32 _IdQuestionnaire;
        partial void OnIdQuestionnaireChanging(global::System.Int32 value);
        partial void OnIdQuestionnaireChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IDQ
        {
            get
            {
                return _IDQ;
            }
            set
            {
                OnIDQChanging(value);
                ReportPropertyChanging("IDQ");
                // Non-nullable: null throws ConstraintException and an empty string is accepted.
                _IDQ = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IDQ");
                OnIDQChanged();
            }
        }
        private global::System.String _IDQ;
        partial void OnIDQChanging(global::System.String value);
        partial void OnIDQChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                // Version is stored as free text; nothing here checks its format or compares
                // versions.
                _Version = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private global::System.String _Version;
        partial void OnVersionChanging(global::System.String value);
        partial void OnVersionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // Name is non-nullable, unlike FullName below, which accepts null.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FullName
        {
            get
            {
                return _FullName;
            }
            set
            {
                OnFullNameChanging(value);
                ReportPropertyChanging("FullName");
                // Passing true allows null, so FullName can be left unset or cleared.
                _FullName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FullName");
                OnFullNameChanged();
            }
        }
        private global::System.String _FullName;
        partial void OnFullNameChanging(global::System.String value);
        partial void OnFullNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                OnIsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                // Stored as given; nothing in this class filters on IsActive.
                _IsActive = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
                OnIsActiveChanged();
            }
        }
        private global::System.Boolean _IsActive;
        partial void OnIsActiveChanging(global::System.Boolean value);
        partial void OnIsActiveChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 InspectType
        {
            get
            {
                return _InspectType;
            }
            set
            {
                OnInspectTypeChanging(value);
                ReportPropertyChanging("InspectType");
                // Any int is accepted, including zero and negative values, because there is no
                // range check.
                _InspectType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InspectType");
                OnInspectTypeChanged();
            }
        }
        private global::System.Int32 _InspectType;
        partial void OnInspectTypeChanging(global::System.Int32 value);
        partial void OnInspectTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IdShipType
        {
            get
            {
                return _IdShipType;
            }
            set
            {
                OnIdShipTypeChanging(value);
                ReportPropertyChanging("IdShipType");
                // The nullable overload returns null or the value unchanged, so null is accepted
                // and clears the field. The field is written directly, and the ShipType navigation
                // property below is read and written through the RelationshipManager.
                _IdShipType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShipType");
                OnIdShipTypeChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _IdShipType;
        partial void OnIdShipTypeChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnIdShipTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ReportTitleText
        {
            get
            {
                return _ReportTitleText;
            }
            set
            {
                OnReportTitleTextChanging(value);
                ReportPropertyChanging("ReportTitleText");
                // Nullable like FullName: null passes validation.
                _ReportTitleText = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ReportTitleText");
                OnReportTitleTextChanged();
            }
        }
        private global::System.String _ReportTitleText;
        partial void OnReportTitleTextChanging(global::System.String value);
        partial void OnReportTitleTextChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Inspection_Questionnaire", "Inspection")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Inspection> Inspections
        {
            get
            {
                // Looks up the inspections through the named association on every call. Writes to
                // the collection change relationship state held by the RelationshipManager, and
                // this class keeps no copy of it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Inspection>("IRE.FK_Inspection_Questionnaire", "Inspection");
            }
            set
            {
                // A null value is ignored so that deserialization never replaces a live collection
                // with nothing.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Inspection>("IRE.FK_Inspection_Questionnaire", "Inspection", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Partition_Questionnaire", "QuestionnairePartition")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<QuestionnairePartition> QuestionnairePartitions
        {
            get
            {
                // Question.QuestionnairePartition on the other side of the graph can lead back
                // here, so object graphs can contain cycles. DataContract IsReference = true
                // serializes shared objects once and refers back to them, and XmlIgnore and
                // SoapIgnore keep XML and SOAP serialization from walking these links.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<QuestionnairePartition>("IRE.FK_Partition_Questionnaire", "QuestionnairePartition");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<QuestionnairePartition>("IRE.FK_Partition_Questionnaire", "QuestionnairePartition", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Questionnaire_ShipType", "ShipType")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ShipType ShipType
        {
            get
            {
                // Returns null when no ship type is set or loaded for this questionnaire.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ShipType>("IRE.FK_Questionnaire_ShipType", "ShipType").Value;
            }
            // Assigning null removes the link; assigning an entity replaces it through the same
            // EntityReference that ShipTypeReference returns.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ShipType>("IRE.FK_Questionnaire_ShipType", "ShipType").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<ShipType> ShipTypeReference
        {
            get
            {
                // Gives callers the EntityReference itself, for example to call Load or to read
                // EntityKey without loading the ShipType.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ShipType>("IRE.FK_Questionnaire_ShipType", "ShipType");
            }
            set
            {
                // A null value is ignored, matching the other relationship setters in this
                // namespace.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ShipType>("IRE.FK_Questionnaire_ShipType", "ShipType", value);
                }
            }
        }

        #endregion

    }

    #endregion
}
