#pragma warning disable 1591

namespace DBServices.EDM
{
    #region Сущности

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="C_Person")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class C_Person : global::System.Data.Objects.DataClasses.EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Фабричные методы
        
        /// <summary>
        /// Создание нового объекта C_Person.
        /// </summary>
        /// <param name="id">Исходное значение для свойства Id.</param>
        /// <param name="name">Исходное значение для свойства Name.</param>
        /// <param name="idRank">Исходное значение для свойства IdRank.</param>
        /// <param name="isActive">Исходное значение для свойства IsActive.</param>
        /// <param name="idChangeInfo">Исходное значение для свойства IdChangeInfo.</param>
        /// <param name="isWatchkeeper">Исходное значение для свойства IsWatchkeeper.</param>
        public static C_Person CreateC_Person(global::System.Int32 id, global::System.String name, global::System.Int32 idRank, global::System.Boolean isActive, global::System.Int32 idChangeInfo, global::System.Boolean isWatchkeeper)
        {
            C_Person c_Person = new C_Person();
            c_Person.Id = id;
            c_Person.Name = name;
            c_Person.IdRank = idRank;
            c_Person.IsActive = isActive;
            c_Person.IdChangeInfo = idChangeInfo;
            c_Person.IsWatchkeeper = isWatchkeeper;
            return c_Person;
        }
        #endregion
    
        #region Свойства-примитивы
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int32> IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                this.ReportPropertyChanging("IdShip");
                this._IdShip = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdShip");
            }
        }
        private global::System.Nullable<global::System.Int32> _IdShip;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IdRank
        {
            get
            {
                return _IdRank;
            }
            set
            {
                this.ReportPropertyChanging("IdRank");
                this._IdRank = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdRank");
            }
        }
        private global::System.Int32 _IdRank;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsActive");
            }
        }
        private global::System.Boolean _IsActive;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int32> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                this.ReportPropertyChanging("IDOuter");
                this._IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDOuter");
            }
        }
        private global::System.Nullable<global::System.Int32> _IDOuter;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                this.ReportPropertyChanging("IdChangeInfo");
                this._IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdChangeInfo");
            }
        }
        private global::System.Int32 _IdChangeInfo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsWatchkeeper
        {
            get
            {
                return _IsWatchkeeper;
            }
            set
            {
                this.ReportPropertyChanging("IsWatchkeeper");
                this._IsWatchkeeper = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsWatchkeeper");
            }
        }
        private global::System.Boolean _IsWatchkeeper;

        #endregion

    
        #region Свойства-навигации
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK__Person__Rank", "C_Rank")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public C_Rank C_Rank
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK__Person__Rank", "C_Rank").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK__Person__Rank", "C_Rank").Value = value;
            }
        }
        /// <summary>
        /// Initialize the collection of C_Person where C_Person.IdRank = value if this is a new C_Rank, but don't do anything if the collection has already been initialized.
        /// This allows the inverse relationship to be wired up correctly when a projection attempts to create a new instance of C_Rank while fixing up the C_Person property.
        /// </summary>
        /// <param name="value">The value to set.</param>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<C_Rank> C_RankReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK__Person__Rank", "C_Rank");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Rank>("ShipManager.FK__Person__Rank", "C_Rank", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job__Person", "pms_Job")]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_Job> pms_Jobs
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job>("ShipManager.FK_pms_Job__Person", "pms_Job");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job>("ShipManager.FK_pms_Job__Person", "pms_Job", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobHistoryRecord__Person", "pms_JobHistoryRecord")]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_JobHistoryRecord> pms_JobHistoryRecords
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord__Person", "pms_JobHistoryRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord__Person", "pms_JobHistoryRecord", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPlan__Person", "pms_JobPlan")]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_JobPlan> pms_JobPlans
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan__Person", "pms_JobPlan");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan__Person", "pms_JobPlan", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Access__Person", "pms_Access")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_Access> pms_Accesses
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Access>("ShipManager.FK_pms_Access__Person", "pms_Access");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Access>("ShipManager.FK_pms_Access__Person", "pms_Access", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK__Person_pms_ChangeInfo1", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__Person_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__Person_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// Initialize the collection of C_Person where C_Person.IdChangeInfo = value if this is a new C_ChangeInfo, but don't do anything if the collection has already been initialized.
        /// This allows the inverse relationship to be wired up correctly when a projection attempts to create a new instance of C_ChangeInfo while fixing up the C_Person property.
        /// </summary>
        /// <param name="value">The value to set.</param>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__Person_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK__Person_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonTerm__Person", "ch_PersonTerm")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ch_PersonTerm> ch_PersonTerm
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_PersonTerm>("ShipManager.FK_ch_PersonTerm__Person", "ch_PersonTerm");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_PersonTerm>("ShipManager.FK_ch_PersonTerm__Person", "ch_PersonTerm", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="C_Responsible")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class C_Responsible : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Фабричные методы
        
        /// <summary>
        /// Создание нового объекта C_Responsible.
        /// </summary>
        /// <param name="idResponsible">Исходное значение для свойства IdResponsible.</param>
        /// <param name="name">Исходное значение для свойства Name.</param>
        /// <param name="post">Исходное значение для свойства Post.</param>
        public static C_Responsible CreateC_Responsible(global::System.Int32 idResponsible, global::System.String name, global::System.String post)
        {
            C_Responsible c_Responsible = new C_Responsible();
            c_Responsible.IdResponsible = idResponsible;
            c_Responsible.Name = name;
            c_Responsible.Post = post;
            return c_Responsible;
        }
        #endregion
    
        #region Свойства-примитивы
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdResponsible
        {
            get
            {
                return _IdResponsible;
            }
            set
            {
                if (_IdResponsible != value)
                {
                    this.ReportPropertyChanging("IdResponsible");
                    this._IdResponsible = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("IdResponsible");
                }
            }
        }
        private global::System.Int32 _IdResponsible;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Post
        {
            get
            {
                return _Post;
            }
            set
            {
                this.ReportPropertyChanging("Post");
                this._Post = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Post");
            }
        }
        private global::System.String _Post;

        #endregion

    
        #region Свойства-навигации
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_Responsible", "iaa_AnswerCompany")]
        public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerCompany> iaa_AnswerCompanies
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_Responsible", "iaa_AnswerCompany");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_Responsible", "iaa_AnswerCompany", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_Responsible", "iaa_AnswerFlotInner")]
        public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerFlotInner> iaa_AnswerFlotInners
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_Responsible", "iaa_AnswerFlotInner");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_Responsible", "iaa_AnswerFlotInner", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="C_Setting")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class C_Setting : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Фабричные методы
        
        /// <summary>
        /// Создание нового объекта C_Setting.
        /// </summary>
        /// <param name="id">Исходное значение для свойства Id.</param>
        public static C_Setting CreateC_Setting(global::System.Int32 id)
        {
            C_Setting c_Setting = new C_Setting();
            c_Setting.Id = id;
            return c_Setting;
        }
        #endregion
    
        #region Свойства-примитивы
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int32> iaa_ObservationClosedPeriod_Months
        {
            get
            {
                return _iaa_ObservationClosedPeriod_Months;
            }
            set
            {
                this.ReportPropertyChanging("iaa_ObservationClosedPeriod_Months");
                this._iaa_ObservationClosedPeriod_Months = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("iaa_ObservationClosedPeriod_Months");
            }
        }
        private global::System.Nullable<global::System.Int32> _iaa_ObservationClosedPeriod_Months;

        #endregion

    }

    #endregion
}

#pragma warning restore 1591
