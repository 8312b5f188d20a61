/*
 * Maps the ShipManager model's pms_JobOrderItem_InnerInfo entity, which belongs to one job order
 * item and one C_ChangeInfo record and carries two optional free-text comments. Its integer keys
 * and foreign keys are non-nullable, while the two comment strings accept null at both the model
 * attribute and the validation call. Each setter runs its Changing partial hook, notifies the
 * Entity Framework tracker, stores the validated value, notifies again and then runs its Changed
 * hook. The two navigation pairs read and replace the related objects through the
 * RelationshipManager, keyed by association names that must agree with the model.
 */
namespace DBServices.EDM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="ShipManager", Name="pms_JobOrderItem_InnerInfo")]
    public partial class pms_JobOrderItem_InnerInfo : EntityObject, IC_LogRecordWithChangeInfo
    {
        /// <summary>
        /// Only the required integers are set here; SuperintendentComment and
        /// PerformerCompanyComment stay null until assigned. For example,
        /// Createpms_JobOrderItem_InnerInfo(12, 3, 40) raises change notifications for all three
        /// values, since 12 differs from the field's default of 0.
        /// </summary>
        public static pms_JobOrderItem_InnerInfo Createpms_JobOrderItem_InnerInfo(int id, int idJobOrderItem, int idChangeInfo)
        {
            pms_JobOrderItem_InnerInfo pms_JobOrderItem_InnerInfo = new pms_JobOrderItem_InnerInfo();
            pms_JobOrderItem_InnerInfo.Id = id;
            pms_JobOrderItem_InnerInfo.IdJobOrderItem = idJobOrderItem;
            pms_JobOrderItem_InnerInfo.IdChangeInfo = idChangeInfo;
            return pms_JobOrderItem_InnerInfo;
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
                // Only the key property compares first, so writing the same Id twice is a no-op
                // with no hooks or notifications.
                if (_Id != value)
                {
                    IdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    IdChanged();
                }
            }
        }
        private int _Id;
        /// <summary>
        /// If no other part of the partial class implements this hook, the compiler drops both the
        /// declaration and the calls to it.
        /// </summary>
        partial void IdChanging(int value);
        partial void IdChanged();
        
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
                // No equality check here: every assignment, even of the current value, reports a
                // change and runs both hooks.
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
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                IdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                IdChangeInfoChanged();
            }
        }
        private int _IdChangeInfo;
        partial void IdChangeInfoChanging(int value);
        partial void IdChangeInfoChanged();
        
        /// <summary>
        /// IsNullable=true in the attribute matches the true flag passed to SetValidValue below;
        /// both need to change together to keep the model and the runtime check in agreement.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string SuperintendentComment
        {
            get
            {
                return _SuperintendentComment;
            }
            set
            {
                SuperintendentCommentChanging(value);
                ReportPropertyChanging("SuperintendentComment");
                // Passing true lets null through as a stored value; with false, SetValidValue
                // rejects a null string with an exception before the field is written.
                _SuperintendentComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SuperintendentComment");
                SuperintendentCommentChanged();
            }
        }
        private string _SuperintendentComment;
        partial void SuperintendentCommentChanging(string value);
        partial void SuperintendentCommentChanged();
        
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string PerformerCompanyComment
        {
            get
            {
                return _PerformerCompanyComment;
            }
            set
            {
                PerformerCompanyCommentChanging(value);
                ReportPropertyChanging("PerformerCompanyComment");
                _PerformerCompanyComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PerformerCompanyComment");
                PerformerCompanyCommentChanged();
            }
        }
        private string _PerformerCompanyComment;
        partial void PerformerCompanyCommentChanging(string value);
        partial void PerformerCompanyCommentChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// The association name contains a double underscore; it must match the model's association
        /// exactly, because the lookup is by string.
        /// </summary>
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo")]
        [DataMember()]
        [SoapIgnore]
        [XmlIgnore]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Value returns null when no C_ChangeInfo is loaded or attached for this entity,
                // so callers may need to load the reference before reading through it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // Assigning null does nothing, so an existing reference cannot be cleared this
                // way; a non-null reference is handed to InitializeRelatedReference in place of
                // the current one.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
        
        /// <summary>
        /// A second, independent association to pms_JobOrderItem; it is separate from the one used
        /// by pms_JobOrderItem_File, so the two entities' references are tracked apart.
        /// </summary>
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem")]
        [DataMember()]
        [SoapIgnore]
        [XmlIgnore]
        public pms_JobOrderItem pms_JobOrderItem
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem").Value = value;
            }
        }
        
        /// <summary>
        /// BrowsableAttribute(false) hides the raw EntityReference from designers and property
        /// grids, while DataMember still includes it in DataContract serialization.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_JobOrderItem> pms_JobOrderItemReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem", value);
                }
            }
        }

        #endregion

    }
}
