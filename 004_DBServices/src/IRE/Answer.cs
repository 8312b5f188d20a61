/*
 * Defines the Answer entity of the IRE model as a change-tracked EntityObject: an integer key, two
 * required integer ids, nullable text, choice and date columns, and navigation to its Inspection,
 * its Question and a collection of AnswerMatrixRecord rows. Each scalar setter runs the same steps
 * in order: the partial Changing hook, ReportPropertyChanging, SetValidValue, the store into the
 * backing field, ReportPropertyChanged, then the partial Changed hook. This order lets the change
 * tracker and any listeners see the old value before the store and the new value after it.
 * Navigation properties keep no fields; they read and write through the RelationshipManager by
 * relationship name and role.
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
    [EdmEntityTypeAttribute(NamespaceName="IRE", Name="Answer")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    internal partial class Answer : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Answer object.
        /// </summary>
        /// <param name="idAnswer">Initial value of the IdAnswer property.</param>
        /// <param name="idInspection">Initial value of the IdInspection property.</param>
        /// <param name="idQuestion">Initial value of the IdQuestion property.</param>
        public static Answer CreateAnswer(int idAnswer, int idInspection, int idQuestion)
        {
            // Each value goes through its property setter, so hooks and change reports already run
            // while the object is built. For example, CreateAnswer(0, 3, 7) leaves IdAnswer at its
            // default 0 without a report, because the key setter skips equal values, but it
            // reports IdInspection and IdQuestion. The nullable columns, such as AnswerText and
            // AnswerChoice, stay null until they are set afterwards.
            Answer answer = new Answer();
            answer.IdAnswer = idAnswer;
            answer.IdInspection = idInspection;
            answer.IdQuestion = idQuestion;
            return answer;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdAnswer
        {
            get
            {
                return _IdAnswer;
            }
            set
            {
                // Only the key setter compares before acting. Assigning the current value does
                // nothing, so no change report reaches the tracker. Entity Framework rejects
                // changes to the key of an entity it is tracking, so a real key change has to
                // happen before the object is added or attached.
                if (_IdAnswer != value)
                {
                    // Partial hook. If no other part of this partial class implements it, the call
                    // does nothing. An implementation receives the new value while _IdAnswer still
                    // holds the old one.
                    OnIdAnswerChanging(value);
                    ReportPropertyChanging("IdAnswer");
                    // SetValidValue returns an int unchanged, so no range is checked: zero and
                    // negative ids are stored as given.
                    _IdAnswer = StructuralObject.SetValidValue(value);
                    // The change is reported after the store so listeners read the new value.
                    // Entity Framework expects each ReportPropertyChanged to follow a
                    // ReportPropertyChanging for the same property name, so keep both reports
                    // around the assignment.
                    ReportPropertyChanged("IdAnswer");
                    OnIdAnswerChanged();
                }
            }
        }
        /// <summary>
        /// Backing field. A direct write here skips both change reports, so the context would not
        /// see the new value.
        /// </summary>
        private int _IdAnswer;
        partial void OnIdAnswerChanging(int value);
        partial void OnIdAnswerChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // Unlike the key setter, this one has no equality check: assigning the same value
                // still runs both hooks and both reports. It is a plain int next to the Inspection
                // navigation property, and this setter does not touch that reference.
                OnIdInspectionChanging(value);
                ReportPropertyChanging("IdInspection");
                _IdInspection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspection");
                OnIdInspectionChanged();
            }
        }
        private int _IdInspection;
        partial void OnIdInspectionChanging(int value);
        partial void OnIdInspectionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdQuestion
        {
            get
            {
                return _IdQuestion;
            }
            set
            {
                OnIdQuestionChanging(value);
                ReportPropertyChanging("IdQuestion");
                _IdQuestion = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdQuestion");
                OnIdQuestionChanged();
            }
        }
        private int _IdQuestion;
        partial void OnIdQuestionChanging(int value);
        partial void OnIdQuestionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string AnswerText
        {
            get
            {
                return _AnswerText;
            }
            set
            {
                OnAnswerTextChanging(value);
                ReportPropertyChanging("AnswerText");
                // The true argument marks the column nullable, so null is stored and reported like
                // any string. The same call with false throws on null, as ProgramVersion and
                // InspOrAuditName do.
                _AnswerText = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AnswerText");
                OnAnswerTextChanged();
            }
        }
        private string _AnswerText;
        partial void OnAnswerTextChanging(string value);
        partial void OnAnswerTextChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> AnswerChoice
        {
            get
            {
                return _AnswerChoice;
            }
            set
            {
                OnAnswerChoiceChanging(value);
                ReportPropertyChanging("AnswerChoice");
                // A null AnswerChoice is stored and reported like any other value. No range of
                // choice numbers is checked here.
                _AnswerChoice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AnswerChoice");
                OnAnswerChoiceChanged();
            }
        }
        private Nullable<int> _AnswerChoice;
        partial void OnAnswerChoiceChanging(Nullable<int> value);
        partial void OnAnswerChoiceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string AnswerComment
        {
            get
            {
                return _AnswerComment;
            }
            set
            {
                OnAnswerCommentChanging(value);
                ReportPropertyChanging("AnswerComment");
                _AnswerComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AnswerComment");
                OnAnswerCommentChanged();
            }
        }
        private string _AnswerComment;
        partial void OnAnswerCommentChanging(string value);
        partial void OnAnswerCommentChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Observation
        {
            get
            {
                return _Observation;
            }
            set
            {
                OnObservationChanging(value);
                ReportPropertyChanging("Observation");
                _Observation = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Observation");
                OnObservationChanged();
            }
        }
        private string _Observation;
        partial void OnObservationChanging(string value);
        partial void OnObservationChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnReasonChanging(value);
                ReportPropertyChanging("Reason");
                _Reason = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reason");
                OnReasonChanged();
            }
        }
        private string _Reason;
        partial void OnReasonChanging(string value);
        partial void OnReasonChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnCorrectActionChanging(value);
                ReportPropertyChanging("CorrectAction");
                _CorrectAction = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CorrectAction");
                OnCorrectActionChanged();
            }
        }
        private string _CorrectAction;
        partial void OnCorrectActionChanging(string value);
        partial void OnCorrectActionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Warning
        {
            get
            {
                return _Warning;
            }
            set
            {
                OnWarningChanging(value);
                ReportPropertyChanging("Warning");
                _Warning = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Warning");
                OnWarningChanged();
            }
        }
        private string _Warning;
        partial void OnWarningChanging(string value);
        partial void OnWarningChanged();
        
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
                OnClosedTillDateChanging(value);
                ReportPropertyChanging("ClosedTillDate");
                // Both close dates are nullable and independent in this code. Nothing checks that
                // ClosedDate and ClosedTillDate come in any particular order, or that either is
                // set when the other is.
                _ClosedTillDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedTillDate");
                OnClosedTillDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ClosedTillDate;
        partial void OnClosedTillDateChanging(Nullable<global::System.DateTime> value);
        partial void OnClosedTillDateChanged();
        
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
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Responsible
        {
            get
            {
                return _Responsible;
            }
            set
            {
                OnResponsibleChanging(value);
                ReportPropertyChanging("Responsible");
                // Stored as free text with null allowed. Nothing ties it to another entity.
                _Responsible = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Responsible");
                OnResponsibleChanged();
            }
        }
        private string _Responsible;
        partial void OnResponsibleChanging(string value);
        partial void OnResponsibleChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Answer_Inspection", "Inspection")]
        public Inspection Inspection
        {
            get
            {
                // Gets the reference end with role Inspection of relationship
                // IRE.FK_Answer_Inspection and returns its Value, which is null when no related
                // Inspection is present. The relationship and role strings must match the model;
                // Inspection.Answers reads the same relationship from the other side with role
                // Answer. The attributes exclude this property from XML and SOAP serialization but
                // keep it as a data member, and IsReference=true on the class lets the
                // Answer–Inspection cycle serialize as references.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Inspection>("IRE.FK_Answer_Inspection", "Inspection").Value;
            }
            // Assigning Value links this Answer to the given Inspection through the relationship
            // manager. Assigning null removes the link. IdInspection is not changed by this code.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Inspection>("IRE.FK_Answer_Inspection", "Inspection").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Inspection> InspectionReference
        {
            get
            {
                // Returns the live EntityReference rather than the related object. Callers reach
                // Load and EntityKey through it, which the Inspection property does not expose.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Inspection>("IRE.FK_Answer_Inspection", "Inspection");
            }
            set
            {
                // Null is ignored. Any other reference goes to InitializeRelatedReference, which
                // is how a deserialized reference object gets attached to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Inspection>("IRE.FK_Answer_Inspection", "Inspection", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("IRE", "FK_Answer_Question", "Question")]
        public Question Question
        {
            get
            {
                // Same pattern as Inspection, for role Question of IRE.FK_Answer_Question. Null
                // when no Question is related. Reading or assigning it does not change IdQuestion.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Question>("IRE.FK_Answer_Question", "Question").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Question>("IRE.FK_Answer_Question", "Question").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Question> QuestionReference
        {
            get
            {
                // Returns the live EntityReference for the Question end, giving access to Load and
                // EntityKey.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Question>("IRE.FK_Answer_Question", "Question");
            }
            set
            {
                // A null assignment is ignored, so this property cannot be cleared by setting it
                // to null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Question>("IRE.FK_Answer_Question", "Question", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("IRE", "FK_MatrixRecord_Answer", "AnswerMatrixRecord")]
        public EntityCollection<AnswerMatrixRecord> AnswerMatrixRecords
        {
            get
            {
                // Returns the many end of IRE.FK_MatrixRecord_Answer. AnswerMatrixRecord.Answer
                // uses the same relationship from the other side, so adding a record here and
                // setting that record's Answer describe the same link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<AnswerMatrixRecord>("IRE.FK_MatrixRecord_Answer", "AnswerMatrixRecord");
            }
            set
            {
                // Null is ignored, so assigning null never empties the collection. A non-null
                // collection is handed to InitializeRelatedCollection, which attaches a collection
                // built outside this entity, such as a deserialized one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<AnswerMatrixRecord>("IRE.FK_MatrixRecord_Answer", "AnswerMatrixRecord", value);
                }
            }
        }

        #endregion
    }
}
