/*
 * Holds one row of the ShipManager model, made of an integer key, a required decimal amount and
 * three required integer ids, as an entity that an ObjectContext can track. Each scalar setter
 * runs its optional partial hooks around a ReportPropertyChanging and ReportPropertyChanged pair,
 * so the change tracker sees both the old and the new value. The navigation properties keep no
 * fields of their own. Each one forwards to the RelationshipManager by relationship name and role,
 * so pms_TJob and pms_TJobReference are two views of one relationship, and so are the other
 * property pairs.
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
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_TJob_Spare")]
    public partial class pms_TJob_Spare : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_TJob_Spare object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idTJob">Initial value of the IdTJob property.</param>
        /// <param name="requiredNumber">Initial value of the RequiredNumber property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        /// <param name="idSpareLib">Initial value of the IdSpareLib property.</param>
        public static pms_TJob_Spare Createpms_TJob_Spare(int id, int idTJob, decimal requiredNumber, int idChangeInfo, int idSpareLib)
        {
            // Fills every non-nullable scalar and leaves all relationships unset. Each value goes
            // through its property setter, so a new object raises the same notifications as later
            // edits. Example: Createpms_TJob_Spare(0, 5, 2.5m, 9, 7) leaves Id at 0 with no Id
            // notification, because the key setter skips a value equal to the field. IdTJob,
            // RequiredNumber, IdChangeInfo and IdSpareLib each still report a change.
            pms_TJob_Spare pms_TJob_Spare = new pms_TJob_Spare();
            pms_TJob_Spare.Id = id;
            pms_TJob_Spare.IdTJob = idTJob;
            pms_TJob_Spare.RequiredNumber = requiredNumber;
            pms_TJob_Spare.IdChangeInfo = idChangeInfo;
            pms_TJob_Spare.IdSpareLib = idSpareLib;
            return pms_TJob_Spare;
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
                // Only the key setter compares before it reports. An unchanged key returns at
                // once, so assigning the same Id never reaches the change tracker, which refuses
                // key changes on attached entities that are not newly added.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    // Changing must come before the assignment so the tracker can capture the old
                    // value, and Changed must come after it. The two calls form a pair around the
                    // write.
                    ReportPropertyChanging("Id");
                    // For an Int32, SetValidValue hands the value back unchanged, because there is
                    // no null case to check.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; it is 0 on a new instance until a setter runs.
        /// </summary>
        private Int32 _Id;
        /// <summary>
        /// Optional hooks that another part of this partial class may implement to validate or
        /// react. A call to a partial method that has no body is removed, so these cost nothing
        /// when unused.
        /// </summary>
        partial void OnIdChanging(Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 IdTJob
        {
            get
            {
                return _IdTJob;
            }
            set
            {
                // Unlike Id, this setter and the other scalar setters report on every assignment,
                // even when the value is the same. On an attached entity, a write of an equal
                // value can therefore still mark the property as modified.
                OnIdTJobChanging(value);
                ReportPropertyChanging("IdTJob");
                _IdTJob = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTJob");
                OnIdTJobChanged();
            }
        }
        private Int32 _IdTJob;
        partial void OnIdTJobChanging(Int32 value);
        partial void OnIdTJobChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public Decimal RequiredNumber
        {
            get
            {
                return _RequiredNumber;
            }
            set
            {
                OnRequiredNumberChanging(value);
                ReportPropertyChanging("RequiredNumber");
                // No range check is made, so zero or negative amounts are stored as given.
                _RequiredNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RequiredNumber");
                OnRequiredNumberChanged();
            }
        }
        private Decimal _RequiredNumber;
        partial void OnRequiredNumberChanging(Decimal value);
        partial void OnRequiredNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
        public Int32 IdSpareLib
        {
            get
            {
                return _IdSpareLib;
            }
            set
            {
                OnIdSpareLibChanging(value);
                ReportPropertyChanging("IdSpareLib");
                _IdSpareLib = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareLib");
                OnIdSpareLibChanged();
            }
        }
        private Int32 _IdSpareLib;
        partial void OnIdSpareLibChanging(Int32 value);
        partial void OnIdSpareLibChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_Spare_pms_TJob_Spare", "pms_Job_Spare")]
        public EntityCollection<pms_Job_Spare> pms_Job_Spares
        {
            get
            {
                // Returns the live collection held by the RelationshipManager, so adding or
                // removing items changes the relationship itself. The string is the model
                // namespace plus the relationship name from the attribute above, and it must stay
                // equal to them.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_Job_Spare_pms_TJob_Spare", "pms_Job_Spare");
            }
            set
            {
                // Null is ignored and the current collection stays. A non-null collection is
                // attached through InitializeRelatedCollection, which sets up a collection built
                // outside the manager, as a serializer does when it rebuilds an entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_Job_Spare_pms_TJob_Spare", "pms_Job_Spare", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJobSpare_pms_TJob", "pms_TJob")]
        public pms_TJob pms_TJob
        {
            get
            {
                // Returns Value of the reference, which is null when no related pms_TJob is
                // present for this entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_TJobSpare_pms_TJob", "pms_TJob").Value;
            }
            // Assigning Value replaces the related entity, and assigning null removes the link.
            // pms_TJobReference below sees the same change because it uses the same name and role.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_TJobSpare_pms_TJob", "pms_TJob").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_TJob> pms_TJobReference
        {
            get
            {
                // Exposes the EntityReference itself, for calls such as Load or access to its
                // EntityKey, over the same relationship as pms_TJob.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_TJobSpare_pms_TJob", "pms_TJob");
            }
            set
            {
                // As with the collection, null is ignored and only a non-null reference is set up.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TJob>("ShipManager.FK_pms_TJobSpare_pms_TJob", "pms_TJob", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJobSpare_pms_CatalogueSpare", "pms_SpareLib")]
        public pms_SpareLib pms_SpareLib
        {
            get
            {
                // The relationship name differs from both the property name and the type name.
                // Only the string in this call and in the attribute binds the property to the
                // relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_TJobSpare_pms_CatalogueSpare", "pms_SpareLib").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_TJobSpare_pms_CatalogueSpare", "pms_SpareLib").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_SpareLib> pms_SpareLibReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_TJobSpare_pms_CatalogueSpare", "pms_SpareLib");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareLib>("ShipManager.FK_pms_TJobSpare_pms_CatalogueSpare", "pms_SpareLib", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_Spare_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Same read pattern for the C_ChangeInfo relationship; the result is null when no
                // related row is present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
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
                // reads and writes.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_Spare_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // Null is ignored, so a deserializer that passes null leaves the existing
                // reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_Spare_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
        #endregion
    }

    #endregion

    
}
