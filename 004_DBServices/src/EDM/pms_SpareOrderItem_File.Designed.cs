/*
 * Defines the Entity Framework entity pms_SpareOrderItem_File, whose row holds its own key plus
 * two non-nullable integer columns that refer to a pms_FileInfo and a pms_SpareOrderItem. Its
 * setters use the same changing/changed notification pattern as pms_SpareOrderItem. Its two
 * navigation properties resolve the related rows through the RelationshipManager by relationship
 * name. The class is partial and implements IC_RefFileInfo through an IdOwner property that reads
 * and writes IdSpareOrderItem.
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
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_SpareOrderItem_File")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class pms_SpareOrderItem_File : EntityObject, IC_RefFileInfo {
        #region Factory Method
        /// <summary>
        /// Create a new pms_SpareOrderItem_File object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idFileInfo">Initial value of the IdFileInfo property.</param>
        /// <param name="idSpareOrderItem">Initial value of the IdSpareOrderItem property.</param>
        public static pms_SpareOrderItem_File Createpms_SpareOrderItem_File(global::System.Int32 id, global::System.Int32 idFileInfo, global::System.Int32 idSpareOrderItem) {
            // The factory sets all three scalars, because every one of them is declared
            // non-nullable in the model.
            pms_SpareOrderItem_File pms_SpareOrderItem_File = new pms_SpareOrderItem_File();
            pms_SpareOrderItem_File.Id = id;
            pms_SpareOrderItem_File.IdFileInfo = idFileInfo;
            // For example, Createpms_SpareOrderItem_File(1, 40, 7) returns a row with Id 1,
            // IdFileInfo 40 and IdSpareOrderItem 7, with neither navigation reference set.
            pms_SpareOrderItem_File.IdSpareOrderItem = idSpareOrderItem;
            return pms_SpareOrderItem_File;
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
                // Guarded like the Id of pms_SpareOrderItem, so assigning the current key value
                // raises no change notification.
                if (_Id != value) {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdFileInfo {
            get {
                return _IdFileInfo;
            }
            set {
                // No guard here, so an equal value still produces changing and changed
                // notifications.
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
            }
        }
        private global::System.Int32 _IdFileInfo;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdSpareOrderItem {
            get {
                return _IdSpareOrderItem;
            }
            set {
                // This setter is also the target of IdOwner below, so both names lead to the same
                // notifications for IdSpareOrderItem.
                ReportPropertyChanging("IdSpareOrderItem");
                _IdSpareOrderItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareOrderItem");
            }
        }
        private global::System.Int32 _IdSpareOrderItem;
        #endregion
        
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_FileInfo")]
        public pms_FileInfo pms_FileInfo {
            get {
                // Returns the related pms_FileInfo or null. The relationship and role strings must
                // match the model and the ones in pms_FileInfoReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_FileInfo").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_FileInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_FileInfo> pms_FileInfoReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_FileInfo");
            }
            set {
                // Null is ignored, so the reference cannot be removed through this setter.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileInfo>("ShipManager.FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_FileInfo", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem")]
        public pms_SpareOrderItem pms_SpareOrderItem {
            get {
                // Reads the related item through FK_pms_SpareOrderItem_File_pms_SpareOrderItem,
                // the relationship pms_SpareOrderItem.pms_SpareOrderItem_Files reads from the
                // other end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_SpareOrderItem> pms_SpareOrderItemReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem");
            }
            set {
                // A non-null reference is installed with InitializeRelatedReference, and null
                // leaves the current one in place.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_File_pms_SpareOrderItem", "pms_SpareOrderItem", value);
                }
            }
        }
        #endregion
        #region IC_RefFileInfo Members
        
        /// <summary>
        /// IdOwner carries no EdmScalarProperty or DataMember attribute, so it is neither a mapped
        /// column nor a data-contract member. It only aliases IdSpareOrderItem.
        /// </summary>
        public int IdOwner
        {
            get
            {
                return this.IdSpareOrderItem;
            }
            set
            {
                // The write goes through the IdSpareOrderItem setter. For example, IdOwner = 12
                // leaves IdSpareOrderItem at 12 and reports the change under the name
                // IdSpareOrderItem.
                this.IdSpareOrderItem = value;
            }
        }

        #endregion
    }
    #endregion
    
}
