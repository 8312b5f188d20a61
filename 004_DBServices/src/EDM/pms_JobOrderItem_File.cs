/*
 * Maps one row of the ShipManager model's pms_JobOrderItem_File entity, a link record that ties
 * one job order item to one file-info record through the two foreign-key integers IdFileInfo and
 * IdJobOrderItem. Scalar values live in private fields and every setter reports the change to the
 * Entity Framework change tracker before and after the write. The navigation properties keep no
 * state of their own; they fetch the related pms_FileInfo and pms_JobOrderItem through the
 * entity's RelationshipManager, using association names that must match the conceptual model.
 */
namespace DBServices.EDM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [EdmEntityType(NamespaceName="ShipManager", Name="pms_JobOrderItem_File")]
    [DataContract(IsReference=true)]
    public partial class pms_JobOrderItem_File : EntityObject, IC_RefFileInfo
    {
        /// <summary>
        /// Fills only the three non-nullable scalars and leaves both navigation references empty;
        /// for example Createpms_JobOrderItem_File(0, 5, 7) skips the Id notifications because the
        /// field already holds 0, but still raises them for IdFileInfo and IdJobOrderItem.
        /// </summary>
        public static pms_JobOrderItem_File Createpms_JobOrderItem_File(int id, int idFileInfo, int idJobOrderItem)
        {
            pms_JobOrderItem_File pms_JobOrderItem_File = new pms_JobOrderItem_File();
            pms_JobOrderItem_File.Id = id;
            pms_JobOrderItem_File.IdFileInfo = idFileInfo;
            pms_JobOrderItem_File.IdJobOrderItem = idJobOrderItem;
            return pms_JobOrderItem_File;
        }
        #region Primitive Properties
        
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The key setter reports nothing when the value is unchanged, so assigning the
                // current key does not mark the entity as modified.
                if (_Id != value)
                {
                    IdChanging(value);
                    ReportPropertyChanging("Id");
                    // For an int, SetValidValue hands the value back unchanged; the call exists so
                    // that every scalar setter takes the same path.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    IdChanged();
                }
            }
        }
        private int _Id;
        partial void IdChanging(int value);
        partial void IdChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdFileInfo
        {
            get
            {
                return _IdFileInfo;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so assigning the same number again
                // still calls the partial hooks and reports a change to the tracker.
                IdFileInfoChanging(value);
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
                IdFileInfoChanged();
            }
        }
        private int _IdFileInfo;
        partial void IdFileInfoChanging(int value);
        partial void IdFileInfoChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdJobOrderItem
        {
            get
            {
                return _IdJobOrderItem;
            }
            set
            {
                IdJobOrderItemChanging(value);
                ReportPropertyChanging("IdJobOrderItem");
                _IdJobOrderItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobOrderItem");
                IdJobOrderItemChanged();
            }
        }
        private int _IdJobOrderItem;
        partial void IdJobOrderItemChanging(int value);
        partial void IdJobOrderItemChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// DataMember keeps the related object in DataContract serialization, while SoapIgnore and
        /// XmlIgnore leave it out of SOAP and XML serialization; IsReference on the class lets
        /// object graphs that point back to this entity serialize.
        /// </summary>
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_File_pms_FileInfo", "pms_FileInfo")]
        [DataMember()]
        [SoapIgnore]
        [XmlIgnore]
        public pms_FileInfo pms_FileInfo
        {
            get
            {
                // The association name and role string select which EntityReference the manager
                // returns; a spelling mismatch with the model fails at run time, not at compile
                // time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_JobOrderItem_File_pms_FileInfo", "pms_FileInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_JobOrderItem_File_pms_FileInfo", "pms_FileInfo").Value = value;
            }
        }
        
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_FileInfo> pms_FileInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_JobOrderItem_File_pms_FileInfo", "pms_FileInfo");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place, so this
                // property cannot be used to detach the related file info.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileInfo>("ShipManager.FK_pms_JobOrderItem_File_pms_FileInfo", "pms_FileInfo", value);
                }
            }
        }
        
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem")]
        [DataMember()]
        [SoapIgnore]
        [XmlIgnore]
        public pms_JobOrderItem pms_JobOrderItem
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem").Value = value;
            }
        }
        
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_JobOrderItem> pms_JobOrderItemReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem", value);
                }
            }
        }
        /// <summary>
        /// Gives other code the job order item id under the name IdOwner; the setter goes through
        /// IdJobOrderItem, so the same hooks and change notifications fire.
        /// </summary>
        public int IdOwner
        {
            get { return IdJobOrderItem; }
            set { IdJobOrderItem = value; }
        }

        #endregion

    }
}
