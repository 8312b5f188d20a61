/*
 * Holds one row of the ShipManager model that links to other rows of its own type and to a
 * required and an optional pms_Template, as an entity an ObjectContext can track. Each scalar
 * setter runs its partial hooks around a ReportPropertyChanging and ReportPropertyChanged pair,
 * and only the key setter skips unchanged values. The navigation properties store nothing; each
 * one forwards to the RelationshipManager by relationship name and role. So the parent reference
 * and the child collection, both on FK_pms_TObject_pms_TObject, are the two ends of one
 * relationship, and a change made through one is seen through the other. DataContract
 * serialization with IsReference keeps shared and cyclic links, such as parent and child, as
 * references.
 */
namespace DBServices.EDM
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_TObject")]
    public partial class pms_TObject : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_TObject object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idTemplate">Initial value of the IdTemplate property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        /// <param name="usePostfix">Initial value of the UsePostfix property.</param>
        public static pms_TObject Createpms_TObject(int id, int idTemplate, int idChangeInfo, bool usePostfix)
        {
            // Fills only the non-nullable scalars. IdParent, IdSubTemplate, IsCritical, IsSystem
            // and the three strings stay null until something sets them. Example:
            // Createpms_TObject(0, 3, 11, true) leaves Id at 0 with no Id notification, because
            // the key setter skips a value equal to the field. IdTemplate, IdChangeInfo and
            // UsePostfix are then set through their setters, and each one reports a change.
            pms_TObject pms_TObject = new pms_TObject();
            pms_TObject.Id = id;
            pms_TObject.IdTemplate = idTemplate;
            pms_TObject.IdChangeInfo = idChangeInfo;
            pms_TObject.UsePostfix = usePostfix;
            return pms_TObject;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The equality check appears only on the key. Assigning the same Id does not reach
                // the change tracker, which refuses key changes on attached entities that are not
                // newly added.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    // Changing has to come before the write so the old value is captured, and
                    // Changed follows it. The two calls form a pair around the assignment.
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it is 0 on a new instance.
        /// </summary>
        private Int32 _Id;
        /// <summary>
        /// Optional hooks for another part of this partial class. A call to a partial method that
        /// has no body is removed, so these cost nothing when unused.
        /// </summary>
        partial void OnIdChanging(Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<Int32> IdParent
        {
            get
            {
                return _IdParent;
            }
            set
            {
                // This setter and every scalar setter after it report on each assignment, even
                // when the value is unchanged, so an equal write can still mark the property as
                // modified.
                OnIdParentChanging(value);
                ReportPropertyChanging("IdParent");
                // Null is a valid value here and passes through SetValidValue unchanged.
                _IdParent = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdParent");
                OnIdParentChanged();
            }
        }
        private Nullable<Int32> _IdParent;
        partial void OnIdParentChanging(Nullable<Int32> value);
        partial void OnIdParentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Producer
        {
            get
            {
                return _Producer;
            }
            set
            {
                OnProducerChanging(value);
                ReportPropertyChanging("Producer");
                // The true argument marks the column as nullable, so null is stored as given. With
                // false, SetValidValue throws on null. Empty strings also pass, and no length
                // check is made here.
                _Producer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Producer");
                OnProducerChanged();
            }
        }
        private String _Producer;
        partial void OnProducerChanging(String value);
        partial void OnProducerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // Same nullable string handling as Producer: null and empty strings are stored as
                // given.
                _Type = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private String _Type;
        partial void OnTypeChanging(String value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public Int32 IdTemplate
        {
            get
            {
                return _IdTemplate;
            }
            set
            {
                OnIdTemplateChanging(value);
                ReportPropertyChanging("IdTemplate");
                // Required integer; any value, including 0 or a negative one, is stored without a
                // range check.
                _IdTemplate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTemplate");
                OnIdTemplateChanged();
            }
        }
        private Int32 _IdTemplate;
        partial void OnIdTemplateChanging(Int32 value);
        partial void OnIdTemplateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<Int32> IdSubTemplate
        {
            get
            {
                return _IdSubTemplate;
            }
            set
            {
                OnIdSubTemplateChanging(value);
                ReportPropertyChanging("IdSubTemplate");
                // Nullable id; null passes through unchanged, unlike the required IdTemplate
                // above.
                _IdSubTemplate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSubTemplate");
                OnIdSubTemplateChanged();
            }
        }
        private Nullable<Int32> _IdSubTemplate;
        partial void OnIdSubTemplateChanging(Nullable<Int32> value);
        partial void OnIdSubTemplateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<Boolean> IsCritical
        {
            get
            {
                return _IsCritical;
            }
            set
            {
                // This flag has three states, true, false and null, and all are stored as given.
                // Code that reads it has to handle null apart from false.
                OnIsCriticalChanging(value);
                ReportPropertyChanging("IsCritical");
                _IsCritical = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCritical");
                OnIsCriticalChanged();
            }
        }
        private Nullable<Boolean> _IsCritical;
        partial void OnIsCriticalChanging(Nullable<Boolean> value);
        partial void OnIsCriticalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<Boolean> IsSystem
        {
            get
            {
                return _IsSystem;
            }
            set
            {
                // Same three-state handling as IsCritical.
                OnIsSystemChanging(value);
                ReportPropertyChanging("IsSystem");
                _IsSystem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSystem");
                OnIsSystemChanged();
            }
        }
        private Nullable<Boolean> _IsSystem;
        partial void OnIsSystemChanging(Nullable<Boolean> value);
        partial void OnIsSystemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // As with Producer, null and empty names are both accepted.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private String _Name;
        partial void OnNameChanging(String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // Required integer, stored without a range check.
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private Int32 _IdChangeInfo;
        partial void OnIdChangeInfoChanging(Int32 value);
        partial void OnIdChangeInfoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean UsePostfix
        {
            get
            {
                return _UsePostfix;
            }
            set
            {
                // A non-nullable bool that is false on a new instance until the factory or a
                // caller sets it.
                OnUsePostfixChanging(value);
                ReportPropertyChanging("UsePostfix");
                _UsePostfix = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UsePostfix");
                OnUsePostfixChanged();
            }
        }
        private Boolean _UsePostfix;
        partial void OnUsePostfixChanging(Boolean value);
        partial void OnUsePostfixChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_TObject", "pms_Object")]
        public EntityCollection<pms_Object> pms_Objects
        {
            get
            {
                // Live collection of pms_Object entities on FK_pms_Object_pms_TObject.
                // pms_Objects_OfSubLink below uses another relationship to the same type, so the
                // two collections are kept apart.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_TObject", "pms_Object");
            }
            set
            {
                // Null is ignored. A non-null collection is attached through
                // InitializeRelatedCollection, as happens when a serializer rebuilds the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_TObject", "pms_Object", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_pms_SubTemplate", "pms_Template")]
        public pms_Template pms_TemplateSub
        {
            get
            {
                // Both pms_TemplateSub and pms_Template return pms_Template entities under the
                // same role name. Only the relationship name in each call tells them apart, so
                // swapping those strings would swap what the two properties return.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_SubTemplate", "pms_Template").Value;
            }
            // Assigning Value links a different template through the sub-template relationship,
            // and assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_SubTemplate", "pms_Template").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Template> pms_TemplateSubReference
        {
            get
            {
                // Exposes the EntityReference itself, for calls such as Load or access to its
                // EntityKey, on the sub-template relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_SubTemplate", "pms_Template");
            }
            set
            {
                // Null is ignored; only a non-null reference is set up.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_SubTemplate", "pms_Template", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_pms_Template", "pms_Template")]
        public pms_Template pms_Template
        {
            get
            {
                // Reads through FK_pms_TObject_pms_Template, the second relationship to
                // pms_Template. The result is null when no related template is present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_Template", "pms_Template").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_Template", "pms_Template").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Template> pms_TemplateReference
        {
            get
            {
                // Reference view of the same relationship that pms_Template reads, so a change
                // through either one is seen by the other.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_Template", "pms_Template");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Template>("ShipManager.FK_pms_TObject_pms_Template", "pms_Template", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_pms_TObject", "pms_TJob")]
        public EntityCollection<pms_TJob> pms_TJobs
        {
            get
            {
                // Live collection of pms_TJob entities that point to this object; adding or
                // removing items changes the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob>("ShipManager.FK_pms_TJob_pms_TObject", "pms_TJob");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob>("ShipManager.FK_pms_TJob_pms_TObject", "pms_TJob", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_pms_TObject", "pms_TObject1")]
        public EntityCollection<pms_TObject> pms_TObjects_Children
        {
            get
            {
                // Self relationship: this end uses role pms_TObject1, the child side, and
                // pms_TObjectParent below uses role pms_TObject on the same relationship. Adding
                // an item here and setting that item's parent make the same change.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject>("ShipManager.FK_pms_TObject_pms_TObject", "pms_TObject1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject>("ShipManager.FK_pms_TObject_pms_TObject", "pms_TObject1", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_pms_TObject", "pms_TObject")]
        public pms_TObject pms_TObjectParent
        {
            get
            {
                // Null when this object has no parent present in the context, which matches
                // IdParent being null for such a row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_pms_TObject", "pms_TObject").Value;
            }
            // Assigning a parent also adds this object to that parent's pms_TObjects_Children, and
            // assigning null removes it from there.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_pms_TObject", "pms_TObject").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_TObject> pms_TObjectParentReference
        {
            get
            {
                // Reference view of the parent end, used to load the parent or read its key
                // without touching the entity itself.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_pms_TObject", "pms_TObject");
            }
            set
            {
                // Null is ignored, so the existing parent reference stays.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_pms_TObject", "pms_TObject", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_File_pms_TObject", "pms_TObject_File")]
        public EntityCollection<pms_TObject_File> pms_TObject_Files
        {
            get
            {
                // Live collection of pms_TObject_File entities on their own relationship; adding
                // or removing items changes the relationship itself.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject_File>("ShipManager.FK_pms_TObject_File_pms_TObject", "pms_TObject_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject_File>("ShipManager.FK_pms_TObject_File_pms_TObject", "pms_TObject_File", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_TObjectIsSubLink", "pms_Object")]
        public EntityCollection<pms_Object> pms_Objects_OfSubLink
        {
            get
            {
                // A second collection of pms_Object entities, on
                // FK_pms_Object_pms_TObjectIsSubLink. It shares no items with pms_Objects unless
                // an object is linked through both relationships.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_TObjectIsSubLink", "pms_Object");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_TObjectIsSubLink", "pms_Object", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObjectSpare_pms_TObject", "pms_TObject_Spare")]
        public EntityCollection<pms_TObject_Spare> pms_TObject_Spares
        {
            get
            {
                // Live collection of pms_TObject_Spare entities; the relationship name differs
                // from the property name, so the string here must match the attribute.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject_Spare>("ShipManager.FK_pms_TObjectSpare_pms_TObject", "pms_TObject_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject_Spare>("ShipManager.FK_pms_TObjectSpare_pms_TObject", "pms_TObject_Spare", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Reads the C_ChangeInfo relationship; the result is null when no related row is
                // present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TObject_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TObject_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // Reference view of the same C_ChangeInfo relationship that the property above
                // uses.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TObject_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // As with the other references, null is ignored and only a non-null reference is
                // set up.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TObject_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
        #endregion
    }

    #endregion

    
}
