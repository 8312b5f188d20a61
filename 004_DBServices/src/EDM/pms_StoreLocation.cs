/*
 * Maps one store location row onto an Entity Framework entity in the ShipManager model. Each
 * scalar setter runs its partial Changing hook and calls ReportPropertyChanging. It then stores
 * the value through StructuralObject.SetValidValue, calls ReportPropertyChanged and runs the
 * Changed hook, and that order has to be kept. The navigation properties have no fields of their
 * own: they read and write through the RelationshipManager, keyed by relationship and role names
 * that must match the model.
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
    /// No Metadata Documentation available.
    /// </summary>
		[Serializable()]
		[DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_StoreLocation")]
    public partial class pms_StoreLocation : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        /// <summary>
        /// Sets Id, Name and IdChangeInfo through their setters, so each one is validated and
        /// reported as a change. IdShip and IDOuter are left null. A null name makes the Name
        /// setter throw.
        /// </summary>
        public static pms_StoreLocation Createpms_StoreLocation(global::System.Int32 id, global::System.String name, global::System.Int32 idChangeInfo)
        {
            return new pms_StoreLocation
            {
                Id = id, Name = name, IdChangeInfo = idChangeInfo,
            };
        }
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
				[DataMember()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Only the key setter compares before assigning. A new object starts with _Id at
                // 0, so Createpms_StoreLocation(0, ...) skips this block, and no hook or
                // notification runs.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    // The change must be reported before the field is written and again after it,
                    // so the change tracker can see both the old and the new value. Dropping or
                    // swapping either call leaves the state manager unaware of the edit.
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
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
				[DataMember()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Unlike Id, this setter reports a change even when the new name equals the old
                // one.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument marks the value as non-nullable, so SetValidValue throws on
                // null instead of storing it.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
				[DataMember()]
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
                // For a Nullable<int>, null passes through SetValidValue unchanged, so null is a
                // legal value here and is also the value the factory leaves.
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
                OnIdShipChanged();
            }
        }
        private Nullable<global::System.Int32> _IdShip;
        partial void OnIdShipChanging(Nullable<global::System.Int32> value);
        partial void OnIdShipChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
				[DataMember()]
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
                // Nothing in this class ties IDOuter to any navigation property; it is only a
                // stored value.
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private Nullable<global::System.Int32> _IDOuter;
        partial void OnIDOuterChanging(Nullable<global::System.Int32> value);
        partial void OnIDOuterChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
				[DataMember()]
        public global::System.Int32 IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // This plain int column is kept apart from the C_ChangeInfo reference below, and
                // this setter does not touch the RelationshipManager.
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private global::System.Int32 _IdChangeInfo;
        partial void OnIdChangeInfoChanging(global::System.Int32 value);
        partial void OnIdChangeInfoChanged();

        #endregion
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreItem_pms_StoreLocation", "pms_StoreItem")]
        public EntityCollection<pms_StoreItem> pms_StoreItems
        {
            get
            {
                // Returns the live collection held by the RelationshipManager. There is no backing
                // field, so adding items to it or removing them changes the relationship directly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_StoreLocation", "pms_StoreItem");
            }
            set
            {
                // A null assignment is ignored and the current collection stays. A non-null one is
                // passed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_StoreLocation", "pms_StoreItem", value);
                }
            }
        }
        
        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreLocation_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Returns the Value of the EntityReference, which is null while no related
                // C_ChangeInfo is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreLocation_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreLocation_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for callers that need Load or the EntityKey;
        /// Browsable(false) hides it from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreLocation_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // Uses the same null guard as the collection setter: a null value leaves the
                // current reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreLocation_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
						
        #endregion
    }
    #endregion

}
