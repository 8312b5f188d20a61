/*
 * Maps one store reserve row onto an Entity Framework entity: a decimal Number tied to a store
 * item id, with an optional ship id and reason. The scalar setters follow one order: the partial
 * Changing hook, ReportPropertyChanging, SetValidValue, ReportPropertyChanged and then the partial
 * Changed hook. This lets the change tracker record both the old and the new value. The single
 * navigation property reaches its pms_StoreItem through the RelationshipManager, so the
 * relationship and role names must match the model.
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
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_StoreReserve")]
    public partial class pms_StoreReserve : EntityObject
    {
        /// <summary>
        /// Sets the three non-nullable columns through their setters, so each is reported as a
        /// change. IdShip and Reason are left null.
        /// </summary>
        public static pms_StoreReserve Createpms_StoreReserve(global::System.Int32 id, global::System.Int32 idStoreItem, global::System.Decimal number)
        {
            return new pms_StoreReserve
            {
                Id = id, IdStoreItem = idStoreItem, Number = number,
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
                // Only the key compares before assigning. Creating with id 0 matches the default
                // _Id, so no change is reported, while the other setters report on every
                // assignment.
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
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
				[DataMember()]
        public global::System.Int32 IdStoreItem
        {
            get
            {
                return _IdStoreItem;
            }
            set
            {
                OnIdStoreItemChanging(value);
                ReportPropertyChanging("IdStoreItem");
                // IdStoreItem is a plain int that only this setter writes, and it does not update
                // the pms_StoreItem reference below.
                _IdStoreItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdStoreItem");
                OnIdStoreItemChanged();
            }
        }
        private global::System.Int32 _IdStoreItem;
        partial void OnIdStoreItemChanging(global::System.Int32 value);
        partial void OnIdStoreItemChanged();
        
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
                // For this Nullable<int>, null passes through SetValidValue unchanged.
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
                OnIdShipChanged();
            }
        }
        private Nullable<global::System.Int32> _IdShip;
        partial void OnIdShipChanging(Nullable<global::System.Int32> value);
        partial void OnIdShipChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
				[DataMember()]
        public global::System.Decimal Number
        {
            get
            {
                return _Number;
            }
            set
            {
                OnNumberChanging(value);
                ReportPropertyChanging("Number");
                // Any decimal, including zero or a negative amount, is stored as given; no range
                // check is made before storing it.
                _Number = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Number");
                OnNumberChanged();
            }
        }
        private global::System.Decimal _Number;
        partial void OnNumberChanging(global::System.Decimal value);
        partial void OnNumberChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
				[DataMember()]
        public global::System.String Reason
        {
            get
            {
                return _Reason;
            }
            set
            {
                OnReasonChanging(value);
                ReportPropertyChanging("Reason");
                // The true argument allows null, so Reason can be cleared. Name on
                // pms_StoreLocation, by contrast, rejects null.
                _Reason = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Reason");
                OnReasonChanged();
            }
        }
        private global::System.String _Reason;
        partial void OnReasonChanging(global::System.String value);
        partial void OnReasonChanged();

        #endregion
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreReserve_pms_StoreItem", "pms_StoreItem")]
        public pms_StoreItem pms_StoreItem
        {
            get
            {
                // Returns the Value of the reference, which is null until a related pms_StoreItem
                // is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserve_pms_StoreItem", "pms_StoreItem").Value;
            }
            // Assigning here changes the relationship through the RelationshipManager, and
            // assigning null removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserve_pms_StoreItem", "pms_StoreItem").Value = value;
            }
        }
        /// <summary>
        /// Gives the raw EntityReference to callers that need Load or the EntityKey rather than the
        /// entity itself.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_StoreItem> pms_StoreItemReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserve_pms_StoreItem", "pms_StoreItem");
            }
            set
            {
                // A null value is ignored; a non-null reference is put in place with
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreReserve_pms_StoreItem", "pms_StoreItem", value);
                }
            }
        }
						
        #endregion
    }
    #endregion

}
