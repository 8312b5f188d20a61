/*
 * Defines an Entity Framework entity class for the ShipManager model type pms_SpareOrderItem, and
 * it reports every property write to the framework's change tracker. Scalar values live in private
 * backing fields. Each setter wraps its write between ReportPropertyChanging and
 * ReportPropertyChanged, so a tracking context can record original and current values. Related
 * rows are never held in fields. Each navigation property asks the entity's RelationshipManager
 * for the reference or collection named by a relationship string and a role string, and both must
 * match the model. The static factory fills the three scalars the model declares non-nullable, and
 * every other scalar starts as null.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM {
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_SpareOrderItem")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class pms_SpareOrderItem : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo {
        #region Factory Method
        /// <summary>
        /// Create a new pms_SpareOrderItem object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="number">Initial value of the Number property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_SpareOrderItem Createpms_SpareOrderItem(global::System.Int32 id, global::System.Decimal number, global::System.Int32 idChangeInfo) {
            // The new object is not attached to any context, so the notifications raised by the
            // setters below have no tracking entry to update yet.
            pms_SpareOrderItem pms_SpareOrderItem = new pms_SpareOrderItem();
            // Id goes through its guarded setter. With id equal to 0, the field's default, the
            // guard skips the write and no change is reported.
            pms_SpareOrderItem.Id = id;
            pms_SpareOrderItem.Number = number;
            // Every other scalar keeps its default of null. For example,
            // Createpms_SpareOrderItem(5, 2.5m, 9) returns an item with Id 5, Number 2.5 and
            // IdChangeInfo 9, and every other column null.
            pms_SpareOrderItem.IdChangeInfo = idChangeInfo;
            return pms_SpareOrderItem;
        }
        #endregion
        
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id {
            get {
                return _Id;
            }
            set {
                // The equality check protects the key. When ReportPropertyChanging runs for a key
                // property, the framework rejects a key change on an entity a context already
                // tracks, so reassigning the same Id must not reach that call. Unlike every other
                // setter in this class, an equal value here raises no notifications at all.
                if (_Id != value) {
                    ReportPropertyChanging("Id");
                    // For a non-nullable Int32, SetValidValue returns the value as given. Calling
                    // it keeps this setter on the same path as the others.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdSpare_Ship {
            get {
                return _IdSpare_Ship;
            }
            set {
                // There is no equality guard here or in any setter other than Id's, so the tracker
                // is told of a write even when the value assigned equals the current one.
                ReportPropertyChanging("IdSpare_Ship");
                // Only the scalar is stored. The pms_Spare_Ship navigation property further down
                // is read from the relationship manager, and this setter does not touch it.
                _IdSpare_Ship = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpare_Ship");
            }
        }
        private Nullable<global::System.Int32> _IdSpare_Ship;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OtherSpareName {
            get {
                return _OtherSpareName;
            }
            set {
                ReportPropertyChanging("OtherSpareName");
                // The true argument allows null. Passing false would make SetValidValue throw on a
                // null string, so this flag has to agree with IsNullable=true on the attribute
                // above.
                _OtherSpareName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OtherSpareName");
            }
        }
        private global::System.String _OtherSpareName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OtherSpareUnit {
            get {
                return _OtherSpareUnit;
            }
            set {
                ReportPropertyChanging("OtherSpareUnit");
                // Any Int32 or null is accepted, and no range or lookup check is done here.
                _OtherSpareUnit = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OtherSpareUnit");
            }
        }
        private Nullable<global::System.Int32> _OtherSpareUnit;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Status {
            get {
                return _Status;
            }
            set {
                ReportPropertyChanging("Status");
                // Any Int32, including negative numbers, is stored as given, and null is allowed.
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }
        private Nullable<global::System.Int32> _Status;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdRequisitionDepartment {
            get {
                return _IdRequisitionDepartment;
            }
            set {
                ReportPropertyChanging("IdRequisitionDepartment");
                // This writes only the column value. The pms_RequisitionDepartment reference below
                // is a separate member, and this setter does not change it.
                _IdRequisitionDepartment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisitionDepartment");
            }
        }
        private Nullable<global::System.Int32> _IdRequisitionDepartment;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal Number {
            get {
                return _Number;
            }
            set {
                ReportPropertyChanging("Number");
                // Number is declared non-nullable, so it cannot hold null. A new object holds 0
                // until the factory or a caller sets it.
                _Number = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Number");
            }
        }
        private global::System.Decimal _Number;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NumberConfirm {
            get {
                return _NumberConfirm;
            }
            set {
                ReportPropertyChanging("NumberConfirm");
                // This is a decimal?, so unlike Number it can be cleared back to null.
                _NumberConfirm = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberConfirm");
            }
        }
        private Nullable<global::System.Decimal> _NumberConfirm;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Note {
            get {
                return _Note;
            }
            set {
                ReportPropertyChanging("Note");
                // Nullable string, with the same true flag as OtherSpareName, so null is stored
                // without an error.
                _Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Note");
            }
        }
        private global::System.String _Note;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IDOuter {
            get {
                return _IDOuter;
            }
            set {
                ReportPropertyChanging("IDOuter");
                // No navigation property in this class refers to this column, so it is a plain
                // stored value here.
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private Nullable<global::System.Int32> _IDOuter;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CommentForShip {
            get {
                return _CommentForShip;
            }
            set {
                ReportPropertyChanging("CommentForShip");
                // Null is allowed because of the true flag, and an empty string is stored as
                // given.
                _CommentForShip = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CommentForShip");
            }
        }
        private global::System.String _CommentForShip;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdChangeInfo {
            get {
                return _IdChangeInfo;
            }
            set {
                // IdChangeInfo is non-nullable and is also set by the factory. The C_ChangeInfo
                // reference further down is read from the relationship manager, not from this
                // field.
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private global::System.Int32 _IdChangeInfo;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdRequisition {
            get {
                return _IdRequisition;
            }
            set {
                ReportPropertyChanging("IdRequisition");
                // Stores the column only. The pms_Requisition reference below is resolved
                // separately through the relationship manager.
                _IdRequisition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisition");
            }
        }
        private Nullable<global::System.Int32> _IdRequisition;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Port {
            get {
                return _Port;
            }
            set {
                ReportPropertyChanging("Port");
                // Nullable string, so null is accepted through the true flag passed to
                // SetValidValue.
                _Port = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Port");
            }
        }
        private global::System.String _Port;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdObject {
            get {
                return _IdObject;
            }
            set {
                ReportPropertyChanging("IdObject");
                // Stores the column only. The pms_Object reference below is a separate member and
                // is not updated here.
                _IdObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObject");
            }
        }
        private Nullable<global::System.Int32> _IdObject;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NumberReceipt {
            get {
                return _NumberReceipt;
            }
            set {
                ReportPropertyChanging("NumberReceipt");
                // A nullable decimal, separate from Number and NumberConfirm, and this setter does
                // not compare it with them.
                _NumberReceipt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberReceipt");
            }
        }
        private Nullable<global::System.Decimal> _NumberReceipt;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateReceipt {
            get {
                return _DateReceipt;
            }
            set {
                ReportPropertyChanging("DateReceipt");
                // A nullable DateTime is stored as passed, and no time-zone or range adjustment is
                // made here.
                _DateReceipt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateReceipt");
            }
        }
        private Nullable<global::System.DateTime> _DateReceipt;
        #endregion
        
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_RequisitionDepartment")]
        public pms_RequisitionDepartment pms_RequisitionDepartment {
            // The attributes above keep this related entity out of XML and SOAP serialization,
            // while DataMember includes it in data-contract serialization. Because the class has
            // IsReference=true, a graph that links back to this item is written once per object
            // instead of looping.
            get {
                // Returns the related entity, or null when none is set. The first string is the
                // full relationship name in the ShipManager model and the second is the role of
                // the target end. Both must match the model exactly or the lookup fails.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_RequisitionDepartment").Value;
            }
            // Assigning an entity replaces the current related one, and assigning null clears the
            // relationship.
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_RequisitionDepartment").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_RequisitionDepartment> pms_RequisitionDepartmentReference {
            get {
                // Returns the EntityReference itself, which exposes members such as Load, IsLoaded
                // and EntityKey for the same relationship the property above reads.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_RequisitionDepartment");
            }
            set {
                // Null is ignored, so this setter cannot detach the reference; clearing the
                // related entity goes through pms_RequisitionDepartment = null instead. A non-null
                // value is passed to InitializeRelatedReference, which makes it this entity's end
                // of the relationship, for example after deserialization.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_SpareOrderItem_pms_RequisitionDepartment", "pms_RequisitionDepartment", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_Spare_Ship")]
        public pms_Spare_Ship pms_Spare_Ship {
            get {
                // The relationship and role strings here must stay identical to those in
                // pms_Spare_ShipReference below, because both read the same related end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_Spare_Ship").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_Spare_Ship").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Spare_Ship> pms_Spare_ShipReference {
            get {
                // Returns the reference object for the FK_pms_SpareOrderItem_pms_Spare_Ship
                // relationship, not the related entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_Spare_Ship");
            }
            set {
                // Same rule as the other reference setters: null is skipped, and a non-null
                // reference is initialized as this entity's end.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_Spare_Ship", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_StoreInventoryRecord")]
        public EntityCollection<pms_StoreInventoryRecord> pms_StoreInventoryRecords {
            get {
                // This is the many side of the relationship. It returns the live EntityCollection
                // for this item, so adding or removing records changes the relationship the
                // context tracks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_StoreInventoryRecord");
            }
            set {
                // Only a non-null collection is used. InitializeRelatedCollection installs it as
                // this item's end of FK_pms_StoreInventoryRecord_pms_SpareOrderItem, for example
                // one rebuilt by data-contract deserialization.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreInventoryRecord>("ShipManager.FK_pms_StoreInventoryRecord_pms_SpareOrderItem", "pms_StoreInventoryRecord", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo {
            get {
                // Resolves the related C_ChangeInfo through the relationship manager. This is
                // separate from the IdChangeInfo scalar, which holds the column value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem__ChangeInfo", "C_ChangeInfo").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem__ChangeInfo", "C_ChangeInfo");
            }
            set {
                // A null assignment is dropped, so this property cannot be used to remove the
                // reference object.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem_InnerInfo")]
        public EntityCollection<pms_SpareOrderItem_InnerInfo> pms_SpareOrderItem_InnerInfos {
            get {
                // Returns the live collection of pms_SpareOrderItem_InnerInfo rows related to this
                // item through FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem_InnerInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem_InnerInfo");
            }
            set {
                // Same non-null guard as the other navigation setters, and a null value leaves the
                // existing collection in place.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem_InnerInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem_InnerInfo", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_pms_Requisition", "pms_Requisition")]
        public pms_Requisition pms_Requisition {
            get {
                // Returns the related pms_Requisition or null. Its relationship string must match
                // the one used by pms_RequisitionReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_SpareOrderItem_pms_Requisition", "pms_Requisition").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_SpareOrderItem_pms_Requisition", "pms_Requisition").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Requisition> pms_RequisitionReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_SpareOrderItem_pms_Requisition", "pms_Requisition");
            }
            set {
                // Null is skipped, and a non-null reference is installed with
                // InitializeRelatedReference.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Requisition>("ShipManager.FK_pms_SpareOrderItem_pms_Requisition", "pms_Requisition", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_pms_Object", "pms_Object")]
        public pms_Object pms_Object {
            get {
                // Returns the related pms_Object or null, read through the
                // FK_pms_SpareOrderItem_pms_Object relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_SpareOrderItem_pms_Object", "pms_Object").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_SpareOrderItem_pms_Object", "pms_Object").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Object> pms_ObjectReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_SpareOrderItem_pms_Object", "pms_Object");
            }
            set {
                // Same guard: only a non-null EntityReference is installed as this item's end.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Object>("ShipManager.FK_pms_SpareOrderItem_pms_Object", "pms_Object", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem_File")]
        public EntityCollection<pms_SpareOrderItem_File> pms_SpareOrderItem_Files {
            get {
                // The relationship name here is the one pms_SpareOrderItem_File.pms_SpareOrderItem
                // reads from the other side, so this collection and that reference describe the
                // same association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem_File>("ShipManager.FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem_File");
            }
            set {
                // A non-null collection becomes this item's end of the file relationship, and null
                // is ignored.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem_File>("ShipManager.FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem_File", value);
                }
            }
        }
        #endregion
    }
    #endregion
    
}
