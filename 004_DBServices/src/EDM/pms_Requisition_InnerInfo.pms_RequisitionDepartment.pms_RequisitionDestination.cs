/*
 * Defines three change-tracked Entity Framework entity classes for the ShipManager model: inner
 * info attached to a requisition, requisition departments and requisition destinations. Every
 * scalar setter runs the same sequence: the partial Changing hook, ReportPropertyChanging so the
 * state manager can capture the old value, the field write through StructuralObject.SetValidValue,
 * ReportPropertyChanged, and then the partial Changed hook. Navigation properties have no backing
 * fields. They read and write through the RelationshipManager using association and role strings
 * that must match the model, so related data is whatever the context has loaded or attached. The
 * static factory methods build a detached instance through the same public setters, so they raise
 * the same notifications and run the same null checks.
 */
namespace DBServices.EDM
{
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_Requisition_InnerInfo")]
    public partial class pms_Requisition_InnerInfo : EntityObject, IC_LogRecordWithChangeInfo
    {
        /// <summary>
        /// Builds a detached record that fills only the three non-nullable columns; the three
        /// comment strings stay null. Values go through the setters, so
        /// Createpms_Requisition_InnerInfo(0, 7, 3) skips the Id setter body, because 0 equals the
        /// field's default, while IdRequisition and IdChangeInfo still report changes.
        /// </summary>
        public static pms_Requisition_InnerInfo Createpms_Requisition_InnerInfo(int id, int idRequisition, int idChangeInfo)
        {
            pms_Requisition_InnerInfo pms_Requisition_InnerInfo = new pms_Requisition_InnerInfo();
            pms_Requisition_InnerInfo.Id = id;
            pms_Requisition_InnerInfo.IdRequisition = idRequisition;
            pms_Requisition_InnerInfo.IdChangeInfo = idChangeInfo;
            return pms_Requisition_InnerInfo;
        }

        #region Properties

        /// <summary>
        /// Id is the entity key. The setter acts only when the value differs, so assigning the
        /// current value raises no notification and calls neither hook. A tracked entity in the
        /// Unchanged or Modified state refuses a key change at ReportPropertyChanging.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    // The Changing hook runs before anything is recorded, so a hook body in the
                    // partial class can throw to veto the value and leave the entity untouched. A
                    // partial method that has no body does nothing when called.
                    OnIdChanging(value);
                    // ReportPropertyChanging must come before the field write, because it lets the
                    // state manager take the original value that it later compares against.
                    ReportPropertyChanging("Id");
                    // For int, SetValidValue returns the value unchanged, so the call keeps every
                    // setter the same shape.
                    _Id = StructuralObject.SetValidValue(value);
                    // This marks the property modified for the state manager and raises
                    // PropertyChanged for listeners. Only after that does OnIdChanged run, so the
                    // hook sees the new value.
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
    
        /// <summary>
        /// Unlike Id, this setter has no equality check. Assigning the value it already holds still
        /// calls both hooks and reports a change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdRequisition
        {
            get
            {
                return _IdRequisition;
            }
            set
            {
                OnIdRequisitionChanging(value);
                ReportPropertyChanging("IdRequisition");
                _IdRequisition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisition");
                OnIdRequisitionChanged();
            }
        }
        private int _IdRequisition;
        partial void OnIdRequisitionChanging(int value);
        partial void OnIdRequisitionChanged();
    
        /// <summary>
        /// Non-nullable link to a change-info row. It is required by the factory and is set the
        /// same way as IdRequisition, with no equality check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private int _IdChangeInfo;
        partial void OnIdChangeInfoChanging(int value);
        partial void OnIdChangeInfoChanged();
    
