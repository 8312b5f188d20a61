/*
 * Defines three Entity Framework ObjectContext entity classes for the ShipManager model, each
 * deriving from EntityObject and mapped by EDM attributes to the entity type of the same name.
 * Most scalar setters run a partial Changing hook, then ReportPropertyChanging, then the field
 * write through StructuralObject.SetValidValue, then ReportPropertyChanged, then a partial Changed
 * hook, so the change tracker sees both sides of each edit. Navigation properties keep no fields;
 * each access asks the entity's RelationshipManager for the related end by relationship name and
 * role name. The static factory methods build a detached entity, fill the values passed in, and
 * leave every other property at its default.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    #region Entities

    /// <summary>
    /// Сущность «iaa_Risk».
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_Risk")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class iaa_Risk : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Создает новый объект iaa_Risk.
        /// </summary>
        /// <param name="idRisk">Начальное значение свойства IdRisk.</param>
        /// <param name="name">Начальное значение свойства Name.</param>
        public static iaa_Risk Createiaa_Risk(global::System.Int32 idRisk, global::System.String name)
        {
            // The factory assigns through the public setters rather than the fields, so
            // validation, hooks and change reports run here as well. A null name throws in the
            // Name setter instead of yielding an entity.
            iaa_Risk iaa_Risk = new iaa_Risk();
            iaa_Risk.IdRisk = idRisk;
            iaa_Risk.Name = name;
            return iaa_Risk;
        }

        #endregion

        #region Основные свойства

        /// <summary>
        /// Целочисленный атрибут «IdRisk».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdRisk
		{
            get
            {
                // Returns the stored key; nothing is read from the database here.
                return _IdRisk;
            }
            set
            {
                // The equality check makes assigning the current key a no-op with no reports.
                // Entity Framework rejects changes to a key property of an entity it already
                // tracks, so only a real change should reach ReportPropertyChanging. For example,
                // Createiaa_Risk(0, "x") finds 0 equal to the default 0, skips the block, and
                // leaves IdRisk at 0.
                if (_IdRisk != value)
                {
                    // The order matters: the hook sees the new value before anything changes, and
                    // ReportPropertyChanging must precede the write while ReportPropertyChanged
                    // follows it. Entity Framework refuses a Changed report that has no matching
                    // Changing report for the same property.
                    OnIdRiskChanging(value);
                    ReportPropertyChanging("IdRisk");
                    // For a non-nullable Int32, SetValidValue returns the value unchanged; the
                    // call keeps every scalar setter on the same pattern.
                    _IdRisk = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdRisk");
                    OnIdRiskChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; it starts at 0 until assigned.
        /// </summary>
        private global::System.Int32 _IdRisk;
        /// <summary>
        /// Partial hook declarations: if no other partial part implements them, the language drops
        /// the calls, so they cost nothing by default.
        /// </summary>
        partial void OnIdRiskChanging(global::System.Int32 value);
        partial void OnIdRiskChanged();

        /// <summary>
        /// Строковый атрибут «Name».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
		{
            get
            {
                return _Name;
            }
            set
            {
                // Unlike the key setter, this one has no equality check, so assigning the same
                // string again still raises both change reports.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument marks the value as non-nullable, so a null name throws a
                // ConstraintException here. An empty string is accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        #endregion
    
        #region Навигационные свойства

        /// <summary>
        /// Навигационное свойство сущности «iaa_Risk» по связи «FK_AnswerComp_Risk».
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerComp_Risk", "iaa_AnswerCompany")]
        public EntityCollection<iaa_AnswerCompany> iaa_AnswerCompanies
        {
            get
            {
                // Reads the collection end named iaa_AnswerCompany of the FK_AnswerComp_Risk
                // relationship; the RelationshipManager keeps the end, so repeated reads return
                // the same collection object.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_Risk", "iaa_AnswerCompany");
            }
            set
            {
                // A null assignment is ignored and leaves the current collection in place. A
                // non-null collection is handed to InitializeRelatedCollection, which is how a
                // deserializer attaches a collection built outside this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerCompany>("ShipManager.FK_AnswerComp_Risk", "iaa_AnswerCompany", value);
                }
            }
        }
    
        /// <summary>
        /// Навигационное свойство сущности «iaa_Risk» по связи «FK_AnswerFlotInner_Risk».
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_Risk", "iaa_AnswerFlotInner")]
        public EntityCollection<iaa_AnswerFlotInner> iaa_AnswerFlotInners
        {
            get
            {
                // Same pattern as iaa_AnswerCompanies, for the FK_AnswerFlotInner_Risk
                // relationship and the iaa_AnswerFlotInner role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_Risk", "iaa_AnswerFlotInner");
            }
            set
            {
                // Null is ignored here too; only a non-null collection is attached to the
                // relationship end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_Risk", "iaa_AnswerFlotInner", value);
                }
            }
        }
    
        /// <summary>
        /// Навигационное свойство сущности «iaa_Risk» по связи «FK_AnswerFlotOuter_Risk».
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotOuter_Risk", "iaa_AnswerFlotOuter")]
        public EntityCollection<iaa_AnswerFlotOuter> iaa_AnswerFlotOuters
        {
            get
            {
                // Same pattern, for the FK_AnswerFlotOuter_Risk relationship and the
                // iaa_AnswerFlotOuter role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_AnswerFlotOuter_Risk", "iaa_AnswerFlotOuter");
            }
            set
            {
                // Null is skipped, so this setter cannot clear the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_AnswerFlotOuter_Risk", "iaa_AnswerFlotOuter", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
    #region Entities

    /// <summary>
    /// Сущность «pms_Access».
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_Access")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class pms_Access : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Создает новый объект pms_Access.
        /// </summary>
        /// <param name="id">Начальное значение свойства Id.</param>
        /// <param name="idUser">Начальное значение свойства IdUser.</param>
        /// <param name="shipCatalogueManage">Начальное значение свойства ShipCatalogueManage.</param>
        /// <param name="templatesManage">Начальное значение свойства TemplatesManage.</param>
        /// <param name="accessToAllPartitions">Начальное значение свойства AccessToAllPartitions.</param>
        public static pms_Access Createpms_Access(global::System.Int32 id, global::System.Int32 idUser, global::System.Boolean shipCatalogueManage, global::System.Boolean templatesManage, global::System.Boolean accessToAllPartitions)
        {
            // All four non-nullable scalars come from the arguments; IdPerson stays null and no
            // C_Person is linked.
            pms_Access pms_Access = new pms_Access();
            pms_Access.Id = id;
            pms_Access.IdUser = idUser;
            pms_Access.ShipCatalogueManage = shipCatalogueManage;
            pms_Access.TemplatesManage = templatesManage;
            pms_Access.AccessToAllPartitions = accessToAllPartitions;
            return pms_Access;
        }

        #endregion

        #region Свойства примитивного типа
    
        /// <summary>
        /// Целочисленный атрибут «Id».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
		{
            get
            {
                return _Id;
            }
            set
            {
                // As with IdRisk, only a differing key is written and reported, so passing 0 to
                // the factory leaves Id untouched and silent.
                if (_Id != value)
                {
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
        /// Целочисленный атрибут «IdUser».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdUser
		{
            get
            {
                return _IdUser;
            }
            set
            {
                // Non-key properties have no equality check; every assignment reports a change,
                // even one that repeats the current value.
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
        /// Логический атрибут «ShipCatalogueManage».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean ShipCatalogueManage
		{
            get
            {
                return _ShipCatalogueManage;
            }
            set
            {
                // The three boolean flags follow the same setter sequence. A Boolean cannot be
                // null, so SetValidValue passes the value through unchanged.
                OnShipCatalogueManageChanging(value);
                ReportPropertyChanging("ShipCatalogueManage");
                _ShipCatalogueManage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShipCatalogueManage");
                OnShipCatalogueManageChanged();
            }
        }
        private global::System.Boolean _ShipCatalogueManage;
        partial void OnShipCatalogueManageChanging(global::System.Boolean value);
        partial void OnShipCatalogueManageChanged();
    
        /// <summary>
        /// Логический атрибут «TemplatesManage».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean TemplatesManage
		{
            get
            {
                return _TemplatesManage;
            }
            set
            {
                OnTemplatesManageChanging(value);
                ReportPropertyChanging("TemplatesManage");
                _TemplatesManage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TemplatesManage");
                OnTemplatesManageChanged();
            }
        }
        private global::System.Boolean _TemplatesManage;
        partial void OnTemplatesManageChanging(global::System.Boolean value);
        partial void OnTemplatesManageChanged();
    
        /// <summary>
        /// Логический атрибут «AccessToAllPartitions».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AccessToAllPartitions
		{
            get
            {
                return _AccessToAllPartitions;
            }
            set
            {
                OnAccessToAllPartitionsChanging(value);
                ReportPropertyChanging("AccessToAllPartitions");
                _AccessToAllPartitions = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AccessToAllPartitions");
                OnAccessToAllPartitionsChanged();
            }
        }
        private global::System.Boolean _AccessToAllPartitions;
        partial void OnAccessToAllPartitionsChanging(global::System.Boolean value);
        partial void OnAccessToAllPartitionsChanged();
    
        /// <summary>
        /// Целочисленный атрибут «IdPerson».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdPerson
		{
            get
            {
                return _IdPerson;
            }
            set
            {
                // IdPerson is declared nullable, so null is a valid value and is stored as is.
                OnIdPersonChanging(value);
                ReportPropertyChanging("IdPerson");
                // The Nullable<Int32> overload of SetValidValue accepts both null and integers.
                _IdPerson = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPerson");
                OnIdPersonChanged();
            }
        }
        /// <summary>
        /// Defaults to null, which is what the factory leaves in place.
        /// </summary>
        private Nullable<global::System.Int32> _IdPerson;
        partial void OnIdPersonChanging(Nullable<global::System.Int32> value);
        partial void OnIdPersonChanged();

        #endregion

        #region Навигационные свойства

        /// <summary>
        /// Навигационное свойство сущности «pms_Access» по связи «FK_pms_Access__Person».
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Access__Person", "C_Person")]
        public C_Person C_Person
        {
            get
            {
                // Returns the Value of the EntityReference for the FK_pms_Access__Person
                // relationship; it is null when no related C_Person has been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_Access__Person", "C_Person").Value;
            }
            // Setting Value links the given person through the reference; assigning null clears
            // the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_Access__Person", "C_Person").Value = value;
            }
        }
        /// <summary>
        /// Объект связи сущности «pms_Access» для доступа к связанному объекту «C_Person».
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Person> C_PersonReference
        {
            get
            {
                // Exposes the EntityReference object itself, which carries Load and IsLoaded for
                // the related person; BrowsableAttribute(false) hides it from designers.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_Access__Person", "C_Person");
            }
            set
            {
                // Only a non-null reference is passed to InitializeRelatedReference; a null
                // assignment leaves the existing reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Person>("ShipManager.FK_pms_Access__Person", "C_Person", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
    #region Entities

    /// <summary>
    /// Сущность «pms_CompanySetting».
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_CompanySetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class pms_CompanySetting : EntityObject, DBServices.EDM.IC_EntityWithChangeInfo, DBServices.EDM.IC_LogRecordWithChangeInfo
    {
        #region Factory Method
    
        /// <summary>
        /// Создает новый объект pms_CompanySetting.
        /// </summary>
        /// <param name="id">Начальное значение свойства Id.</param>
        /// <param name="idChangeInfo">Начальное значение свойства IdChangeInfo.</param>
        /// <param name="isHideFullPath">Начальное значение свойства IsHideFullPath.</param>
        public static pms_CompanySetting Createpms_CompanySetting(global::System.Int32 id, global::System.Int32 idChangeInfo, global::System.Boolean isHideFullPath)
        {
            // IdChangeInfo is set as a number only, so C_ChangeInfo stays unset. Prefix and
            // IDOuter stay null, and DisallowMinNumberOnShip keeps its default of false.
            pms_CompanySetting pms_CompanySetting = new pms_CompanySetting();
            pms_CompanySetting.Id = id;
            pms_CompanySetting.IdChangeInfo = idChangeInfo;
            pms_CompanySetting.IsHideFullPath = isHideFullPath;
            return pms_CompanySetting;
        }

        #endregion

        #region Свойства примитивного типа
    
        /// <summary>
        /// Целочисленный атрибут «Id».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
		{
            get
            {
                return _Id;
            }
            set
            {
                // The same key guard as the other entities: Id is written and reported only when
                // the new value differs from the stored one.
                if (_Id != value)
                {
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
        /// Строковый атрибут «Prefix».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Prefix
		{
            get
            {
                return _Prefix;
            }
            set
            {
                OnPrefixChanging(value);
                ReportPropertyChanging("Prefix");
                // The true argument allows null, matching IsNullable=true on this property, so
                // Prefix may be cleared.
                _Prefix = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prefix");
                OnPrefixChanged();
            }
        }
        private global::System.String _Prefix;
        partial void OnPrefixChanging(global::System.String value);
        partial void OnPrefixChanged();
    
        /// <summary>
        /// Целочисленный атрибут «IDOuter».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IDOuter
		{
            get
            {
                return _IDOuter;
            }
            set
            {
                OnIDOuterChanging(value);
                ReportPropertyChanging("IDOuter");
                // Nullable integer: null and any Int32 are both stored without checks.
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private Nullable<global::System.Int32> _IDOuter;
        partial void OnIDOuterChanging(Nullable<global::System.Int32> value);
        partial void OnIDOuterChanged();
    
        /// <summary>
        /// Целочисленный атрибут «IdChangeInfo».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdChangeInfo
		{
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                // IdChangeInfo is non-nullable, so it always holds a number, 0 by default. The
                // setter neither reads nor changes C_ChangeInfo.
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private global::System.Int32 _IdChangeInfo;
        partial void OnIdChangeInfoChanging(global::System.Int32 value);
        partial void OnIdChangeInfoChanged();
    
        /// <summary>
        /// Логический атрибут «IsHideFullPath».
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsHideFullPath
		{
            get
            {
                return _IsHideFullPath;
            }
            set
            {
                // Non-nullable flag; the factory requires it as an argument.
                OnIsHideFullPathChanging(value);
                ReportPropertyChanging("IsHideFullPath");
                _IsHideFullPath = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsHideFullPath");
                OnIsHideFullPathChanged();
            }
        }
        private global::System.Boolean _IsHideFullPath;
        partial void OnIsHideFullPathChanging(global::System.Boolean value);
        partial void OnIsHideFullPathChanged();

        /// <summary>
        /// Логический атрибут «DisallowMinNumberOnShip» (column added by the schema of version 27).
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean DisallowMinNumberOnShip
        {
            // Plain read of the backing field.
            get { return _DisallowMinNumberOnShip; }
            // This setter runs only the two change reports around the write. Unlike the other
            // setters, it declares no partial hooks and has no equality check, so every assignment
            // is reported.
            set
            {
                ReportPropertyChanging("DisallowMinNumberOnShip");
                _DisallowMinNumberOnShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisallowMinNumberOnShip");
            }
        }
        /// <summary>
        /// Defaults to false, which is the value entities from Createpms_CompanySetting start with.
        /// </summary>
        private global::System.Boolean _DisallowMinNumberOnShip;

        #endregion

        #region Навигационные свойства

        /// <summary>
        /// Навигационное свойство сущности «pms_CompanySetting» по связи «FK_pms_CompanySetting__ChangeInfo».
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CompanySetting__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Returns the C_ChangeInfo on the other end of FK_pms_CompanySetting__ChangeInfo,
                // or null when none is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CompanySetting__ChangeInfo", "C_ChangeInfo").Value;
            }
            // Assigning sets the related change-info entity through the reference; null clears the
            // link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CompanySetting__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// Объект связи сущности «pms_CompanySetting» для доступа к связанному объекту «C_ChangeInfo».
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // The reference object for C_ChangeInfo, used to load it explicitly or check
                // IsLoaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CompanySetting__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // Null is ignored; a non-null reference is attached through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CompanySetting__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
    
        /// <summary>
        /// Навигационное свойство сущности «pms_CompanySetting» по связи «FK_pms_CompanySetting_LogoFile_pms_CompanySetting».
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting_LogoFile")]
        public EntityCollection<pms_CompanySetting_LogoFile> pms_CompanySetting_LogoFiles
        {
            get
            {
                // Logo files form a collection end, so one company setting can relate to any
                // number of pms_CompanySetting_LogoFile entities through this relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_CompanySetting_LogoFile>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting_LogoFile");
            }
            set
            {
                // As with the other collection setters, null is ignored, so assignment can attach
                // a collection but never remove one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_CompanySetting_LogoFile>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting_LogoFile", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
