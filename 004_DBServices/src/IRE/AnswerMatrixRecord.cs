/*
 * Defines the AnswerMatrixRecord entity of the IRE model: a change-tracked row keyed by
 * IdMatrixRecord that belongs to one Answer and holds nullable text and year-count columns. It is
 * the many side of relationship IRE.FK_MatrixRecord_Answer, whose other end is
 * Answer.AnswerMatrixRecords. Scalar setters follow the same hook-and-report sequence as Answer,
 * and the key setter again skips equal values.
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
    [EdmEntityTypeAttribute(NamespaceName="IRE", Name="AnswerMatrixRecord")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    internal partial class AnswerMatrixRecord : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new AnswerMatrixRecord object.
        /// </summary>
        /// <param name="idMatrixRecord">Initial value of the IdMatrixRecord property.</param>
        /// <param name="idAnswer">Initial value of the IdAnswer property.</param>
        public static AnswerMatrixRecord CreateAnswerMatrixRecord(int idMatrixRecord, int idAnswer)
        {
            // Only the key and the owning answer id are required. Post, Diploma, PostInfo,
            // Certification and both year counts start null. For example,
            // CreateAnswerMatrixRecord(0, 9) reports only IdAnswer, because assigning 0 to the
            // default key is skipped.
            AnswerMatrixRecord answerMatrixRecord = new AnswerMatrixRecord();
            answerMatrixRecord.IdMatrixRecord = idMatrixRecord;
            answerMatrixRecord.IdAnswer = idAnswer;
            return answerMatrixRecord;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdMatrixRecord
        {
            get
            {
                return _IdMatrixRecord;
            }
            set
            {
                // The equality guard means assigning the current key makes no change report. A
                // real key change belongs before the object is tracked, since Entity Framework
                // rejects key edits on a tracked entity.
                if (_IdMatrixRecord != value)
                {
                    OnIdMatrixRecordChanging(value);
                    ReportPropertyChanging("IdMatrixRecord");
                    // SetValidValue passes the int through unchanged, so any value, including zero
                    // or a negative number, is stored.
                    _IdMatrixRecord = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdMatrixRecord");
                    OnIdMatrixRecordChanged();
                }
            }
        }
        private int _IdMatrixRecord;
        partial void OnIdMatrixRecordChanging(int value);
        partial void OnIdMatrixRecordChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdAnswer
        {
            get
            {
                return _IdAnswer;
            }
            set
            {
                // No equality check here: every assignment, even of the same id, raises both hooks
                // and both reports. The value is a plain int next to the Answer navigation
                // property, and setting it does not change that reference.
                OnIdAnswerChanging(value);
                ReportPropertyChanging("IdAnswer");
                _IdAnswer = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdAnswer");
                OnIdAnswerChanged();
            }
        }
        private int _IdAnswer;
        partial void OnIdAnswerChanging(int value);
        partial void OnIdAnswerChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Post
        {
            get
            {
                return _Post;
            }
            set
            {
                OnPostChanging(value);
                ReportPropertyChanging("Post");
                // The true argument allows null. The four text columns of this entity are all
                // nullable, so none of their setters reject null.
                _Post = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Post");
                OnPostChanged();
            }
        }
        private string _Post;
        partial void OnPostChanging(string value);
        partial void OnPostChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Diploma
        {
            get
            {
                return _Diploma;
            }
            set
            {
                OnDiplomaChanging(value);
                ReportPropertyChanging("Diploma");
                _Diploma = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Diploma");
                OnDiplomaChanged();
            }
        }
        private string _Diploma;
        partial void OnDiplomaChanging(string value);
        partial void OnDiplomaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PostInfo
        {
            get
            {
                return _PostInfo;
            }
            set
            {
                OnPostInfoChanging(value);
                ReportPropertyChanging("PostInfo");
                _PostInfo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PostInfo");
                OnPostInfoChanged();
            }
        }
        private string _PostInfo;
        partial void OnPostInfoChanging(string value);
        partial void OnPostInfoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Certification
        {
            get
            {
                return _Certification;
            }
            set
            {
                OnCertificationChanging(value);
                ReportPropertyChanging("Certification");
                _Certification = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Certification");
                OnCertificationChanged();
            }
        }
        private string _Certification;
        partial void OnCertificationChanging(string value);
        partial void OnCertificationChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> WorkYearsWithOperator
        {
            get
            {
                return _WorkYearsWithOperator;
            }
            set
            {
                OnWorkYearsWithOperatorChanging(value);
                ReportPropertyChanging("WorkYearsWithOperator");
                // Null is allowed, and no range is enforced: a negative or very large year count
                // is stored as given. WorkYearsOnPost below behaves the same way.
                _WorkYearsWithOperator = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WorkYearsWithOperator");
                OnWorkYearsWithOperatorChanged();
            }
        }
        private Nullable<int> _WorkYearsWithOperator;
        partial void OnWorkYearsWithOperatorChanging(Nullable<int> value);
        partial void OnWorkYearsWithOperatorChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> WorkYearsOnPost
        {
            get
            {
                return _WorkYearsOnPost;
            }
            set
            {
                OnWorkYearsOnPostChanging(value);
                ReportPropertyChanging("WorkYearsOnPost");
                _WorkYearsOnPost = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WorkYearsOnPost");
                OnWorkYearsOnPostChanged();
            }
        }
        private Nullable<int> _WorkYearsOnPost;
        partial void OnWorkYearsOnPostChanging(Nullable<int> value);
        partial void OnWorkYearsOnPostChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("IRE", "FK_MatrixRecord_Answer", "Answer")]
        public Answer Answer
        {
            get
            {
                // Gets the reference end with role Answer of IRE.FK_MatrixRecord_Answer and
                // returns its Value, or null when no Answer is related. The attributes exclude it
                // from XML and SOAP serialization but keep it for data-contract serialization,
                // where IsReference=true lets the record–answer cycle be written as references.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Answer>("IRE.FK_MatrixRecord_Answer", "Answer").Value;
            }
            // Assigning links this record to the given Answer, and assigning null removes the
            // link. IdAnswer is not changed by this code.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Answer>("IRE.FK_MatrixRecord_Answer", "Answer").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Answer> AnswerReference
        {
            get
            {
                // Returns the live EntityReference, through which callers reach Load and EntityKey
                // for the owning Answer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Answer>("IRE.FK_MatrixRecord_Answer", "Answer");
            }
            set
            {
                // Null is ignored. Any other reference is attached with
                // InitializeRelatedReference, which is how a deserialized reference gets attached
                // to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Answer>("IRE.FK_MatrixRecord_Answer", "Answer", value);
                }
            }
        }

        #endregion
    }
}