        /// <summary>
        /// Nullable text column. The factory leaves it null and nothing else in this class sets it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SuperintendentComment
        {
            get
            {
                return _SuperintendentComment;
            }
            set
            {
                OnSuperintendentCommentChanging(value);
                ReportPropertyChanging("SuperintendentComment");
                // With isNullable true, SetValidValue accepts null, so a comment can be cleared by
                // assigning null. An empty string is also stored as given.
                _SuperintendentComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SuperintendentComment");
                OnSuperintendentCommentChanged();
            }
        }
        private string _SuperintendentComment;
        partial void OnSuperintendentCommentChanging(string value);
        partial void OnSuperintendentCommentChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PerformerCompanyComment
        {
            get
            {
                return _PerformerCompanyComment;
            }
            set
            {
                OnPerformerCompanyCommentChanging(value);
                ReportPropertyChanging("PerformerCompanyComment");
                // Same nullable handling as SuperintendentComment: null and empty strings are both
                // accepted.
                _PerformerCompanyComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PerformerCompanyComment");
                OnPerformerCompanyCommentChanged();
            }
        }
        private string _PerformerCompanyComment;
        partial void OnPerformerCompanyCommentChanging(string value);
        partial void OnPerformerCompanyCommentChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string ProviderComment
        {
            get
            {
                return _ProviderComment;
            }
            set
            {
                OnProviderCommentChanging(value);
                ReportPropertyChanging("ProviderComment");
                // This setter also accepts null. Each of the three comment setters reports its own
                // property name, so one change marks only that one column modified.
                _ProviderComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ProviderComment");
                OnProviderCommentChanged();
            }
        }
        private string _ProviderComment;
        partial void OnProviderCommentChanging(string value);
        partial void OnProviderCommentChanged();
        /// <summary>
        /// Reference to the change-info entity. XmlIgnore and SoapIgnore keep it out of XML and
        /// SOAP serialization, while DataMember keeps it in data-contract serialization. There,
        /// IsReference on the class lets shared and circular object graphs round-trip.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Requisition_InnerInfo__ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore(), SoapIgnore()]
        [DataMemberAttribute()]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Returns the Value of the EntityReference, which can be null when no related
                // C_ChangeInfo is present in the context for this entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition_InnerInfo__ChangeInfo", "C_ChangeInfo").Value;
            }
            // Assigning through the same EntityReference sets or replaces the relationship, and
            // assigning null removes it. Both ends of the association are kept in step by the
            // relationship manager.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition_InnerInfo__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for calls such as Load and for checks such as
        /// IsLoaded or EntityKey. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition_InnerInfo__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // A null assignment is silently ignored. A non-null reference is installed into
                // this entity's relationship manager through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition_InnerInfo__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        /// <summary>
        /// Same reference pattern as C_ChangeInfo, over the requisition association. The
        /// association and role strings must match the model exactly, or the RelationshipManager
        /// call fails at run time rather than at build time.
        /// </summary>
        [XmlIgnore(), SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition")]
        public pms_Requisition pms_Requisition
        {
            get
            {
                // May return null when the requisition is not present in the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Requisition> pms_RequisitionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition");
            }
            set
            {
                // A null reference object is ignored here too, so assigning null never clears the
                // requisition link. To remove the link, set pms_Requisition to null instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition", value);
                }
            }
        }

