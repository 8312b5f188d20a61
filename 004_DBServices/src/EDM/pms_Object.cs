/*
 * Maps one row of the pms_Object entity in the ShipManager model onto an Entity Framework
 * EntityObject, exposing its columns as change-tracked properties and its related entities through
 * the relationship manager. Each scalar setter runs the same five steps: the partial OnXChanging
 * hook, ReportPropertyChanging, assignment through StructuralObject.SetValidValue,
 * ReportPropertyChanged, and the partial OnXChanged hook. Navigation properties keep no fields of
 * their own. Every read and write goes to RelationshipManager with an association name and a role
 * name, so the object context and this object share the same related collections and references.
 * Createpms_Object builds an instance with only the two non-nullable scalars filled.
 */
using System;
using System.IO;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace DBServices.EDM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_Object")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class pms_Object : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_Object object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_Object Createpms_Object(global::System.Int32 id, global::System.Int32 idChangeInfo)
        {
            // Uses the parameterless constructor, so every nullable scalar and every string starts
            // as null, and every related collection and reference starts empty until a context
            // loads or attaches it.
            pms_Object pms_object = new pms_Object();
            // Goes through the Id setter rather than the field. That setter skips equal values and
            // a fresh _Id is 0, so Createpms_Object(0, 7) raises no notifications for Id, while
            // Createpms_Object(12, 7) raises Changing and Changed for Id once.
            pms_object.Id = id;
            // IdChangeInfo is the other member marked IsNullable=false. Its setter has no equality
            // check, so this assignment always raises both notifications, even when idChangeInfo
            // is 0.
            pms_object.IdChangeInfo = idChangeInfo;
            // The returned object belongs to no context; it is saved only after the caller adds it
            // to one.
            return pms_object;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            // Returns the backing field directly; nothing is loaded or computed on read.
            get
            {
                return _Id;
            }
            set
            {
                // Id is the only entity key property and the only setter with this guard.
                // Assigning the value already held returns before any hook or notification, so
                // reassigning the current key on a tracked entity never reaches the change
                // tracker.
                if (_Id != value)
                {
                    // Partial hook called with the proposed value while _Id still holds the old
                    // one. If no other part of the class implements it, the compiler drops the
                    // call.
                    OnIdChanging(value);
                    // Announces the change before the field moves, so the change tracker can still
                    // record the original value. The string must match the property name in the
                    // model exactly.
                    ReportPropertyChanging("Id");
                    // StructuralObject.SetValidValue is the shared library routine that every
                    // scalar setter in this class passes its value through before storing it.
                    _Id = StructuralObject.SetValidValue(value);
                    // Raised only after the new value is stored, so handlers that read Id see the
                    // new key.
                    ReportPropertyChanged("Id");
                    // Runs last, after tracking has been updated, so an implementation of the hook
                    // can read the new state.
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Holds the key. It stays 0 until assigned, which is why the factory call with id 0 passes
        /// the equality guard without any notification.
        /// </summary>
        private global::System.Int32 _Id;
        /// <summary>
        /// Declaration only; any body lives in another part of this partial class, and calls to it
        /// vanish if none exists.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdParent
        {
            // Nullable: null stands for a database NULL in this column.
            get
            {
                return _IdParent;
            }
            set
            {
                // Unlike the Id setter, this one has no equality check. Every assignment, even of
                // the current value, runs both hooks and both notifications, and every other
                // scalar setter below behaves the same way.
                OnIdParentChanging(value);
                ReportPropertyChanging("IdParent");
                // The Nullable<int> overload of SetValidValue keeps null as null, so clearing the
                // column is done by assigning null.
                _IdParent = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdParent");
                OnIdParentChanged();
            }
        }
        /// <summary>
        /// Backing field for IdParent; null until assigned.
        /// </summary>
        private Nullable<global::System.Int32> _IdParent;
        partial void OnIdParentChanging(Nullable<global::System.Int32> value);
        partial void OnIdParentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                // May return null, since the column is declared IsNullable=true.
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The second argument of SetValidValue is the nullability flag. Passing true lets
                // null through, which matches IsNullable=true in the attribute above. Every string
                // property in this class passes true.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        /// <summary>
        /// Backing field for Name; null on a new instance, including one made by Createpms_Object.
        /// </summary>
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Producer
        {
            get
            {
                return _Producer;
            }
            set
            {
                OnProducerChanging(value);
                ReportPropertyChanging("Producer");
                // Same string pattern as Name: null is allowed, and hooks and notifications run on
                // every assignment.
                _Producer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Producer");
                OnProducerChanged();
            }
        }
        private global::System.String _Producer;
        partial void OnProducerChanging(global::System.String value);
        partial void OnProducerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // Type is a plain string column here; nothing in this setter limits it to a fixed
                // set of values.
                _Type = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsCritical
        {
            get
            {
                // Three states: true, false, or null when the column holds no value. Code that
                // tests it must handle null as well as false.
                return _IsCritical;
            }
            set
            {
                OnIsCriticalChanging(value);
                ReportPropertyChanging("IsCritical");
                // The Nullable<bool> overload keeps null, so assigning null clears the flag rather
                // than setting it to false.
                _IsCritical = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCritical");
                OnIsCriticalChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsCritical;
        partial void OnIsCriticalChanging(Nullable<global::System.Boolean> value);
        partial void OnIsCriticalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> IsSystem
        {
            get
            {
                return _IsSystem;
            }
            set
            {
                OnIsSystemChanging(value);
                ReportPropertyChanging("IsSystem");
                // Same three-state handling as IsCritical, with null kept distinct from false.
                _IsSystem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSystem");
                OnIsSystemChanged();
            }
        }
        private Nullable<global::System.Boolean> _IsSystem;
        partial void OnIsSystemChanging(Nullable<global::System.Boolean> value);
        partial void OnIsSystemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                OnSerialNumberChanging(value);
                ReportPropertyChanging("SerialNumber");
                // SerialNumber is stored as given; this setter applies no format or uniqueness
                // check.
                _SerialNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SerialNumber");
                OnSerialNumberChanged();
            }
        }
        private global::System.String _SerialNumber;
        partial void OnSerialNumberChanging(global::System.String value);
        partial void OnSerialNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdPartition
        {
            get
            {
                return _IdPartition;
            }
            set
            {
                OnIdPartitionChanging(value);
                ReportPropertyChanging("IdPartition");
                // A raw integer column kept in its own field. This class does not copy values
                // between it and the pms_Partition navigation property further down, which reads
                // through the relationship manager instead.
                _IdPartition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPartition");
                OnIdPartitionChanged();
            }
        }
        private Nullable<global::System.Int32> _IdPartition;
        partial void OnIdPartitionChanging(Nullable<global::System.Int32> value);
        partial void OnIdPartitionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdTObject
        {
            get
            {
                return _IdTObject;
            }
            set
            {
                OnIdTObjectChanging(value);
                ReportPropertyChanging("IdTObject");
                // Integer column held apart from the pms_TObject navigation property; as with
                // IdPartition, nothing in this class keeps the two in step.
                _IdTObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTObject");
                OnIdTObjectChanged();
            }
        }
        private Nullable<global::System.Int32> _IdTObject;
        partial void OnIdTObjectChanging(Nullable<global::System.Int32> value);
        partial void OnIdTObjectChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                OnIdShipChanging(value);
                ReportPropertyChanging("IdShip");
                // No ship navigation property appears in this class, so this integer is the only
                // link to a ship that the entity carries here.
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
                OnIdShipChanged();
            }
        }
        private Nullable<global::System.Int32> _IdShip;
        partial void OnIdShipChanging(Nullable<global::System.Int32> value);
        partial void OnIdShipChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdChangeInfo
        {
            get
            {
                // Never null. It is 0 on an instance built without Createpms_Object until a value
                // is assigned.
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // Non-nullable value type, so there is no null case to reject; 0 is stored like
                // any other value.
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private global::System.Int32 _IdChangeInfo;
        partial void OnIdChangeInfoChanging(global::System.Int32 value);
        partial void OnIdChangeInfoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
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
                // The property is spelled IDOuter with a capital D. The strings passed to
                // ReportPropertyChanging and ReportPropertyChanged must keep that exact spelling.
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private Nullable<global::System.Int32> _IDOuter;
        partial void OnIDOuterChanging(Nullable<global::System.Int32> value);
        partial void OnIDOuterChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdTObjectSubLink
        {
            get
            {
                return _IdTObjectSubLink;
            }
            set
            {
                OnIdTObjectSubLinkChanging(value);
                ReportPropertyChanging("IdTObjectSubLink");
                // Integer column separate from the pms_TObjectSubLink navigation property; this
                // class does not synchronize the two.
                _IdTObjectSubLink = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTObjectSubLink");
                OnIdTObjectSubLinkChanged();
            }
        }
        private Nullable<global::System.Int32> _IdTObjectSubLink;
        partial void OnIdTObjectSubLinkChanging(Nullable<global::System.Int32> value);
        partial void OnIdTObjectSubLinkChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Path
        {
            get
            {
                return _Path;
            }
            set
            {
                OnPathChanging(value);
                ReportPropertyChanging("Path");
                // Stored as a plain string; nothing here checks it against the object's place
                // under pms_ObjectParent.
                _Path = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Path");
                OnPathChanged();
            }
        }
        private global::System.String _Path;
        partial void OnPathChanging(global::System.String value);
        partial void OnPathChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ResultName
        {
            get
            {
                return _ResultName;
            }
            set
            {
                OnResultNameChanging(value);
                ReportPropertyChanging("ResultName");
                // Nullable string with no validation beyond the null flag passed to SetValidValue.
                _ResultName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ResultName");
                OnResultNameChanged();
            }
        }
        private global::System.String _ResultName;
        partial void OnResultNameChanging(global::System.String value);
        partial void OnResultNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CatalogueNumber
        {
            get
            {
                return _CatalogueNumber;
            }
            set
            {
                OnCatalogueNumberChanging(value);
                ReportPropertyChanging("CatalogueNumber");
                // Stored as given, with no format check in this setter.
                _CatalogueNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CatalogueNumber");
                OnCatalogueNumberChanged();
            }
        }
        private global::System.String _CatalogueNumber;
        partial void OnCatalogueNumberChanging(global::System.String value);
        partial void OnCatalogueNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ProductionYear
        {
            get
            {
                return _ProductionYear;
            }
            set
            {
                OnProductionYearChanging(value);
                ReportPropertyChanging("ProductionYear");
                // Held as a string rather than a number, so any text is accepted and no year range
                // is checked here.
                _ProductionYear = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ProductionYear");
                OnProductionYearChanged();
            }
        }
        private global::System.String _ProductionYear;
        partial void OnProductionYearChanging(global::System.String value);
        partial void OnProductionYearChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_pms_Object", "pms_Job")]
        public EntityCollection<pms_Job> pms_Jobs
        {
            get
            {
                // Asks RelationshipManager for the pms_Job entities at the pms_Job end of
                // FK_pms_Job_pms_Object. The manager holds one collection per relationship and
                // role, so repeated reads see the same set. The association name carries the
                // ShipManager namespace prefix here, while the attribute above names the namespace
                // separately.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job>("ShipManager.FK_pms_Job_pms_Object", "pms_Job");
            }
            set
            {
                // A null assignment is ignored and leaves the current collection in place. A
                // non-null one is handed to InitializeRelatedCollection, which attaches a
                // collection built elsewhere, for example during deserialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job>("ShipManager.FK_pms_Job_pms_Object", "pms_Job", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_Object", "pms_Object1")]
        public EntityCollection<pms_Object> pms_Objects_Children
        {
            get
            {
                // The children collection and pms_ObjectParent use the same self-association,
                // FK_pms_Object_pms_Object. The role name picks the end: pms_Object1 for the many
                // side here, pms_Object for the parent. Swapping the two role strings would swap
                // parent and children.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_Object", "pms_Object1");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_Object", "pms_Object1", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_Object", "pms_Object")]
        public pms_Object pms_ObjectParent
        {
            get
            {
                // Returns the Value of the parent reference. It is null when the object has no
                // parent or when the parent has not been loaded into the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_pms_Object", "pms_Object").Value;
            }
            // Writes through the same EntityReference, so assigning null removes the link to the
            // parent.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_pms_Object", "pms_Object").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Object> pms_ObjectParentReference
        {
            get
            {
                // Exposes the EntityReference itself, through which callers can check IsLoaded or
                // call Load before reading pms_ObjectParent. Browsable(false) keeps it out of
                // designer property lists.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_pms_Object", "pms_Object");
            }
            set
            {
                // Same null rule as the collection setters: null is ignored and the existing
                // reference stays.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Object>("ShipManager.FK_pms_Object_pms_Object", "pms_Object", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_Partition", "pms_Partition")]
        public pms_Partition pms_Partition
        {
            get
            {
                // Same reference pattern as pms_ObjectParent, over FK_pms_Object_pms_Partition. It
                // returns null when no partition is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_Object_pms_Partition", "pms_Partition").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_Object_pms_Partition", "pms_Partition").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Partition> pms_PartitionReference
        {
            get
            {
                // Returns the reference object for the partition link, through which it can be
                // loaded explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_Object_pms_Partition", "pms_Partition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Partition>("ShipManager.FK_pms_Object_pms_Partition", "pms_Partition", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_TObject", "pms_TObject")]
        public pms_TObject pms_TObject
        {
            get
            {
                // pms_TObject and pms_TObjectSubLink point to the same entity type and even use
                // the same role name. Only the association name, FK_pms_Object_pms_TObject versus
                // FK_pms_Object_pms_TObjectIsSubLink, tells them apart, so these strings must not
                // be mixed up.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObject", "pms_TObject").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObject", "pms_TObject").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_TObject> pms_TObjectReference
        {
            get
            {
                // Reference over FK_pms_Object_pms_TObject, kept apart from the sub-link reference
                // by the association name alone.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObject", "pms_TObject");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObject", "pms_TObject", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_ObjectSpare_pms_Object", "pms_Object_Spare")]
        public EntityCollection<pms_Object_Spare> pms_Object_Spares
        {
            get
            {
                // Spare records related through FK_pms_ObjectSpare_pms_Object. Note the
                // association name has no underscore between Object and Spare, unlike the entity
                // name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_Object", "pms_Object_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_Object", "pms_Object_Spare", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_TObjectIsSubLink", "pms_TObject")]
        public pms_TObject pms_TObjectSubLink
        {
            get
            {
                // Reads through FK_pms_Object_pms_TObjectIsSubLink; returns null when no sub-link
                // entity is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObjectIsSubLink", "pms_TObject").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObjectIsSubLink", "pms_TObject").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_TObject> pms_TObjectSubLinkReference
        {
            get
            {
                // Reference for the sub-link association, separate from pms_TObjectReference even
                // though both target pms_TObject.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObjectIsSubLink", "pms_TObject");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject>("ShipManager.FK_pms_Object_pms_TObjectIsSubLink", "pms_TObject", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_OldCopy_pms_Object", "pms_Object_OldCopy")]
        public EntityCollection<pms_Object_OldCopy> pms_Object_OldCopies
        {
            get
            {
                // Collection of pms_Object_OldCopy entities over FK_pms_Object_OldCopy_pms_Object,
                // with the same get and null-ignoring set pattern as pms_Jobs.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_OldCopy>("ShipManager.FK_pms_Object_OldCopy_pms_Object", "pms_Object_OldCopy");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_OldCopy>("ShipManager.FK_pms_Object_OldCopy_pms_Object", "pms_Object_OldCopy", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_ObjectCounter_pms_Object", "pms_Object_Counter")]
        public EntityCollection<pms_Object_Counter> pms_Object_Counters
        {
            get
            {
                // Counter records over FK_pms_ObjectCounter_pms_Object, fetched from the
                // relationship manager on each read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Object", "pms_Object_Counter");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Object", "pms_Object_Counter", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_File_pms_Object", "pms_Object_File")]
        public EntityCollection<pms_Object_File> pms_Object_Files
        {
            get
            {
                // File records over FK_pms_Object_File_pms_Object; the collection is empty until
                // the context loads or attaches related rows.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_File>("ShipManager.FK_pms_Object_File_pms_Object", "pms_Object_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_File>("ShipManager.FK_pms_Object_File_pms_Object", "pms_Object_File", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Related C_ChangeInfo entity over FK_pms_Object_pms_ChangeInfo1. The IdChangeInfo
                // scalar is a separate field that this class does not synchronize with it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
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
                // Reference for the change-info association; callers can load it explicitly before
                // reading C_ChangeInfo.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_pms_Object", "pms_SpareOrderItem")]
        public EntityCollection<pms_SpareOrderItem> pms_SpareOrderItems
        {
            get
            {
                // Spare order item records over FK_pms_SpareOrderItem_pms_Object. As with every
                // collection setter here, assigning null leaves the existing collection untouched.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_Object", "pms_SpareOrderItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_Object", "pms_SpareOrderItem", value);
                }
            }
        }

        #endregion
    }
}
