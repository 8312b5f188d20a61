namespace DBServices.EDM
{
    #region Сущности
    
    /// <summary>
    /// Нет комментария к объекту по умолчанию.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_ObservationType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class iaa_ObservationType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Фабричный метод
        
        /// <summary>
        /// Создание нового объекта iaa_ObservationType.
        /// </summary>
        /// <param name="idType">Исходное значение свойства IdType.</param>
        /// <param name="typeName">Исходное значение свойства TypeName.</param>
        /// <param name="isForShip">Исходное значение свойства IsForShip.</param>
        public static iaa_ObservationType Createiaa_ObservationType(int idType, string typeName, bool isForShip)
        {
            return new iaa_ObservationType()
            {
                IdType = idType, 
                TypeName = typeName, 
                IsForShip = isForShip, 
            };
        }

        #endregion

	#region Primitive Properties
        /// <summary>
      /// Нет комментария к объекту по умолчанию.
      /// </summary>
      [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
      [global::System.Runtime.Serialization.DataMember()]
      public int IdType
      {
          get { return _IdType; }
          set
          {
              if (_IdType != value)
              {
                  OnIdTypeChanging(value);
                  ReportPropertyChanging("IdType");
                  _IdType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                  ReportPropertyChanged("IdType");
                  OnIdTypeChanged();
              }
          }
      }
      private int _IdType;
      partial void OnIdTypeChanging(int value);
      partial void OnIdTypeChanged();
    
    /// <summary>
    /// Нет комментария к объекту по умолчанию.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMember()]
    public string TypeName
    {
        get
        {
            return _TypeName;
        }
        set
        {
            OnTypeNameChanging(value);
            ReportPropertyChanging("TypeName");
            _TypeName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("TypeName");
            OnTypeNameChanged();
        }
    }
    private string _TypeName;
    partial void OnTypeNameChanging(string value);
    partial void OnTypeNameChanged();
    
    /// <summary>
    /// Нет комментария к объекту по умолчанию.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsForShip
    {
        get
        {
            return _IsForShip;
        }
        set
        {
            OnIsForShipChanging(value);
            ReportPropertyChanging("IsForShip");
            _IsForShip = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsForShip");
            OnIsForShipChanged();
        }
    }
    private bool _IsForShip;
    partial void OnIsForShipChanging(bool value);
    partial void OnIsForShipChanged();

	#endregion

	#region Navigation Properties
	
    /// <summary>
    /// Нет комментария к объекту по умолчанию.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_AnswerCompany")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerCompany> iaa_AnswerCompanies
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_AnswerCompany");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_iaa_AnswerCompany_iaa_ObservationType", "iaa_AnswerCompany", value);
            }
        }
    }
    
    /// <summary>
    /// Нет комментария к объекту по умолчанию.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_AnswerFlotInner")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerFlotInner> iaa_AnswerFlotInners
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_AnswerFlotInner");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_iaa_AnswerFlotInner_iaa_ObservationType", "iaa_AnswerFlotInner", value);
            }
        }
    }
    
    /// <summary>
    /// Нет комментария к объекту по умолчанию.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_AnswerFlotOuter")]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerFlotOuter> iaa_AnswerFlotOuters
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_AnswerFlotOuter");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_iaa_AnswerFlotOuter_iaa_ObservationType", "iaa_AnswerFlotOuter", value);
            }
        }
    }

	#endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_Question")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class iaa_Question : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new iaa_Question object.
        /// </summary>
        /// <param name="idQuestion">Initial value of the IdQuestion property.</param>
        /// <param name="idQuestPartition">Initial value of the IdQuestPartition property.</param>
        /// <param name="question">Initial value of the Question property.</param>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="isAnswerChoice">Initial value of the IsAnswerChoice property.</param>
        public static iaa_Question Createiaa_Question(int idQuestion, int idQuestPartition, global::System.String question, global::System.String id, global::System.Boolean isAnswerChoice)
        {
            return new iaa_Question()
            {
                IdQuestion = idQuestion,
                IdQuestPartition = idQuestPartition,
                Question = question,
                ID = id,
                IsAnswerChoice = isAnswerChoice,
            };
        }
        #endregion
        #region Primitive Properties
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdQuestion
        {
            get
            {
                return _IdQuestion;
            }
            set
            {
                if (_IdQuestion != value)
                {
                    OnIdQuestionChanging(value);
                    ReportPropertyChanging("IdQuestion");
                    _IdQuestion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdQuestion");
                    OnIdQuestionChanged();
                }
            }
        }
        private int _IdQuestion;
        partial void OnIdQuestionChanging(int value);
        partial void OnIdQuestionChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int IdQuestPartition
    {
        get
        {
            return _IdQuestPartition;
        }
        set
        {
            OnIdQuestPartitionChanging(value);
            ReportPropertyChanging("IdQuestPartition");
            _IdQuestPartition = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IdQuestPartition");
            OnIdQuestPartitionChanged();
        }
    }
    private int _IdQuestPartition;
    partial void OnIdQuestPartitionChanging(int value);
    partial void OnIdQuestPartitionChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Question
    {
        get
        {
            return _Question;
        }
        set
        {
            OnQuestionChanging(value);
            ReportPropertyChanging("Question");
            _Question = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("Question");
            OnQuestionChanged();
        }
    }
    private string _Question;
    partial void OnQuestionChanging(string value);
    partial void OnQuestionChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string ID
    {
        get
        {
            return _ID;
        }
        set
        {
            OnIDChanging(value);
            ReportPropertyChanging("ID");
            _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("ID");
            OnIDChanged();
        }
    }
    private string _ID;
    partial void OnIDChanging(string value);
    partial void OnIDChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Guidelines
    {
        get
        {
            return _Guidelines;
        }
        set
        {
            OnGuidelinesChanging(value);
            ReportPropertyChanging("Guidelines");
            _Guidelines = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
            ReportPropertyChanged("Guidelines");
            OnGuidelinesChanged();
        }
    }
    private string _Guidelines;
    partial void OnGuidelinesChanging(string value);
    partial void OnGuidelinesChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool IsAnswerChoice
    {
        get
        {
            return _IsAnswerChoice;
        }
        set
        {
            OnIsAnswerChoiceChanging(value);
            ReportPropertyChanging("IsAnswerChoice");
            _IsAnswerChoice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsAnswerChoice");
            OnIsAnswerChoiceChanged();
        }
    }
    private bool _IsAnswerChoice;
    partial void OnIsAnswerChoiceChanging(bool value);
    partial void OnIsAnswerChoiceChanged();

	#endregion

	#region Navigation Properties
	
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_Question", "iaa_AnswerCompany")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerCompany> iaa_AnswerCompanies
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_Question", "iaa_AnswerCompany");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_Question", "iaa_AnswerCompany", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_Question", "iaa_AnswerFlotInner")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerFlotInner> iaa_AnswerFlotInners
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_Question", "iaa_AnswerFlotInner");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_Question", "iaa_AnswerFlotInner", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotOuter_Question", "iaa_AnswerFlotOuter")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerFlotOuter> iaa_AnswerFlotOuters
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_AnswerFlotOuter_Question", "iaa_AnswerFlotOuter");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_AnswerFlotOuter_Question", "iaa_AnswerFlotOuter", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_Question_QuestionnairePartition", "iaa_QuestionnairePartition")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public iaa_QuestionnairePartition iaa_QuestionnairePartition
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_QuestionnairePartition>("ShipManager.FK_Question_QuestionnairePartition", "iaa_QuestionnairePartition").Value;
        }
        set
        {
            ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_QuestionnairePartition>("ShipManager.FK_Question_QuestionnairePartition", "iaa_QuestionnairePartition").Value = value;
        }
    }
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Data.Objects.DataClasses.EntityReference<iaa_QuestionnairePartition> iaa_QuestionnairePartitionReference
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_QuestionnairePartition>("ShipManager.FK_Question_QuestionnairePartition", "iaa_QuestionnairePartition");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_QuestionnairePartition>("ShipManager.FK_Question_QuestionnairePartition", "iaa_QuestionnairePartition", value);
            }
        }
    }

	#endregion
    
    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_Questionnaire")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class iaa_Questionnaire : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        public static iaa_Questionnaire Createiaa_Questionnaire(int idQuestionnaire, global::System.String iDQ, global::System.String version, global::System.String name, int state)
        {
            return new iaa_Questionnaire()
            {
                IdQuestionnaire = idQuestionnaire,
                IDQ = iDQ,
                Version = version,
                Name = name,
                State = state,
            };
        }
        #endregion
        #region Primitive Properties
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdQuestionnaire
        {
            get
            {
                return _IdQuestionnaire;
            }
            set
            {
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
        private int _IdQuestionnaire;
        partial void OnIdQuestionnaireChanging(int value);
        partial void OnIdQuestionnaireChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string IDQ
    {
        get
        {
            return _IDQ;
        }
        set
        {
            OnIDQChanging(value);
            ReportPropertyChanging("IDQ");
            _IDQ = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("IDQ");
            OnIDQChanged();
        }
    }
    private string _IDQ;
    partial void OnIDQChanging(string value);
    partial void OnIDQChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Version
    {
        get
        {
            return _Version;
        }
        set
        {
            OnVersionChanging(value);
            ReportPropertyChanging("Version");
            _Version = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("Version");
            OnVersionChanged();
        }
    }
    private string _Version;
    partial void OnVersionChanging(string value);
    partial void OnVersionChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            OnNameChanging(value);
            ReportPropertyChanging("Name");
            _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("Name");
            OnNameChanged();
        }
    }
    private string _Name;
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string FullName
    {
        get
        {
            return _FullName;
        }
        set
        {
            OnFullNameChanging(value);
            ReportPropertyChanging("FullName");
            _FullName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
            ReportPropertyChanged("FullName");
            OnFullNameChanged();
        }
    }
    private string _FullName;
    partial void OnFullNameChanging(string value);
    partial void OnFullNameChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string QuestAboutInspFactDate
    {
        get
        {
            return _QuestAboutInspFactDate;
        }
        set
        {
            OnQuestAboutInspFactDateChanging(value);
            ReportPropertyChanging("QuestAboutInspFactDate");
            _QuestAboutInspFactDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
            ReportPropertyChanged("QuestAboutInspFactDate");
            OnQuestAboutInspFactDateChanged();
        }
    }
    private string _QuestAboutInspFactDate;
    partial void OnQuestAboutInspFactDateChanging(string value);
    partial void OnQuestAboutInspFactDateChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.Nullable<bool> IsSire
    {
        get
        {
            return _IsSire;
        }
        set
        {
            OnIsSireChanging(value);
            ReportPropertyChanging("IsSire");
            _IsSire = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsSire");
            OnIsSireChanged();
        }
    }
    private global::System.Nullable<bool> _IsSire;
    partial void OnIsSireChanging(global::System.Nullable<bool> value);
    partial void OnIsSireChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int State
    {
        get
        {
            return _State;
        }
        set
        {
            OnStateChanging(value);
            ReportPropertyChanging("State");
            _State = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("State");
            OnStateChanged();
        }
    }
    private int _State;
    partial void OnStateChanging(int value);
    partial void OnStateChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public global::System.Nullable<global::System.DateTime> LastModificationDate
    {
        get
        {
            return _LastModificationDate;
        }
        set
        {
            OnLastModificationDateChanging(value);
            ReportPropertyChanging("LastModificationDate");
            _LastModificationDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("LastModificationDate");
            OnLastModificationDateChanged();
        }
    }
    private global::System.Nullable<global::System.DateTime> _LastModificationDate;
    partial void OnLastModificationDateChanging(global::System.Nullable<global::System.DateTime> value);
    partial void OnLastModificationDateChanged();

	#endregion

	#region Navigation Properties
	
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspCompany_Questionnaire", "iaa_InspCompany")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_InspCompany> iaa_InspCompanies
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspCompany>("ShipManager.FK_InspCompany_Questionnaire", "iaa_InspCompany");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspCompany>("ShipManager.FK_InspCompany_Questionnaire", "iaa_InspCompany", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotInner_Questionnaire", "iaa_InspFlotInner")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_InspFlotInner> iaa_InspFlotInners
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspFlotInner>("ShipManager.FK_InspFlotInner_Questionnaire", "iaa_InspFlotInner");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspFlotInner>("ShipManager.FK_InspFlotInner_Questionnaire", "iaa_InspFlotInner", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotOuter_Questionnaire", "iaa_InspFlotOuter")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_InspFlotOuter> iaa_InspFlotOuters
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspFlotOuter>("ShipManager.FK_InspFlotOuter_Questionnaire", "iaa_InspFlotOuter");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspFlotOuter>("ShipManager.FK_InspFlotOuter_Questionnaire", "iaa_InspFlotOuter", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_QuestionnairePartition_Questionnaire", "iaa_QuestionnairePartition")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_QuestionnairePartition> iaa_QuestionnairePartitions
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_QuestionnairePartition>("ShipManager.FK_QuestionnairePartition_Questionnaire", "iaa_QuestionnairePartition");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_QuestionnairePartition>("ShipManager.FK_QuestionnairePartition_Questionnaire", "iaa_QuestionnairePartition", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspectionName_Questionnaire", "iaa_InspectionName")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_InspectionName> iaa_InspectionNames
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspectionName>("ShipManager.FK_InspectionName_Questionnaire", "iaa_InspectionName");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspectionName>("ShipManager.FK_InspectionName_Questionnaire", "iaa_InspectionName", value);
            }
        }
    }

	#endregion
    
    }
    
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_QuestionnairePartition")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class iaa_QuestionnairePartition : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
        
        public static iaa_QuestionnairePartition Createiaa_QuestionnairePartition(int idQuestPartition, global::System.String name, int number, int idQuestionnaire)
        {
            return new iaa_QuestionnairePartition()
            {
                IdQuestPartition = idQuestPartition,
                Name = name,
                Number = number,
                IdQuestionnaire = idQuestionnaire,
            };
        }
        #endregion
        #region Primitive Properties
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdQuestPartition
        {
            get
            {
                return _IdQuestPartition;
            }
            set
            {
                if (_IdQuestPartition != value)
                {
                    OnIdQuestPartitionChanging(value);
                    ReportPropertyChanging("IdQuestPartition");
                    _IdQuestPartition = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdQuestPartition");
                    OnIdQuestPartitionChanged();
                }
            }
        }
        private int _IdQuestPartition;
        partial void OnIdQuestPartitionChanging(int value);
        partial void OnIdQuestPartitionChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            OnNameChanging(value);
            ReportPropertyChanging("Name");
            _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("Name");
            OnNameChanged();
        }
    }
    private string _Name;
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int Number
    {
        get
        {
            return _Number;
        }
        set
        {
            OnNumberChanging(value);
            ReportPropertyChanging("Number");
            _Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("Number");
            OnNumberChanged();
        }
    }
    private int _Number;
    partial void OnNumberChanging(int value);
    partial void OnNumberChanged();
    
    [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
            _IdQuestionnaire = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IdQuestionnaire");
            OnIdQuestionnaireChanged();
        }
    }
    private int _IdQuestionnaire;
    partial void OnIdQuestionnaireChanging(int value);
    partial void OnIdQuestionnaireChanged();

	#endregion

	#region Navigation Properties
	
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_Question_QuestionnairePartition", "iaa_Question")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public global::System.Data.Objects.DataClasses.EntityCollection<iaa_Question> iaa_Questions
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_Question>("ShipManager.FK_Question_QuestionnairePartition", "iaa_Question");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_Question>("ShipManager.FK_Question_QuestionnairePartition", "iaa_Question", value);
            }
        }
    }
    
    [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_QuestionnairePartition_Questionnaire", "iaa_Questionnaire")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
    public iaa_Questionnaire iaa_Questionnaire
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_QuestionnairePartition_Questionnaire", "iaa_Questionnaire").Value;
        }
        set
        {
            ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_QuestionnairePartition_Questionnaire", "iaa_Questionnaire").Value = value;
        }
    }
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Data.Objects.DataClasses.EntityReference<iaa_Questionnaire> iaa_QuestionnaireReference
    {
        get
        {
            return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_QuestionnairePartition_Questionnaire", "iaa_Questionnaire");
        }
        set
        {
            if ((value != null))
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Questionnaire>("ShipManager.FK_QuestionnairePartition_Questionnaire", "iaa_Questionnaire", value);
            }
        }
    }

	#endregion
    
    }
    
    #endregion
}