        #endregion
    }
    
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_RequisitionDepartment")]
    public partial class pms_RequisitionDepartment : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_RequisitionDepartment object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        public static pms_RequisitionDepartment Createpms_RequisitionDepartment(int id, string name, int idChangeInfo, bool isActive)
        {
            // Name goes through its setter, so a null name throws before the object is returned.
            // In Createpms_RequisitionDepartment(4, null, 9, true), Id is already 4 when the Name
            // assignment throws. IDOuter is not a parameter and stays null.
            pms_RequisitionDepartment pms_RequisitionDepartment = new pms_RequisitionDepartment();
            pms_RequisitionDepartment.Id = id;
            pms_RequisitionDepartment.Name = name;
            pms_RequisitionDepartment.IdChangeInfo = idChangeInfo;
            pms_RequisitionDepartment.IsActive = isActive;
            return pms_RequisitionDepartment;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Key property with the same equality guard as the other key setters in this file. A
        /// department with Id 0 that is assigned 0 sees no notification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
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
        private int _Id;
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // With isNullable false, SetValidValue throws a ConstraintException for null. This
                // happens after the Changing hook and ReportPropertyChanging but before the write,
                // so _Name keeps its previous value. An empty string is accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
    
        /// <summary>
        /// Optional integer column. SetValidValue on Nullable&lt;int&gt; passes null through, so
        /// both clearing and setting are allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                OnIDOuterChanging(value);
                ReportPropertyChanging("IDOuter");
                // Setting null or a number both go through the same change reporting. Assigning
                // the current value still reports a change, because this setter has no guard.
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private Nullable<int> _IDOuter;
        partial void OnIDOuterChanging(Nullable<int> value);
        partial void OnIDOuterChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // Written without an equality check, like the other non-key scalars in this class.
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private int _IdChangeInfo;
        partial void OnIdChangeInfoChanging(int value);
        partial void OnIdChangeInfoChanged();
        /// <summary>
        /// Required flag that the factory takes as its last parameter. Nothing in this class
        /// filters on it. It is stored like any other value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                OnIsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
                OnIsActiveChanged();
            }
        }
        private bool _IsActive;
        partial void OnIsActiveChanging(bool value);
        partial void OnIsActiveChanged();
        #endregion

        #region Navigation Properties

        /// <summary>
        /// Reference to the department's change-info row, with the same serialization attributes as
        /// the other navigation properties. The getter yields the loaded related entity or null.
        /// </summary>
        [XmlIgnore(), SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_RequisitionDepartment__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDepartment__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDepartment__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDepartment__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // Null is ignored. Otherwise the given EntityReference is installed into the
                // relationship manager for this association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDepartment__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        /// <summary>
        /// Collection side of the spare-order-item association. GetRelatedCollection returns an
        /// EntityCollection, creating it on first use. It holds whatever items are loaded or
        /// attached. Adding or removing items there changes the relationship on both ends.
        /// </summary>
        [XmlIgnore(), SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_SpareOrderItem")]
        public EntityCollection<pms_SpareOrderItem> pms_SpareOrderItems
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_SpareOrderItem");
            }
            set
            {
                // A null collection is ignored. A non-null one is installed through
                // InitializeRelatedCollection in place of creating a new one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_SpareOrderItem", value);
                }
            }
        }

        /// <summary>
        /// Requisitions that point at this department. Like the spare-order items, the collection
        /// shows only what the context has loaded or attached.
        /// </summary>
        [XmlIgnore(), SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Requisition_pms_RequisitionDepartment", "pms_Requisition")]
        public EntityCollection<pms_Requisition> pms_Requisitions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Requisition>("ShipManager.FK_pms_Requisition_pms_RequisitionDepartment", "pms_Requisition");
            }
            set
            {
                // Same null-skip rule as the other navigation setters, so assigning null leaves
                // the existing collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Requisition>("ShipManager.FK_pms_Requisition_pms_RequisitionDepartment", "pms_Requisition", value);
                }
            }
        }

        #endregion
    }

    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "ShipManager", Name = "pms_RequisitionDestination")]
    public partial class pms_RequisitionDestination : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_RequisitionDestination object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_RequisitionDestination Createpms_RequisitionDestination(int id, string name, bool isActive, int idChangeInfo)
        {
            // The parameter order differs from the department factory: isActive comes before
            // idChangeInfo. Positional calls copied from Createpms_RequisitionDepartment would
            // therefore not compile, because the bool and int positions are swapped. As there, a
            // null name throws at the Name assignment.
            pms_RequisitionDestination pms_RequisitionDestination = new pms_RequisitionDestination();
            pms_RequisitionDestination.Id = id;
            pms_RequisitionDestination.Name = name;
            pms_RequisitionDestination.IsActive = isActive;
            pms_RequisitionDestination.IdChangeInfo = idChangeInfo;
            return pms_RequisitionDestination;
        }

        #endregion
        #region Properties
        /// <summary>
        /// Key property. It is skipped when unchanged and cannot be altered once the entity is
        /// tracked as Unchanged or Modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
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
        private int _Id;
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // A non-nullable name: null throws a ConstraintException here and leaves _Name
                // unchanged, while an empty string is stored.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                OnIsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                // The flag is written without an equality check, so setting it to its current
                // value still raises PropertyChanged and both hooks.
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
                OnIsActiveChanged();
            }
        }
        private bool _IsActive;
        partial void OnIsActiveChanging(bool value);
        partial void OnIsActiveChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                OnIDOuterChanging(value);
                ReportPropertyChanging("IDOuter");
                // Optional column that is not set by the factory. Null and numeric values are both
                // stored as given.
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private Nullable<int> _IDOuter;
        partial void OnIDOuterChanging(Nullable<int> value);
        partial void OnIDOuterChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // Required by the factory as its last argument. It is set with the same unguarded
                // change reporting as the other scalars.
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private int _IdChangeInfo;
        partial void OnIdChangeInfoChanging(int value);
        partial void OnIdChangeInfoChanged();
        #endregion

        #region Navigation Properties

        /// <summary>
        /// Change-info reference for destinations over its own association,
        /// FK_pms_RequisitionDestination__ChangeInfo. It has the same null-on-missing getter and
        /// null-removes setter as the other reference properties.
        /// </summary>
        [XmlIgnore(), SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_RequisitionDestination__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDestination__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDestination__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDestination__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // A null EntityReference is ignored. A non-null one is installed into the
                // relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_RequisitionDestination__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        /// <summary>
        /// Requisitions that reference this destination. The getter returns a non-null collection
        /// of the loaded or attached items.
        /// </summary>
        [XmlIgnore(), SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Requisition_pms_RequisitionDestination", "pms_Requisition")]
        public EntityCollection<pms_Requisition> pms_Requisitions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Requisition>("ShipManager.FK_pms_Requisition_pms_RequisitionDestination", "pms_Requisition");
            }
            set
            {
                // Null is skipped. A non-null collection is installed through
                // InitializeRelatedCollection for this association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Requisition>("ShipManager.FK_pms_Requisition_pms_RequisitionDestination", "pms_Requisition", value);
                }
            }
        }

        #endregion
    }
}
