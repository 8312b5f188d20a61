/*
 * Defines an Entity Framework entity, mapped to the C_ChangeInfo type of the ShipManager model,
 * that holds a required integer key, an integer State, four required flags and a set of optional
 * dates, user ids, outer user names and package ids. It also exposes the collection end of many
 * relationships to other entity types. Every scalar setter runs the same sequence: partial
 * Changing hook, ReportPropertyChanging, SetValidValue and assignment, ReportPropertyChanged,
 * partial Changed hook; only Id skips that sequence when the value is unchanged. Each navigation
 * property reads or installs an EntityCollection through the RelationshipManager that the
 * EntityObject base keeps for each instance, keyed by a relationship name and a target role.
 * CreateC_ChangeInfo builds an instance with every non-nullable scalar set in one call and leaves
 * the nullable ones null.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace DBServices.EDM
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="C_ChangeInfo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class C_ChangeInfo : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new C_ChangeInfo object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="state">Initial value of the State property.</param>
        /// <param name="isNotUsed">Initial value of the IsNotUsed property.</param>
        /// <param name="hasProposeItemOnModify">Initial value of the HasProposeItemOnModify property.</param>
        /// <param name="isOldCopyNonEmpty">Initial value of the IsOldCopyNonEmpty property.</param>
        /// <param name="wasAddedByLastImport">Initial value of the WasAddedByLastImport property.</param>
        public static C_ChangeInfo CreateC_ChangeInfo(global::System.Int32 id, global::System.Int32 state, global::System.Boolean isNotUsed, global::System.Boolean hasProposeItemOnModify, global::System.Boolean isOldCopyNonEmpty, global::System.Boolean wasAddedByLastImport)
        {
            // The class declares no constructor, so this uses the implicit parameterless one and
            // gives a detached object. No ObjectContext tracks it yet, so the Report calls made by
            // the setters below only raise PropertyChanging and PropertyChanged and record nothing
            // for saving. The object becomes persistent only after a caller adds it to a context
            // and saves.
            C_ChangeInfo c_ChangeInfo = new C_ChangeInfo();
            // Id goes through its guarded setter. A fresh instance holds 0, so
            // CreateC_ChangeInfo(0, ...) never enters the setter body and raises no notifications,
            // while CreateC_ChangeInfo(7, ...) runs the full sequence and ends with Id equal to 7.
            // Either way the key is set before the object is attached, which matters because
            // Entity Framework does not accept a key change on an entity it already tracks.
            c_ChangeInfo.Id = id;
            // State accepts any Int32; this class has no range or enumeration check, so negative
            // or unexpected codes are stored as given. Its setter has no equality guard, so this
            // assignment raises both notifications even when state is 0, the field's default.
            c_ChangeInfo.State = state;
            // The four flags are required in the model (IsNullable=false), which is why the
            // factory asks for them. A bool cannot be null, so an instance built without the
            // factory simply carries false in each flag rather than failing.
            c_ChangeInfo.IsNotUsed = isNotUsed;
            // Each flag setter calls its own OnXChanging and OnXChanged hooks, so a partial
            // implementation of those hooks reacts to the values the factory supplies, in the
            // order the assignments appear here.
            c_ChangeInfo.HasProposeItemOnModify = hasProposeItemOnModify;
            c_ChangeInfo.IsOldCopyNonEmpty = isOldCopyNonEmpty;
            // WasAddedByLastImport is assigned last, so a hook that reads other properties sees
            // every earlier factory argument already in place; reordering these assignments
            // changes what such hooks observe.
            c_ChangeInfo.WasAddedByLastImport = wasAddedByLastImport;
            // The returned object still has ModifyDate, IdUser, ModifyDateOuter, UserOuter,
            // CreateDate, IdUserCreator, UserOuterCreator, ImportDate, ExportDate,
            // IdPackageLastImport and IdPackageLastExport at null, because the factory sets none
            // of the eleven nullable properties.
            return c_ChangeInfo;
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
            // Returns the backing field directly. Before any assignment it reads 0, which is also
            // the key of an instance built with new rather than with the factory.
            get
            {
                return _Id;
            }
            set
            {
                // This equality guard is the only one among the scalar setters. With Id already 5,
                // assigning 5 does nothing: no hooks run and no notifications go out. Assigning 6
                // runs all five steps below. On an entity that a context tracks, Entity Framework
                // rejects a real key change, so reassigning the same key passes through while a
                // different one fails.
                if (_Id != value)
                {
                    // Runs before any notification, while _Id still holds the old value, so an
                    // implementation can compare old and new. An exception thrown here leaves the
                    // key unchanged and no listener notified.
                    OnIdChanging(value);
                    // This call must come before the assignment. The change tracker reads the
                    // current value at this point and keeps it as the original, and
                    // PropertyChanging listeners expect to see the value before it changes.
                    ReportPropertyChanging("Id");
                    // For an Int32, SetValidValue returns its argument unchanged. The call keeps
                    // this setter in the same pattern as the others; it does not convert the
                    // value.
                    _Id = StructuralObject.SetValidValue(value);
                    // Signals that the new value is in place. On a tracked entity, this is where
                    // the property is recorded as changed; PropertyChanged subscribers are raised
                    // here as well.
                    ReportPropertyChanged("Id");
                    // Runs last, after listeners were notified, so an implementation sees the new
                    // value and any side effect it triggers follows the standard notifications.
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Marked in the model as the entity key (EntityKeyProperty=true), so once the object is
        /// attached its value forms the EntityKey that identifies it.
        /// </summary>
        private global::System.Int32 _Id;
        /// <summary>
        /// Partial method declarations without a body. If no other part of the partial class
        /// supplies an implementation, the call in the setter has no effect and its argument is not
        /// evaluated.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        /// <summary>
        /// Partial hooks are implicitly private and return void. They can observe a change, or veto
        /// it by throwing, but cannot substitute a different value, because the setter keeps using
        /// its own value parameter.
        /// </summary>
        partial void OnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 State
        {
            // Plain read of the stored code. It stays 0 until assigned, either through the factory
            // or directly.
            get
            {
                return _State;
            }
            set
            {
                // State has no equality guard, unlike Id. With State already 3, assigning 3 still
                // calls OnStateChanging(3), raises PropertyChanging and PropertyChanged, and calls
                // OnStateChanged. Listeners therefore cannot take a notification to mean that the
                // value differs.
                OnStateChanging(value);
                ReportPropertyChanging("State");
                _State = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("State");
                OnStateChanged();
            }
        }
        /// <summary>
        /// Not nullable in the model, so a saved row always carries a number; an instance whose
        /// State was never assigned is saved with 0.
        /// </summary>
        private global::System.Int32 _State;
        partial void OnStateChanging(global::System.Int32 value);
        partial void OnStateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsNotUsed
        {
            // Read straight from the field; nothing in this class derives the flag from other
            // properties.
            get
            {
                return _IsNotUsed;
            }
            set
            {
                // The Changing hook receives the proposed flag before any notification. An
                // implementation that throws here stops the change, keeps the old value and raises
                // no PropertyChanging.
                OnIsNotUsedChanging(value);
                // The tracker and listeners receive the literal passed to ReportPropertyChanging
                // and ReportPropertyChanged, so it must stay identical to the property name.
                // Renaming the property without updating both literals detaches the notifications
                // from the member they describe.
                ReportPropertyChanging("IsNotUsed");
                _IsNotUsed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsNotUsed");
                OnIsNotUsedChanged();
            }
        }
        /// <summary>
        /// Defaults to false. The model marks it required, so a saved row always carries a definite
        /// value.
        /// </summary>
        private global::System.Boolean _IsNotUsed;
        partial void OnIsNotUsedChanging(global::System.Boolean value);
        partial void OnIsNotUsedChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean HasProposeItemOnModify
        {
            get
            {
                return _HasProposeItemOnModify;
            }
            set
            {
                // Follows the same sequence as the other flags. Because there is no guard,
                // assigning false when the value is already false still produces a full round of
                // hooks and notifications.
                OnHasProposeItemOnModifyChanging(value);
                ReportPropertyChanging("HasProposeItemOnModify");
                // SetValidValue on a Boolean returns the argument as is; for a value type it
                // cannot fail.
                _HasProposeItemOnModify = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasProposeItemOnModify");
                OnHasProposeItemOnModifyChanged();
            }
        }
        /// <summary>
        /// Holds the last assigned flag. Apart from this setter, the factory is the only code in
        /// this class that writes it.
        /// </summary>
        private global::System.Boolean _HasProposeItemOnModify;
        partial void OnHasProposeItemOnModifyChanging(global::System.Boolean value);
        partial void OnHasProposeItemOnModifyChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsOldCopyNonEmpty
        {
            get
            {
                return _IsOldCopyNonEmpty;
            }
            set
            {
                // The hook sees the proposed value while _IsOldCopyNonEmpty still holds the
                // previous one, so a veto here keeps the entity unchanged.
                OnIsOldCopyNonEmptyChanging(value);
                ReportPropertyChanging("IsOldCopyNonEmpty");
                _IsOldCopyNonEmpty = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsOldCopyNonEmpty");
                // If OnIsOldCopyNonEmptyChanged throws, the field already holds the new value and
                // both notifications have gone out. This setter does not roll the change back.
                OnIsOldCopyNonEmptyChanged();
            }
        }
        /// <summary>
        /// Required flag, false by default, written through the factory or the setter.
        /// </summary>
        private global::System.Boolean _IsOldCopyNonEmpty;
        partial void OnIsOldCopyNonEmptyChanging(global::System.Boolean value);
        partial void OnIsOldCopyNonEmptyChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean WasAddedByLastImport
        {
            get
            {
                return _WasAddedByLastImport;
            }
            set
            {
                // Like every scalar property here, this flag is a DataMember, so it travels with
                // the entity under data contract serialization. It also appears in XML output,
                // because only the navigation properties carry XmlIgnore.
                OnWasAddedByLastImportChanging(value);
                ReportPropertyChanging("WasAddedByLastImport");
                _WasAddedByLastImport = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WasAddedByLastImport");
                OnWasAddedByLastImportChanged();
            }
        }
        /// <summary>
        /// Only the setter writes this field, and the getter reads it with no side effect, so
        /// reading the flag never triggers tracking.
        /// </summary>
        private global::System.Boolean _WasAddedByLastImport;
        partial void OnWasAddedByLastImportChanging(global::System.Boolean value);
        partial void OnWasAddedByLastImportChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ModifyDate
        {
            // Nullable in the model, so null is a valid state; a new instance holds null until
            // something assigns a date.
            get
            {
                return _ModifyDate;
            }
            set
            {
                // OnModifyDateChanging receives a Nullable<DateTime>, so an implementation must
                // handle null as well as a date.
                OnModifyDateChanging(value);
                ReportPropertyChanging("ModifyDate");
                // SetValidValue on a nullable DateTime stores the value as given; no time zone
                // conversion, rounding or change of Kind happens in this setter.
                _ModifyDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifyDate");
                OnModifyDateChanged();
            }
        }
        /// <summary>
        /// Null means no date has been assigned. A lifted comparison such as ModifyDate &lt;
        /// someDate yields false when ModifyDate is null, so code that orders by this value should
        /// check HasValue first.
        /// </summary>
        private Nullable<global::System.DateTime> _ModifyDate;
        partial void OnModifyDateChanging(Nullable<global::System.DateTime> value);
        partial void OnModifyDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdUser
        {
            // A plain nullable integer. This class declares no navigation property for it, so it
            // is read and written as a number, and no related entity is loaded or fixed up
            // alongside it.
            get
            {
                return _IdUser;
            }
            set
            {
                // The hook gets the proposed id, which may be null when the value is being
                // cleared.
                OnIdUserChanging(value);
                ReportPropertyChanging("IdUser");
                _IdUser = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUser");
                OnIdUserChanged();
            }
        }
        /// <summary>
        /// Null is distinct from 0: 0 is a stored number, while null means no value at all.
        /// </summary>
        private Nullable<global::System.Int32> _IdUser;
        partial void OnIdUserChanging(Nullable<global::System.Int32> value);
        partial void OnIdUserChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ModifyDateOuter
        {
            get
            {
                return _ModifyDateOuter;
            }
            set
            {
                OnModifyDateOuterChanging(value);
                ReportPropertyChanging("ModifyDateOuter");
                // Stored independently of ModifyDate; nothing in this setter keeps the two dates
                // consistent, so callers that need them in step must assign both.
                _ModifyDateOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifyDateOuter");
                OnModifyDateOuterChanged();
            }
        }
        /// <summary>
        /// Null by default; the factory does not set it.
        /// </summary>
        private Nullable<global::System.DateTime> _ModifyDateOuter;
        partial void OnModifyDateOuterChanging(Nullable<global::System.DateTime> value);
        partial void OnModifyDateOuterChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UserOuter
        {
            get
            {
                return _UserOuter;
            }
            set
            {
                // Null and empty strings both reach the hook and the field and stay distinct, so
                // code that reads UserOuter must treat them as separate cases.
                OnUserOuterChanging(value);
                ReportPropertyChanging("UserOuter");
                // The string overload of SetValidValue gets isNullable=true, matching
                // IsNullable=true on the attribute, so null is accepted; with false, a null
                // assignment would throw a ConstraintException. Strings of any length pass
                // unchanged, since this class sets no length limit.
                _UserOuter = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UserOuter");
                OnUserOuterChanged();
            }
        }
        /// <summary>
        /// Null on a new instance; the factory leaves it that way.
        /// </summary>
        private global::System.String _UserOuter;
        partial void OnUserOuterChanging(global::System.String value);
        partial void OnUserOuterChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CreateDate
        {
            get
            {
                return _CreateDate;
            }
            set
            {
                // Nothing fills CreateDate automatically when the object is created; it stays null
                // until assigned, even after CreateC_ChangeInfo.
                OnCreateDateChanging(value);
                ReportPropertyChanging("CreateDate");
                _CreateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
                OnCreateDateChanged();
            }
        }
        /// <summary>
        /// Independent of ModifyDate; a later modification does not touch this field.
        /// </summary>
        private Nullable<global::System.DateTime> _CreateDate;
        partial void OnCreateDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreateDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdUserCreator
        {
            get
            {
                return _IdUserCreator;
            }
            set
            {
                OnIdUserCreatorChanging(value);
                ReportPropertyChanging("IdUserCreator");
                // The IdUserCreator and UserOuterCreator setters are independent, so assigning one
                // leaves the other as it was.
                _IdUserCreator = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUserCreator");
                OnIdUserCreatorChanged();
            }
        }
        /// <summary>
        /// Null until assigned; 0 would be stored as a real number, not as no value.
        /// </summary>
        private Nullable<global::System.Int32> _IdUserCreator;
        partial void OnIdUserCreatorChanging(Nullable<global::System.Int32> value);
        partial void OnIdUserCreatorChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UserOuterCreator
        {
            get
            {
                return _UserOuterCreator;
            }
            set
            {
                OnUserOuterCreatorChanging(value);
                ReportPropertyChanging("UserOuterCreator");
                // Uses the same nullable string overload as UserOuter, so null passes through, and
                // an empty string stays empty rather than turning into null.
                _UserOuterCreator = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UserOuterCreator");
                OnUserOuterCreatorChanged();
            }
        }
        /// <summary>
        /// Null by default, and set only through the setter above.
        /// </summary>
        private global::System.String _UserOuterCreator;
        partial void OnUserOuterCreatorChanging(global::System.String value);
        partial void OnUserOuterCreatorChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ImportDate
        {
            get
            {
                return _ImportDate;
            }
            set
            {
                OnImportDateChanging(value);
                ReportPropertyChanging("ImportDate");
                // This class enforces no link between ImportDate, WasAddedByLastImport and
                // IdPackageLastImport. Each is stored on its own, so a caller that updates one
                // must update the others if they are meant to agree.
                _ImportDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ImportDate");
                OnImportDateChanged();
            }
        }
        /// <summary>
        /// Null until an import date is assigned.
        /// </summary>
        private Nullable<global::System.DateTime> _ImportDate;
        partial void OnImportDateChanging(Nullable<global::System.DateTime> value);
        partial void OnImportDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ExportDate
        {
            get
            {
                return _ExportDate;
            }
            set
            {
                OnExportDateChanging(value);
                ReportPropertyChanging("ExportDate");
                // ExportDate is not compared with ImportDate or ModifyDate here, so an export date
                // earlier than a modification date is stored without complaint.
                _ExportDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExportDate");
                OnExportDateChanged();
            }
        }
        /// <summary>
        /// Null until an export date is assigned.
        /// </summary>
        private Nullable<global::System.DateTime> _ExportDate;
        partial void OnExportDateChanging(Nullable<global::System.DateTime> value);
        partial void OnExportDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdPackageLastImport
        {
            get
            {
                return _IdPackageLastImport;
            }
            set
            {
                OnIdPackageLastImportChanging(value);
                ReportPropertyChanging("IdPackageLastImport");
                // Setting a number loads no package object and checks none; the value is stored as
                // given, or as null.
                _IdPackageLastImport = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPackageLastImport");
                OnIdPackageLastImportChanged();
            }
        }
        private Nullable<global::System.Int32> _IdPackageLastImport;
        partial void OnIdPackageLastImportChanging(Nullable<global::System.Int32> value);
        partial void OnIdPackageLastImportChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdPackageLastExport
        {
            get
            {
                return _IdPackageLastExport;
            }
            set
            {
                OnIdPackageLastExportChanging(value);
                ReportPropertyChanging("IdPackageLastExport");
                // Setting this leaves IdPackageLastImport unchanged; the two ids are separate
                // fields with separate hooks.
                _IdPackageLastExport = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPackageLastExport");
                OnIdPackageLastExportChanged();
            }
        }
        /// <summary>
        /// Null by default, like the other optional ids.
        /// </summary>
        private Nullable<global::System.Int32> _IdPackageLastExport;
        partial void OnIdPackageLastExportChanging(Nullable<global::System.Int32> value);
        partial void OnIdPackageLastExportChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK__Person_pms_ChangeInfo1", "C_Person")]
        [DataMemberAttribute()]
        public EntityCollection<C_Person> C_Persons
        {
            // Every navigation property below has this shape. The getter asks the
            // RelationshipManager that EntityObject keeps for this instance for the collection end
            // of a named relationship, and the setter installs a collection only when one is
            // supplied.
            get
            {
                // The first argument is the relationship name qualified with the model namespace;
                // the second is the role at the far end. Both must match the
                // EdmRelationshipNavigationPropertyAttribute above and the model, or the lookup
                // fails. The collection is created on first request, and later calls return the
                // same instance.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_Person>("ShipManager.FK__Person_pms_ChangeInfo1", "C_Person");
            }
            // Assignment does not merge members one by one; the supplied collection is passed to
            // InitializeRelatedCollection as the C_Person end of this relationship.
            set
            {
                // A null assignment is ignored and the current collection stays in place, so
                // setting the property to null never empties it. To drop members, call Remove or
                // Clear on the collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_Person>("ShipManager.FK__Person_pms_ChangeInfo1", "C_Person", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK__Rank_pms_ChangeInfo1", "C_Rank")]
        [DataMemberAttribute()]
        public EntityCollection<C_Rank> C_Ranks
        {
            // Adding or removing a rank in C_Ranks is not reported through PropertyChanging or
            // PropertyChanged. The EntityCollection raises its own AssociationChanged event, so
            // listeners that watch only the scalar notifications do not see membership changes.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_Rank>("ShipManager.FK__Rank_pms_ChangeInfo1", "C_Rank");
            }
            set
            {
                // Only a non-null collection reaches InitializeRelatedCollection, which binds it
                // to this entity under the given relationship and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_Rank>("ShipManager.FK__Rank_pms_ChangeInfo1", "C_Rank", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CatalogueSpare_pms_ChangeInfo", "pms_SpareLib")]
        [DataMemberAttribute()]
        public EntityCollection<pms_SpareLib> pms_SpareLibs
        {
            get
            {
                // The relationship name here does not repeat the target type name, while the role
                // string does. Only the relationship and role strings take part in the lookup; the
                // property name plays no part.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_pms_ChangeInfo", "pms_SpareLib");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_pms_ChangeInfo", "pms_SpareLib", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Counter_pms_ChangeInfo1", "pms_Counter")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Counter> pms_Counters
        {
            get
            {
                // Adding a pms_Counter here also sets, in the relationship manager, that counter's
                // link back to this C_ChangeInfo for the same relationship, so both ends stay in
                // step without a second assignment.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Counter>("ShipManager.FK_pms_Counter_pms_ChangeInfo1", "pms_Counter");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Counter>("ShipManager.FK_pms_Counter_pms_ChangeInfo1", "pms_Counter", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CounterLogRecord_pms_ChangeInfo1", "pms_CounterLogRecord")]
        [DataMemberAttribute()]
        public EntityCollection<pms_CounterLogRecord> pms_CounterLogRecords
        {
            get
            {
                // Removing a record from this collection breaks only its link under this
                // relationship; the pms_CounterLogRecord object itself remains.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_CounterLogRecord>("ShipManager.FK_pms_CounterLogRecord_pms_ChangeInfo1", "pms_CounterLogRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_CounterLogRecord>("ShipManager.FK_pms_CounterLogRecord_pms_ChangeInfo1", "pms_CounterLogRecord", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CounterType_pms_ChangeInfo1", "pms_CounterType")]
        [DataMemberAttribute()]
        public EntityCollection<pms_CounterType> pms_CounterTypes
        {
            get
            {
                // On a new, unattached instance this returns an empty collection. Entities added
                // to it stay in memory and are saved only once the graph is added to a context and
                // saved.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_CounterType>("ShipManager.FK_pms_CounterType_pms_ChangeInfo1", "pms_CounterType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_CounterType>("ShipManager.FK_pms_CounterType_pms_ChangeInfo1", "pms_CounterType", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "pms_FileInfoManagedByShip")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileInfoManagedByShip> pms_FileInfoManagedByShips
        {
            get
            {
                // This property and pms_FileDataManagedByShips return collections of the same type
                // through different relationships. An entity whose link under this relationship
                // points here appears in this collection. If its link under the FileData
                // relationship points here too, it appears in both; if neither does, it appears in
                // neither.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfoManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "pms_FileInfoManagedByShip");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfoManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "pms_FileInfoManagedByShip", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "pms_FileInfoManagedByShip")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileInfoManagedByShip> pms_FileDataManagedByShips
        {
            get
            {
                // Only the relationship name sets this property apart from
                // pms_FileInfoManagedByShips, since the role string is the same. Swapping the
                // relationship strings between the two getters would silently swap their contents.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfoManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "pms_FileInfoManagedByShip");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfoManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "pms_FileInfoManagedByShip", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_File_pms_ChangeInfo1", "pms_Job_File")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Job_File> pms_Job_Files
        {
            get
            {
                // The relationship is resolved by string at run time, and nothing checks these
                // names before first use, so a misspelled name surfaces only when the property is
                // read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_ChangeInfo1", "pms_Job_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_ChangeInfo1", "pms_Job_File", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_pms_ChangeInfo1", "pms_Job")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Job> pms_Jobs
        {
            get
            {
                // Each navigation property resolves only its own relationship, so reading pms_Jobs
                // neither creates nor fills any other collection on this entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job>("ShipManager.FK_pms_Job_pms_ChangeInfo1", "pms_Job");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job>("ShipManager.FK_pms_Job_pms_ChangeInfo1", "pms_Job", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_Spare_pms_ChangeInfo1", "pms_Job_Spare")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Job_Spare> pms_Job_Spares
        {
            // XmlIgnore and SoapIgnore keep this collection out of XML and SOAP output, so an
            // entity serialized that way arrives without its pms_Job_Spare links. Only data
            // contract serialization, through DataMember, carries them.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_Job_Spare_pms_ChangeInfo1", "pms_Job_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_Job_Spare_pms_ChangeInfo1", "pms_Job_Spare", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobHistoryRecord_pms_ChangeInfo1", "pms_JobHistoryRecord")]
        [DataMemberAttribute()]
        public EntityCollection<pms_JobHistoryRecord> pms_JobHistoryRecords
        {
            get
            {
                // DataContractAttribute(IsReference=true) on the class lets the data contract
                // serializer write this entity once and refer back to it. A graph in which a
                // history record links back to this C_ChangeInfo therefore serializes without
                // looping.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_pms_ChangeInfo1", "pms_JobHistoryRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_pms_ChangeInfo1", "pms_JobHistoryRecord", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_pms_ChangeInfo1", "pms_JobPeriod")]
        [DataMemberAttribute()]
        public EntityCollection<pms_JobPeriod> pms_JobPeriods
        {
            get
            {
                // The EntityCollection type means many pms_JobPeriod entities can be related to
                // this C_ChangeInfo through this one relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_ChangeInfo1", "pms_JobPeriod");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_ChangeInfo1", "pms_JobPeriod", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPlan_pms_ChangeInfo1", "pms_JobPlan")]
        [DataMemberAttribute()]
        public EntityCollection<pms_JobPlan> pms_JobPlans
        {
            get
            {
                // An EntityCollection holds each related entity at most once, so adding the same
                // pms_JobPlan twice leaves a single member.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan_pms_ChangeInfo1", "pms_JobPlan");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan_pms_ChangeInfo1", "pms_JobPlan", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobType_pms_ChangeInfo1", "pms_JobType")]
        [DataMemberAttribute()]
        public EntityCollection<pms_JobType> pms_JobTypes
        {
            get
            {
                // The collection cannot be changed while it is being enumerated; gather the
                // pms_JobType entities to add or remove first, then apply the changes after the
                // loop.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobType>("ShipManager.FK_pms_JobType_pms_ChangeInfo1", "pms_JobType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobType>("ShipManager.FK_pms_JobType_pms_ChangeInfo1", "pms_JobType", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_MaterialCatalogue_pms_ChangeInfo1", "pms_MaterialCatalogue")]
        [DataMemberAttribute()]
        public EntityCollection<pms_MaterialCatalogue> pms_MaterialCatalogues
        {
            get
            {
                // Adding catalogues fires none of the OnXChanging or OnXChanged partial hooks,
                // since those belong only to the scalar setters.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_MaterialCatalogue>("ShipManager.FK_pms_MaterialCatalogue_pms_ChangeInfo1", "pms_MaterialCatalogue");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_MaterialCatalogue>("ShipManager.FK_pms_MaterialCatalogue_pms_ChangeInfo1", "pms_MaterialCatalogue", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "pms_MaterialCatalogueSection")]
        [DataMemberAttribute()]
        public EntityCollection<pms_MaterialCatalogueSection> pms_MaterialCatalogueSections
        {
            get
            {
                // The qualified name repeats ShipManager, the namespace given in the attribute;
                // changing the namespace in one place but not the other breaks the match.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_MaterialCatalogueSection>("ShipManager.FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "pms_MaterialCatalogueSection");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_MaterialCatalogueSection>("ShipManager.FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "pms_MaterialCatalogueSection", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_File_pms_ChangeInfo1", "pms_Object_File")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Object_File> pms_Object_Files
        {
            get
            {
                // For an entity that a context tracks, Load on this collection brings in related
                // pms_Object_File rows, and IsLoaded reports whether that has happened.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_File>("ShipManager.FK_pms_Object_File_pms_ChangeInfo1", "pms_Object_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_File>("ShipManager.FK_pms_Object_File_pms_ChangeInfo1", "pms_Object_File", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Object_pms_ChangeInfo1", "pms_Object")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Object> pms_Objects
        {
            get
            {
                // The getter does not filter or sort; the collection holds whatever pms_Object
                // entities are related through this relationship, in no order that this code
                // guarantees.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_ChangeInfo1", "pms_Object");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_ChangeInfo1", "pms_Object", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_ObjectCounter_pms_ChangeInfo1", "pms_Object_Counter")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Object_Counter> pms_Object_Counters
        {
            get
            {
                // The property name pms_Object_Counters and the relationship name spell the target
                // differently; the role string pms_Object_Counter is the one that must match the
                // entity type in the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_ChangeInfo1", "pms_Object_Counter");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_ChangeInfo1", "pms_Object_Counter", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_ObjectSpare_pms_ChangeInfo1", "pms_Object_Spare")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Object_Spare> pms_Object_Spares
        {
            get
            {
                // Likewise, FK_pms_ObjectSpare_pms_ChangeInfo1 has no underscore between Object
                // and Spare while the role pms_Object_Spare has one; both strings are copied
                // exactly as the model states them.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_ChangeInfo1", "pms_Object_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_ChangeInfo1", "pms_Object_Spare", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Partition_pms_ChangeInfo1", "pms_Partition")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Partition> pms_Partitions
        {
            get
            {
                // Clearing this collection removes every pms_Partition link under this
                // relationship at once, while the partition objects themselves remain.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Partition>("ShipManager.FK_pms_Partition_pms_ChangeInfo1", "pms_Partition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Partition>("ShipManager.FK_pms_Partition_pms_ChangeInfo1", "pms_Partition", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_ShipFileInfo_pms_ChangeInfo", "pms_FileInfo_Ship")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileInfo_Ship> pms_FileInfo_Ships
        {
            get
            {
                // This property and pms_FileInfo_ShipDatas share the target type pms_FileInfo_Ship
                // but use two relationships, so one ship file entity may be counted in both, in
                // either, or in neither.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfo_Ship>("ShipManager.FK_pms_ShipFileInfo_pms_ChangeInfo", "pms_FileInfo_Ship");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfo_Ship>("ShipManager.FK_pms_ShipFileInfo_pms_ChangeInfo", "pms_FileInfo_Ship", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Spare_File_pms_ChangeInfo1", "pms_Spare_File")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Spare_File> pms_Spare_Files
        {
            get
            {
                // Entities added here must be of type pms_Spare_File, the element type fixed by
                // the generic argument; the role string names the same type.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_ChangeInfo1", "pms_Spare_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_ChangeInfo1", "pms_Spare_File", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Spare_pms_ChangeInfo1", "pms_Spare_Ship")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Spare_Ship> pms_Spare_Ships
        {
            get
            {
                // The relationship FK_pms_Spare_pms_ChangeInfo1 leads to the role pms_Spare_Ship.
                // The element type of this collection comes from that target, not from the wording
                // of the relationship name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Spare_Ship>("ShipManager.FK_pms_Spare_pms_ChangeInfo1", "pms_Spare_Ship");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Spare_Ship>("ShipManager.FK_pms_Spare_pms_ChangeInfo1", "pms_Spare_Ship", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "pms_StoreInventoryRecord")]
        [DataMemberAttribute()]
        public EntityCollection<pms_StoreInventoryRecord> pms_StoreInventoryRecords
        {
            get
            {
                // On a detached instance, Count reflects only the pms_StoreInventoryRecord objects
                // added in memory, not rows that may exist in storage.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "pms_StoreInventoryRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "pms_StoreInventoryRecord", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreItem_pms_ChangeInfo1", "pms_StoreItem")]
        [DataMemberAttribute()]
        public EntityCollection<pms_StoreItem> pms_StoreItems
        {
            get
            {
                // Contains checks membership in the collection as currently held; on an attached
                // entity whose related rows were never loaded, an item may be absent here even
                // though it is linked in storage.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_ChangeInfo1", "pms_StoreItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_ChangeInfo1", "pms_StoreItem", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreLocation_pms_ChangeInfo1", "pms_StoreLocation")]
        [DataMemberAttribute()]
        public EntityCollection<pms_StoreLocation> pms_StoreLocations
        {
            get
            {
                // A pms_StoreLocation added here and then removed before saving leaves no link
                // behind; only the state of the collection at save time counts.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreLocation>("ShipManager.FK_pms_StoreLocation_pms_ChangeInfo1", "pms_StoreLocation");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreLocation>("ShipManager.FK_pms_StoreLocation_pms_ChangeInfo1", "pms_StoreLocation", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreSection_pms_ChangeInfo1", "pms_StoreSection")]
        [DataMemberAttribute()]
        public EntityCollection<pms_StoreSection> pms_StoreSections
        {
            get
            {
                // Reading this property on a freshly built instance is enough to create its empty
                // collection; no context is needed for that.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreSection>("ShipManager.FK_pms_StoreSection_pms_ChangeInfo1", "pms_StoreSection");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreSection>("ShipManager.FK_pms_StoreSection_pms_ChangeInfo1", "pms_StoreSection", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_File_pms_ChangeInfo1", "pms_TJob_File")]
        [DataMemberAttribute()]
        public EntityCollection<pms_TJob_File> pms_TJob_Files
        {
            get
            {
                // The relationship and role strings appear twice in this property, once in the
                // getter and once in the setter, and must be kept identical in both.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob_File>("ShipManager.FK_pms_TJob_File_pms_ChangeInfo1", "pms_TJob_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob_File>("ShipManager.FK_pms_TJob_File_pms_ChangeInfo1", "pms_TJob_File", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_pms_ChangeInfo1", "pms_TJob")]
        [DataMemberAttribute()]
        public EntityCollection<pms_TJob> pms_TJobs
        {
            get
            {
                // Reading pms_TJobs twice returns the same EntityCollection object, so a reference
                // held by a caller sees later additions made through the property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob>("ShipManager.FK_pms_TJob_pms_ChangeInfo1", "pms_TJob");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob>("ShipManager.FK_pms_TJob_pms_ChangeInfo1", "pms_TJob", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_Spare_pms_ChangeInfo1", "pms_TJob_Spare")]
        [DataMemberAttribute()]
        public EntityCollection<pms_TJob_Spare> pms_TJob_Spares
        {
            get
            {
                // Because the setter ignores null, deserializing an object graph whose
                // pms_TJob_Spares value is missing leaves whatever collection the instance already
                // has.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob_Spare>("ShipManager.FK_pms_TJob_Spare_pms_ChangeInfo1", "pms_TJob_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob_Spare>("ShipManager.FK_pms_TJob_Spare_pms_ChangeInfo1", "pms_TJob_Spare", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJobPeriod_pms_ChangeInfo1", "pms_TJobPeriod")]
        [DataMemberAttribute()]
        public EntityCollection<pms_TJobPeriod> pms_TJobPeriods
        {
            get
            {
                // Membership changes here raise AssociationChanged on the collection, which
                // carries the added or removed pms_TJobPeriod and the kind of change.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJobPeriod>("ShipManager.FK_pms_TJobPeriod_pms_ChangeInfo1", "pms_TJobPeriod");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJobPeriod>("ShipManager.FK_pms_TJobPeriod_pms_ChangeInfo1", "pms_TJobPeriod", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_File_pms_ChangeInfo1", "pms_TObject_File")]
        [DataMemberAttribute()]
        public EntityCollection<pms_TObject_File> pms_TObject_Files
        {
            get
            {
                // Adding a pms_TObject_File here sets its link to this C_ChangeInfo under this
                // relationship only; links it may hold through other relationships to other change
                // records are not affected.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject_File>("ShipManager.FK_pms_TObject_File_pms_ChangeInfo1", "pms_TObject_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject_File>("ShipManager.FK_pms_TObject_File_pms_ChangeInfo1", "pms_TObject_File", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_pms_ChangeInfo1", "pms_TObject")]
        [DataMemberAttribute()]
        public EntityCollection<pms_TObject> pms_TObjects
        {
            get
            {
                // Each pms_TObject in the collection is a separate entity object; removing one
                // here does not remove its related spares or files.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject>("ShipManager.FK_pms_TObject_pms_ChangeInfo1", "pms_TObject");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject>("ShipManager.FK_pms_TObject_pms_ChangeInfo1", "pms_TObject", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObject_Spare_pms_ChangeInfo1", "pms_TObject_Spare")]
        [DataMemberAttribute()]
        public EntityCollection<pms_TObject_Spare> pms_TObject_Spares
        {
            get
            {
                // As with every navigation property here, the DataMember attribute puts this
                // collection into data contract output, so serializing a C_ChangeInfo can carry a
                // large graph of related spares.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject_Spare>("ShipManager.FK_pms_TObject_Spare_pms_ChangeInfo1", "pms_TObject_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject_Spare>("ShipManager.FK_pms_TObject_Spare_pms_ChangeInfo1", "pms_TObject_Spare", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TSpare_File_pms_ChangeInfo1", "pms_SpareLib_File")]
        [DataMemberAttribute()]
        public EntityCollection<pms_SpareLib_File> pms_SpareLib_File
        {
            get
            {
                // The property is named pms_SpareLib_File in the singular, but it is still a
                // collection; its relationship FK_pms_TSpare_File_pms_ChangeInfo1 and the role
                // pms_SpareLib_File are the two strings the lookup uses.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareLib_File>("ShipManager.FK_pms_TSpare_File_pms_ChangeInfo1", "pms_SpareLib_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareLib_File>("ShipManager.FK_pms_TSpare_File_pms_ChangeInfo1", "pms_SpareLib_File", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_Mode__ChangeInfo", "ch_Mode")]
        [DataMemberAttribute()]
        public EntityCollection<ch_Mode> ch_Modes
        {
            get
            {
                // The relationship name FK_ch_Mode__ChangeInfo has a double underscore before
                // ChangeInfo; it must be reproduced exactly, since a single underscore would name
                // a different, absent relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_Mode>("ShipManager.FK_ch_Mode__ChangeInfo", "ch_Mode");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_Mode>("ShipManager.FK_ch_Mode__ChangeInfo", "ch_Mode", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_ModeUsedInDay__ChangeInfo", "ch_ModeUsedInDay")]
        [DataMemberAttribute()]
        public EntityCollection<ch_ModeUsedInDay> ch_ModeUsedInDays
        {
            get
            {
                // A ch_ModeUsedInDay linked here is independent of any ch_Mode linked through
                // ch_Modes; nothing in this class keeps the two collections in agreement.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_ModeUsedInDay>("ShipManager.FK_ch_ModeUsedInDay__ChangeInfo", "ch_ModeUsedInDay");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_ModeUsedInDay>("ShipManager.FK_ch_ModeUsedInDay__ChangeInfo", "ch_ModeUsedInDay", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonGraph__ChangeInfo", "ch_PersonGraph")]
        [DataMemberAttribute()]
        public EntityCollection<ch_PersonGraph> ch_PersonGraph
        {
            get
            {
                // The property name ch_PersonGraph is singular, like the role, yet it returns a
                // collection that may hold many related entities.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_PersonGraph>("ShipManager.FK_ch_PersonGraph__ChangeInfo", "ch_PersonGraph");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_PersonGraph>("ShipManager.FK_ch_PersonGraph__ChangeInfo", "ch_PersonGraph", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonTerm__ChangeInfo", "ch_PersonTerm")]
        [DataMemberAttribute()]
        public EntityCollection<ch_PersonTerm> ch_PersonTerm
        {
            get
            {
                // Assigning a non-null collection to ch_PersonTerm goes through
                // InitializeRelatedCollection; adding and removing members should use the
                // collection returned by the getter.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_PersonTerm>("ShipManager.FK_ch_PersonTerm__ChangeInfo", "ch_PersonTerm");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_PersonTerm>("ShipManager.FK_ch_PersonTerm__ChangeInfo", "ch_PersonTerm", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileLibInfo__ChangeInfo", "pms_FileLibInfo")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileLibInfo> pms_FileLibInfos
        {
            get
            {
                // This property and pms_FileLibInfoDatas both return pms_FileLibInfo entities,
                // through FK_pms_FileLibInfo__ChangeInfo and
                // FK_pms_FileLibInfo__ChangeInfoFileData respectively. For example, a library file
                // whose two links both point to this C_ChangeInfo is listed in both.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileLibInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfo", "pms_FileLibInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileLibInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfo", "pms_FileLibInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileLibInfo__ChangeInfoFileData", "pms_FileLibInfo")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileLibInfo> pms_FileLibInfoDatas
        {
            get
            {
                // Differs from pms_FileLibInfos only in the relationship name; removing an entity
                // here leaves its membership in pms_FileLibInfos as it was.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileLibInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfoFileData", "pms_FileLibInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileLibInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfoFileData", "pms_FileLibInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_RequisitionDepartment__ChangeInfo", "pms_RequisitionDepartment")]
        [DataMemberAttribute()]
        public EntityCollection<pms_RequisitionDepartment> pms_RequisitionDepartments
        {
            get
            {
                // This getter does not attach the entity to a context; related requisition
                // departments become persistent only through a context that tracks this
                // C_ChangeInfo.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_RequisitionDepartment>("ShipManager.FK_pms_RequisitionDepartment__ChangeInfo", "pms_RequisitionDepartment");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_RequisitionDepartment>("ShipManager.FK_pms_RequisitionDepartment__ChangeInfo", "pms_RequisitionDepartment", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_RequisitionType__ChangeInfo", "pms_RequisitionType")]
        [DataMemberAttribute()]
        public EntityCollection<pms_RequisitionType> pms_RequisitionTypes
        {
            get
            {
                // Adding a pms_RequisitionType that is attached to a different context than this
                // entity is refused by Entity Framework; related entities must share one context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_RequisitionType>("ShipManager.FK_pms_RequisitionType__ChangeInfo", "pms_RequisitionType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_RequisitionType>("ShipManager.FK_pms_RequisitionType__ChangeInfo", "pms_RequisitionType", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem__ChangeInfo", "pms_SpareOrderItem")]
        [DataMemberAttribute()]
        public EntityCollection<pms_SpareOrderItem> pms_SpareOrderItems
        {
            get
            {
                // Like the other collection ends, this relationship is reached only through this
                // property; the class stores no field of its own for it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem__ChangeInfo", "pms_SpareOrderItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem__ChangeInfo", "pms_SpareOrderItem", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "pms_SpareOrderItem_InnerInfo")]
        [DataMemberAttribute()]
        public EntityCollection<pms_SpareOrderItem_InnerInfo> pms_SpareOrderItem_InnerInfo
        {
            get
            {
                // The property name keeps the singular form pms_SpareOrderItem_InnerInfo, matching
                // the role, although many items can be related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem_InnerInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "pms_SpareOrderItem_InnerInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem_InnerInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "pms_SpareOrderItem_InnerInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfo_Ship__ChangeInfoFileData", "pms_FileInfo_Ship")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileInfo_Ship> pms_FileInfo_ShipDatas
        {
            get
            {
                // Pairs with pms_FileInfo_Ships on the same target type; this one uses the
                // FileData relationship, so membership here reflects a different link on each
                // pms_FileInfo_Ship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfo_Ship>("ShipManager.FK_pms_FileInfo_Ship__ChangeInfoFileData", "pms_FileInfo_Ship");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfo_Ship>("ShipManager.FK_pms_FileInfo_Ship__ChangeInfoFileData", "pms_FileInfo_Ship", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobStatisticSetting__ChangeInfo", "pms_JobStatisticSetting")]
        [DataMemberAttribute()]
        public EntityCollection<pms_JobStatisticSetting> pms_JobStatisticSettings
        {
            get
            {
                // Statistic settings linked here are reached only through this relationship; the
                // scalar properties of C_ChangeInfo are not updated when members change.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobStatisticSetting>("ShipManager.FK_pms_JobStatisticSetting__ChangeInfo", "pms_JobStatisticSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobStatisticSetting>("ShipManager.FK_pms_JobStatisticSetting__ChangeInfo", "pms_JobStatisticSetting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Requisition__ChangeInfo", "pms_Requisition")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Requisition> pms_Requisitions
        {
            get
            {
                // Requisitions related through this relationship are separate from the inner-info
                // entries in pms_Requisition_InnerInfos; adding a requisition here adds nothing
                // there.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Requisition>("ShipManager.FK_pms_Requisition__ChangeInfo", "pms_Requisition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Requisition>("ShipManager.FK_pms_Requisition__ChangeInfo", "pms_Requisition", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Requisition_InnerInfo__ChangeInfo", "pms_Requisition_InnerInfo")]
        [DataMemberAttribute()]
        public EntityCollection<pms_Requisition_InnerInfo> pms_Requisition_InnerInfos
        {
            get
            {
                // Each pms_Requisition_InnerInfo here is linked through
                // FK_pms_Requisition_InnerInfo__ChangeInfo only, independent of the requisition
                // collection above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Requisition_InnerInfo>("ShipManager.FK_pms_Requisition_InnerInfo__ChangeInfo", "pms_Requisition_InnerInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Requisition_InnerInfo>("ShipManager.FK_pms_Requisition_InnerInfo__ChangeInfo", "pms_Requisition_InnerInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobOrderItem__ChangeInfo", "pms_JobOrderItem")]
        [DataMemberAttribute()]
        public EntityCollection<pms_JobOrderItem> pms_JobOrderItems
        {
            get
            {
                // Job order items are matched by the qualified relationship name; the target role
                // string pms_JobOrderItem must match the type name in the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem__ChangeInfo", "pms_JobOrderItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem__ChangeInfo", "pms_JobOrderItem", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "pms_JobOrderItem_InnerInfo")]
        [DataMemberAttribute()]
        public EntityCollection<pms_JobOrderItem_InnerInfo> pms_JobOrderItem_InnerInfo
        {
            get
            {
                // Singular name, collection value: pms_JobOrderItem_InnerInfo may hold many
                // entries linked to this C_ChangeInfo.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobOrderItem_InnerInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "pms_JobOrderItem_InnerInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobOrderItem_InnerInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "pms_JobOrderItem_InnerInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CompanySetting__ChangeInfo", "pms_CompanySetting")]
        [DataMemberAttribute()]
        public EntityCollection<pms_CompanySetting> pms_CompanySetting
        {
            get
            {
                // The property is named pms_CompanySetting, yet it is still a collection; the
                // EntityCollection type, not the name, fixes how many members the relationship
                // allows at this end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_CompanySetting>("ShipManager.FK_pms_CompanySetting__ChangeInfo", "pms_CompanySetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_CompanySetting>("ShipManager.FK_pms_CompanySetting__ChangeInfo", "pms_CompanySetting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK__ShipSetting_pms_ChangeInfo", "C_ShipSetting")]
        [DataMemberAttribute()]
        public EntityCollection<C_ShipSetting> C_ShipSettings
        {
            get
            {
                // The relationship name FK__ShipSetting_pms_ChangeInfo differs from the role
                // C_ShipSetting; the two strings are matched separately against the model.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_ShipSetting>("ShipManager.FK__ShipSetting_pms_ChangeInfo", "C_ShipSetting");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_ShipSetting>("ShipManager.FK__ShipSetting_pms_ChangeInfo", "C_ShipSetting", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareManufacturerCatalog__ChangeInfo", "pms_SpareManufacturerCatalog")]
        [DataMemberAttribute()]
        public EntityCollection<pms_SpareManufacturerCatalog> pms_SpareManufacturerCatalog
        {
            get
            {
                // Manufacturer catalog entries added here become linked to this C_ChangeInfo once
                // a context tracking both saves changes.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareManufacturerCatalog>("ShipManager.FK_pms_SpareManufacturerCatalog__ChangeInfo", "pms_SpareManufacturerCatalog");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareManufacturerCatalog>("ShipManager.FK_pms_SpareManufacturerCatalog__ChangeInfo", "pms_SpareManufacturerCatalog", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_RequisitionDestination__ChangeInfo", "pms_RequisitionDestination")]
        [DataMemberAttribute()]
        public EntityCollection<pms_RequisitionDestination> pms_RequisitionDestination
        {
            get
            {
                // The getter and setter use the same two strings; editing one without the other
                // makes reads and installs address different relationship ends.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_RequisitionDestination>("ShipManager.FK_pms_RequisitionDestination__ChangeInfo", "pms_RequisitionDestination");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_RequisitionDestination>("ShipManager.FK_pms_RequisitionDestination__ChangeInfo", "pms_RequisitionDestination", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfo__ChangeInfo", "pms_FileInfo")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileInfo> pms_FileInfo
        {
            get
            {
                // This property and pms_FileInfo1 both return pms_FileInfo entities, through
                // FK_pms_FileInfo__ChangeInfo and FK_pms_FileInfo__ChangeInfoFileData. A file
                // whose links under both relationships point here appears in both collections.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfo>("ShipManager.FK_pms_FileInfo__ChangeInfo", "pms_FileInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfo>("ShipManager.FK_pms_FileInfo__ChangeInfo", "pms_FileInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfo__ChangeInfoFileData", "pms_FileInfo")]
        [DataMemberAttribute()]
        public EntityCollection<pms_FileInfo> pms_FileInfo1
        {
            get
            {
                // Reads the FileData relationship for pms_FileInfo; only the relationship name
                // separates this collection from pms_FileInfo, since the role string is identical.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfo>("ShipManager.FK_pms_FileInfo__ChangeInfoFileData", "pms_FileInfo");
            }
            set
            {
                // As with the other setters, a null value leaves the current collection in place,
                // and a non-null one is handed to InitializeRelatedCollection for the FileData
                // relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfo>("ShipManager.FK_pms_FileInfo__ChangeInfoFileData", "pms_FileInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>

        #endregion
    }
    
    #endregion
    
}
