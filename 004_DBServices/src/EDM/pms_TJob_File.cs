/*
 * Represents one ShipManager row as an Entity Framework ObjectContext entity, with an integer key
 * Id and three non-nullable integer columns: IdTJob, IdFileInfo and IdChangeInfo. Each scalar
 * setter wraps its field write in EntityObject change reports, so a context tracking the object
 * can record the original and new values. The navigation properties keep no fields of their own.
 * Each one goes through the RelationshipManager using the association name and role from its
 * attribute, and that pair must match the model. The static factory builds a detached instance
 * with the four columns filled; related objects are attached afterwards through the navigation
 * properties.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace DBServices.EDM
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_TJob_File")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class pms_TJob_File : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_TJob_File object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idTJob">Initial value of the IdTJob property.</param>
        /// <param name="idFileInfo">Initial value of the IdFileInfo property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_TJob_File Createpms_TJob_File(global::System.Int32 id, global::System.Int32 idTJob, global::System.Int32 idFileInfo, global::System.Int32 idChangeInfo)
        {
            // The parameterless constructor leaves every int at 0, so each column is then set
            // through its property, which also runs the partial change hooks.
            pms_TJob_File pms_TJob_File = new pms_TJob_File();
            pms_TJob_File.Id = id;
            pms_TJob_File.IdTJob = idTJob;
            pms_TJob_File.IdFileInfo = idFileInfo;
            pms_TJob_File.IdChangeInfo = idChangeInfo;
            // No navigation property is set here, so the new object has no related pms_TJob,
            // C_ChangeInfo or pms_FileLibInfo until one is assigned.
            return pms_TJob_File;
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
                // Only the key setter skips equal values: setting Id to 5 when it is already 5
                // raises no hooks and no change reports.
                if (_Id != value)
                {
                    // OnIdChanging sees the new value before the field changes and OnIdChanged
                    // runs after; both do nothing unless another part of this partial class
                    // implements them.
                    OnIdChanging(value);
                    // ReportPropertyChanging has to come before the field write so a tracker can
                    // keep the old value; ReportPropertyChanged after the write marks the property
                    // as modified.
                    ReportPropertyChanging("Id");
                    // SetValidValue returns the value that is stored; for a non-nullable Int32
                    // there is no null case to reject.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key (EntityKeyProperty=true), 0 until assigned.
        /// </summary>
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdTJob
        {
            get
            {
                return _IdTJob;
            }
            set
            {
                // This setter has no equality check, so every assignment reports a change, even
                // one that stores the same number again.
                OnIdTJobChanging(value);
                ReportPropertyChanging("IdTJob");
                _IdTJob = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTJob");
                OnIdTJobChanged();
            }
        }
        private global::System.Int32 _IdTJob;
        partial void OnIdTJobChanging(global::System.Int32 value);
        partial void OnIdTJobChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdFileInfo
        {
            get
            {
                return _IdFileInfo;
            }
            set
            {
                // The same order as in IdTJob: a partial hook, then a changing report, the write,
                // a changed report and a final hook.
                OnIdFileInfoChanging(value);
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
                OnIdFileInfoChanged();
            }
        }
        private global::System.Int32 _IdFileInfo;
        partial void OnIdFileInfoChanging(global::System.Int32 value);
        partial void OnIdFileInfoChanged();
    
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
                // Like the other non-key columns, this reports a change on every assignment,
                // whether or not the value differs.
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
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
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_File_pms_TJob_File", "pms_Job_File")]
        public EntityCollection<pms_Job_File> pms_Job_Files
        {
            get
            {
                // The collection of pms_Job_File entities on the many side is taken from the
                // relationship manager on each get, so all callers share one instance per entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_TJob_File", "pms_Job_File");
            }
            set
            {
                // Assigning null is silently ignored and the current collection is kept; a
                // non-null collection is handed to InitializeRelatedCollection, which lets
                // DataMember-based deserialization restore it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_TJob_File", "pms_Job_File", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_File_pms_TJob", "pms_TJob")]
        public pms_TJob pms_TJob
        {
            get
            {
                // Value is null when no pms_TJob is attached or loaded for this association;
                // setting it links the given entity, and setting null clears the link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_TJob_File_pms_TJob", "pms_TJob").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_TJob_File_pms_TJob", "pms_TJob").Value = value;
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
                // This exposes the EntityReference itself, for example to call Load or to read its
                // EntityKey without the related object. It uses the same association and role as
                // pms_TJob, so both properties read and change one relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_TJob_File_pms_TJob", "pms_TJob");
            }
            set
            {
                // A null reference is ignored; a non-null one replaces the manager's reference for
                // this association through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TJob>("ShipManager.FK_pms_TJob_File_pms_TJob", "pms_TJob", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_File_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Reads the C_ChangeInfo at the end of the association named in the attribute; it
                // is null when none is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_File_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_File_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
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
                // Shares its association with C_ChangeInfo, so a change through either property
                // shows in the other.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_File_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // As with the other reference setters, null leaves the current reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TJob_File_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_File__FileInfo1", "pms_FileLibInfo")]
        public pms_FileLibInfo pms_FileLibInfo
        {
            get
            {
                // The association name differs from the property name, so the string here must
                // match the model's association and not the property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TJob_File__FileInfo1", "pms_FileLibInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TJob_File__FileInfo1", "pms_FileLibInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_FileLibInfo> pms_FileLibInfoReference
        {
            get
            {
                // The same relationship state as pms_FileLibInfo, exposed as an EntityReference
                // for loading or for key access.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TJob_File__FileInfo1", "pms_FileLibInfo");
            }
            set
            {
                // Null is ignored, so this setter cannot detach the reference; clearing the link
                // goes through pms_FileLibInfo's setter with null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TJob_File__FileInfo1", "pms_FileLibInfo", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
