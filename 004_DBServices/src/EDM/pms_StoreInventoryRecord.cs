/*
 * Defines an Entity Framework entity in the "ShipManager" model that holds one store inventory
 * record: a store item id, a decimal Number, a consumption flag, a change-info id, a date, a note
 * and optional ids for a job history record, a ship and a spare order item. Every scalar setter
 * runs the same sequence: partial Changing hook, ReportPropertyChanging, store the validated
 * value, ReportPropertyChanged, partial Changed hook. That sequence is how a tracking
 * ObjectContext learns of edits. Navigation properties keep no fields of their own; each one looks
 * up an EntityReference through the entity's RelationshipManager by relationship name and role.
 * The static factory fills only the non-nullable columns.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

[assembly: EdmSchemaAttribute()]
namespace DBServices.EDM
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_StoreInventoryRecord")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class pms_StoreInventoryRecord : EntityObject, IC_LogRecordWithChangeInfo
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new pms_StoreInventoryRecord object.
        /// </summary>
        /// <param name="id">Initial value of Id.</param>
        /// <param name="idStoreItem">Initial value of IdStoreItem.</param>
        /// <param name="number">Initial value of Number.</param>
        /// <param name="isConsumption">Initial value of IsConsumption.</param>
        /// <param name="idChangeInfo">Initial value of IdChangeInfo.</param>
        /// <param name="date">Initial value of Date.</param>
        public static pms_StoreInventoryRecord Createpms_StoreInventoryRecord(global::System.Int32 id, global::System.Int32 idStoreItem, global::System.Decimal number, global::System.Boolean isConsumption, global::System.Int32 idChangeInfo, global::System.DateTime date)
        {
            // The factory assigns through the property setters, not the fields, so each assignment
            // raises the change notifications and partial hooks. The new object is not attached to
            // any context yet, so nothing is recorded as modified.
            pms_StoreInventoryRecord pms_StoreInventoryRecord = new pms_StoreInventoryRecord();
            pms_StoreInventoryRecord.Id = id;
            pms_StoreInventoryRecord.IdStoreItem = idStoreItem;
            pms_StoreInventoryRecord.Number = number;
            pms_StoreInventoryRecord.IsConsumption = isConsumption;
            pms_StoreInventoryRecord.IdChangeInfo = idChangeInfo;
            // For example, Createpms_StoreInventoryRecord(0, 12, 3.5m, true, 4, d) returns a
            // record whose Note, IdJobHistoryRecord, IdShip and IdSpareOrderItem are all null,
            // because the factory only covers the properties marked IsNullable=false.
            pms_StoreInventoryRecord.Date = date;
            return pms_StoreInventoryRecord;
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
            get
            {
                return _Id;
            }
            set
            {
                // Only this key setter compares values before reporting, so assigning an equal Id
                // skips every notification and hook. Entity Framework rejects a real change to a
                // key property once a context tracks the entity, so re-assigning the same key on
                // an attached record must stay a no-op.
                if (_Id != value)
                {
                    // The Changing hook runs while the old value is still stored, so a partial
                    // implementation can inspect the incoming value, or throw to stop the
                    // assignment, before anything is reported.
                    OnIdChanging(value);
                    // ReportPropertyChanging has to come before the field write so that the change
                    // tracker can capture the original value. The write followed by
                    // ReportPropertyChanged completes the pair, and the two calls must stay in
                    // this order around the assignment.
                    ReportPropertyChanging("Id");
                    // For a non-nullable value type, SetValidValue returns the value unchanged;
                    // the call keeps this setter in the same shape as the nullable and string
                    // ones.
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
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdStoreItem
        {
            get
            {
                return _IdStoreItem;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so assigning the value it already
                // holds still raises both notifications and both hooks. The same is true of every
                // non-key setter below.
                OnIdStoreItemChanging(value);
                ReportPropertyChanging("IdStoreItem");
                _IdStoreItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdStoreItem");
                OnIdStoreItemChanged();
            }
        }
        private global::System.Int32 _IdStoreItem;
        partial void OnIdStoreItemChanging(global::System.Int32 value);
        partial void OnIdStoreItemChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // The decimal is stored exactly as passed, with no sign or range check in this
                // class, so a zero or negative Number is accepted here.
                _Number = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Number");
                OnNumberChanged();
            }
        }
        private global::System.Decimal _Number;
        partial void OnNumberChanging(global::System.Decimal value);
        partial void OnNumberChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsConsumption
        {
            get
            {
                return _IsConsumption;
            }
            set
            {
                OnIsConsumptionChanging(value);
                ReportPropertyChanging("IsConsumption");
                // A bool needs no validation; the value passes straight through and is reported
                // like any other property.
                _IsConsumption = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsConsumption");
                OnIsConsumptionChanged();
            }
        }
        private global::System.Boolean _IsConsumption;
        partial void OnIsConsumptionChanging(global::System.Boolean value);
        partial void OnIsConsumptionChanged();
        /// <summary>
        /// Backing field for the Note property.
        /// </summary>    
        private string _Note;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                OnNoteChanging(value);
                ReportPropertyChanging("Note");
                // The second argument true declares Note nullable, so null is stored as given.
                // Passing false would make SetValidValue throw a ConstraintException on null.
                _Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Note");
                OnNoteChanged();
            }
        }
        partial void OnNoteChanging(string value);
        partial void OnNoteChanged();
        /// <summary>
        /// Backing field for the IdJobHistoryRecord property.
        /// </summary>    
        private Nullable<global::System.Int32> _IdJobHistoryRecord;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdJobHistoryRecord
        {
            get
            {
                return _IdJobHistoryRecord;
            }
            set
            {
                OnIdJobHistoryRecordChanging(value);
                ReportPropertyChanging("IdJobHistoryRecord");
                // The Nullable<int> overload accepts null, which clears the id. This scalar and
                // the pms_JobHistoryRecord navigation property each have their own setter, and
                // neither setter in this class copies its value into the other.
                _IdJobHistoryRecord = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobHistoryRecord");
                OnIdJobHistoryRecordChanged();
            }
        }
        partial void OnIdJobHistoryRecordChanging(Nullable<global::System.Int32> value);
        partial void OnIdJobHistoryRecordChanged();
        /// <summary>
        /// No Metadata Documentation available.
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
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // IdChangeInfo cannot hold null; an instance made with the parameterless
                // constructor holds 0 here until it is assigned, while the factory always requires
                // a value.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                OnDateChanging(value);
                ReportPropertyChanging("Date");
                // The DateTime is stored as given, including its Kind; nothing here converts
                // between local and UTC time.
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
                OnDateChanged();
            }
        }
        private global::System.DateTime _Date;
        partial void OnDateChanging(global::System.DateTime value);
        partial void OnDateChanged();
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
                // IdShip is a plain nullable id. Unlike the job history, store item, change-info
                // and spare order links, this class exposes no navigation property for it.
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
                OnIdShipChanged();
            }
        }
        private Nullable<global::System.Int32> _IdShip;
        partial void OnIdShipChanging(Nullable<global::System.Int32> value);
        partial void OnIdShipChanged();
        /// <summary>
        /// Backing field for the IdSpareOrderItem property.
        /// </summary>    
        private Nullable<global::System.Int32> _IdSpareOrderItem;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdSpareOrderItem
        {
            get
            {
                return _IdSpareOrderItem;
            }
            set
            {
                OnIdSpareOrderItemChanging(value);
                ReportPropertyChanging("IdSpareOrderItem");
                _IdSpareOrderItem = StructuralObject.SetValidValue(value);
                // As with the other optional ids, null is a valid value and simply clears the link
                // id.
                ReportPropertyChanged("IdSpareOrderItem");
                OnIdSpareOrderItemChanged();
            }
        }
        partial void OnIdSpareOrderItemChanging(Nullable<global::System.Int32> value);
        partial void OnIdSpareOrderItemChanged();
        #endregion
    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord")]
        public pms_JobHistoryRecord pms_JobHistoryRecord
        {
            get
            {
                // Value gives the single related entity held by the reference, or null when the
                // relationship currently holds none. The relationship name and role strings must
                // match the model exactly, or the lookup fails at run time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_JobHistoryRecord> pms_JobHistoryRecordReference
        {
            get
            {
                // Returns the EntityReference object itself rather than the related entity. It
                // offers Load and IsLoaded for explicit loading; BrowsableAttribute(false) hides
                // it from designers, while DataMember keeps it in data-contract serialization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null one is passed to InitializeRelatedReference, which places a serialized
                // reference object onto this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_JobHistoryRecord", "pms_JobHistoryRecord", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreItem")]
        public pms_StoreItem pms_StoreItem
        {
            get
            {
                // Same lookup pattern as the job history link, for the store item relationship;
                // assigning Value connects or disconnects the related pms_StoreItem.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreItem").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_StoreItem> pms_StoreItemReference
        {
            get
            {
                // Returns the store item reference wrapper, which is used to load the related
                // pms_StoreItem or to check whether it is already loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreItem");
            }
            set
            {
                // Null is ignored here as well, so this setter can never detach the store item
                // reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_StoreItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_StoreItem", "pms_StoreItem", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // The relationship name ends in "ChangeInfo1" while the role is "C_ChangeInfo";
                // both strings must stay identical in the getter, the setter and the attribute
                // above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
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
                // Returns the change-info reference wrapper, using the same relationship name and
                // role as the navigation property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // Null is ignored; only a non-null reference is put in place on this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_StoreInventoryRecord_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_SpareOrderItem")]
        public pms_SpareOrderItem pms_SpareOrderItem
        {
            get
            {
                // Reads or assigns the related spare order item through the relationship's
                // reference; the nullable IdSpareOrderItem scalar above is set independently of
                // this property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_SpareOrderItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_SpareOrderItem").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_SpareOrderItem> pms_SpareOrderItemReference
        {
            get
            {
                // Returns the spare order item reference wrapper, so a caller can load the related
                // entity explicitly.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_SpareOrderItem");
            }
            set
            {
                // Null is ignored, matching the other reference setters in this class.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_SpareOrderItem", value);
                }
            }
        }
        #endregion
    }

    #endregion
    
}
