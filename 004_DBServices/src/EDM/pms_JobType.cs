/*
 * Defines the pms_JobType entity of the ShipManager model, which carries a required Name and
 * IsReplacement flag alongside the key, IDOuter and IdChangeInfo. Scalar writes go through the
 * same hook-and-report sequence as the other EntityObject classes here, so the change tracker and
 * property-change listeners observe each assignment. Two collection properties expose the pms_Job
 * and pms_TJob entities related to a type, and a reference property reaches its C_ChangeInfo. All
 * three resolve through the RelationshipManager on each access instead of caching anything.
 */
#pragma warning disable 1591

using System;

namespace DBServices.EDM
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_JobType")]
    [global::System.Serializable()]
    public partial class pms_JobType : global::System.Data.Objects.DataClasses.EntityObject, DBServices.EDM.IC_EntityWithChangeInfo, DBServices.EDM.IC_LogRecordWithChangeInfo
    {    
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_JobType object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        /// <param name="isReplacement">Initial value of the IsReplacement property.</param>
        public static pms_JobType Createpms_JobType(global::System.Int32 id, global::System.String name, global::System.Int32 idChangeInfo, global::System.Boolean isReplacement)
        {
            // Needs all four non-nullable values, and IDOuter stays null. Name goes through its
            // setter, so a null name makes SetValidValue throw; Createpms_JobType(0, null, 3,
            // false) therefore fails before any object is returned.
            pms_JobType pms_JobType = new pms_JobType();
            pms_JobType.Id = id;
            pms_JobType.Name = name;
            pms_JobType.IdChangeInfo = idChangeInfo;
            pms_JobType.IsReplacement = isReplacement;
            return pms_JobType;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Guarded key setter: only a different Id triggers hooks and notifications, so no
                // key edit is reported on an entity the context already tracks.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // OnNameChanging receives the raw value before validation, so an implementation
                // can see a null even though SetValidValue rejects it next.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument makes Name non-nullable. A null throws here after
                // ReportPropertyChanging has already run, leaving _Name unchanged and skipping
                // ReportPropertyChanged. An empty string is not null and passes.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                // Optional IDOuter; null and any Int32 are stored unchanged.
                OnIDOuterChanging(value);
                ReportPropertyChanging("IDOuter");
                _IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private Nullable<global::System.Int32> _IDOuter;
        partial void OnIDOuterChanging(Nullable<global::System.Int32> value);
        partial void OnIDOuterChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                // No equality check, so even an unchanged IdChangeInfo is reported on each
                // assignment.
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsReplacement
        {
            get
            {
                return _IsReplacement;
            }
            set
            {
                // IsReplacement is a plain non-nullable bool and is false when built without the
                // factory. Like the other non-key setters, it is reported on every write.
                OnIsReplacementChanging(value);
                ReportPropertyChanging("IsReplacement");
                _IsReplacement = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsReplacement");
                OnIsReplacementChanged();
            }
        }
        private global::System.Boolean _IsReplacement;
        partial void OnIsReplacementChanging(global::System.Boolean value);
        partial void OnIsReplacementChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_pms_JobType", "pms_Job")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<DBServices.EDM.pms_Job> pms_Jobs
        {
            get
            {
                // Live collection of pms_Job entities related through FK_pms_Job_pms_JobType. Add
                // or remove jobs on it, because the setter only installs a non-null collection and
                // cannot clear one.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_Job>("ShipManager.FK_pms_Job_pms_JobType", "pms_Job");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_Job>("ShipManager.FK_pms_Job_pms_JobType", "pms_Job", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJob_pms_JobType", "pms_TJob")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<DBServices.EDM.pms_TJob> pms_TJobs
        {
            get
            {
                // Same shape for pms_TJob through FK_pms_TJob_pms_JobType. The two collections
                // belong to separate relationships, and changes to one do not alter the other.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_TJob>("ShipManager.FK_pms_TJob_pms_JobType", "pms_TJob");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_TJob>("ShipManager.FK_pms_TJob_pms_JobType", "pms_TJob", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobType_pms_ChangeInfo1", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public DBServices.EDM.C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // The reference lookup uses FK_pms_JobType_pms_ChangeInfo1. This string also
                // appears in the setter and in both accessors of C_ChangeInfoReference, so
                // renaming the model relationship means changing all four occurrences.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobType_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobType_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobType_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // Ignores null; otherwise it hooks the given EntityReference into this entity's
                // relationship manager.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobType_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
#pragma warning restore 1591
