/*
 * Defines the pms_JobPlan entity of the ShipManager model on the Entity Framework's EntityObject
 * base. Every scalar write follows the same sequence: an optional partial Changing hook,
 * ReportPropertyChanging, StructuralObject.SetValidValue, ReportPropertyChanged, then an optional
 * Changed hook. That sequence lets the context's change tracker and any PropertyChanging or
 * PropertyChanged listeners see each edit. Navigation properties keep no state of their own; each
 * access asks the RelationshipManager for the reference or collection named by a relationship
 * string and role. DataContract with reference preservation handles cycles between related
 * entities, while XML and SOAP serialization skip the navigation members.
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
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_JobPlan")]
    [global::System.Serializable()]
    public partial class pms_JobPlan : global::System.Data.Objects.DataClasses.EntityObject, DBServices.EDM.IC_EntityWithChangeInfo, DBServices.EDM.IC_LogRecordWithChangeInfo
    {    
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_JobPlan object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idJob">Initial value of the IdJob property.</param>
        /// <param name="planDate">Initial value of the PlanDate property.</param>
        /// <param name="result">Initial value of the Result property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_JobPlan Createpms_JobPlan(global::System.Int32 id, global::System.Int32 idJob, global::System.DateTime planDate, global::System.Int32 result, global::System.Int32 idChangeInfo)
        {
            // Builds a detached entity with only the non-nullable columns filled; IdResponsible,
            // IDOuter, IdJobOrderItem and AdditionalInfo stay null and no navigation is set. For
            // example, Createpms_JobPlan(0, 5, someDate, 0, 12) yields IdJob 5 and IdChangeInfo
            // 12, with the rest at their defaults. The object belongs to no context until the
            // caller adds or attaches it.
            pms_JobPlan pms_JobPlan = new pms_JobPlan();
            // Values go through the public setters rather than the fields, so any implemented
            // partial hooks run during creation too.
            pms_JobPlan.Id = id;
            pms_JobPlan.IdJob = idJob;
            pms_JobPlan.PlanDate = planDate;
            pms_JobPlan.Result = result;
            pms_JobPlan.IdChangeInfo = idChangeInfo;
            return pms_JobPlan;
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
                // Only the key setter compares first, so re-assigning the current Id does nothing
                // and reports nothing. The Entity Framework rejects edits to the key of an entity
                // it already tracks, and this check lets code assign an unchanged key without
                // reporting one.
                if (_Id != value)
                {
                    // The Changing hook runs before anything is reported or stored, so an
                    // implementation that throws leaves both the field and the tracker untouched.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // SetValidValue is the framework's validation step for scalar values before
                    // storage; the Int32 overload has no null case to reject.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // Reported only after the field holds the new value, so the tracker and
                    // PropertyChanged listeners read the updated Id.
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing store for the key; it reads as 0 until assigned.
        /// </summary>
        private global::System.Int32 _Id;
        /// <summary>
        /// A partial hook with no body anywhere in the class is removed by the compiler along with
        /// its calls. It therefore costs nothing unless another part of this partial class
        /// implements it.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdJob
        {
            get
            {
                return _IdJob;
            }
            set
            {
                // Unlike Id, this setter has no equality check. Assigning the same IdJob still
                // runs both hooks and reports a change, which the tracker may treat as a
                // modification.
                OnIdJobChanging(value);
                ReportPropertyChanging("IdJob");
                _IdJob = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJob");
                OnIdJobChanged();
            }
        }
        private global::System.Int32 _IdJob;
        partial void OnIdJobChanging(global::System.Int32 value);
        partial void OnIdJobChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime PlanDate
        {
            get
            {
                return _PlanDate;
            }
            set
            {
                OnPlanDateChanging(value);
                ReportPropertyChanging("PlanDate");
                // PlanDate is non-nullable, so an entity built without the factory and never
                // assigned keeps default(DateTime).
                _PlanDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PlanDate");
                OnPlanDateChanged();
            }
        }
        private global::System.DateTime _PlanDate;
        partial void OnPlanDateChanging(global::System.DateTime value);
        partial void OnPlanDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Result
        {
            get
            {
                return _Result;
            }
            set
            {
                // Result accepts any Int32, because nothing in this setter limits it to particular
                // codes; any such check belongs in OnResultChanging.
                OnResultChanging(value);
                ReportPropertyChanging("Result");
                _Result = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Result");
                OnResultChanged();
            }
        }
        private global::System.Int32 _Result;
        partial void OnResultChanging(global::System.Int32 value);
        partial void OnResultChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IdResponsible
        {
            get
            {
                return _IdResponsible;
            }
            set
            {
                // IdResponsible is optional: null passes through SetValidValue and is stored as
                // is, matching IsNullable=true.
                OnIdResponsibleChanging(value);
                ReportPropertyChanging("IdResponsible");
                _IdResponsible = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdResponsible");
                OnIdResponsibleChanged();
            }
        }
        private Nullable<global::System.Int32> _IdResponsible;
        partial void OnIdResponsibleChanging(Nullable<global::System.Int32> value);
        partial void OnIdResponsibleChanged();
    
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
                // IDOuter takes null or any Int32 and is reported like the other scalars.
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
                // IdChangeInfo is required by the factory but, like IdJob, has no equality check,
                // so every assignment is reported even when the value is unchanged.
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IdJobOrderItem
        {
            get
            {
                return _IdJobOrderItem;
            }
            set
            {
                // IdJobOrderItem is nullable, so a plan can exist without an order item. The
                // pms_JobOrderItem navigation property reads its entity through the relationship
                // manager, not from this field.
                OnIdJobOrderItemChanging(value);
                ReportPropertyChanging("IdJobOrderItem");
                _IdJobOrderItem = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobOrderItem");
                OnIdJobOrderItemChanged();
            }
        }
        private Nullable<global::System.Int32> _IdJobOrderItem;
        partial void OnIdJobOrderItemChanging(Nullable<global::System.Int32> value);
        partial void OnIdJobOrderItemChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AdditionalInfo
        {
            get
            {
                return _AdditionalInfo;
            }
            set
            {
                OnAdditionalInfoChanging(value);
                ReportPropertyChanging("AdditionalInfo");
                // The true argument lets SetValidValue accept a null string, so AdditionalInfo may
                // be cleared. Passing false, as pms_JobType.Name does, makes a null raise an error
                // instead.
                _AdditionalInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AdditionalInfo");
                OnAdditionalInfoChanged();
            }
        }
        private global::System.String _AdditionalInfo;
        partial void OnAdditionalInfoChanging(global::System.String value);
        partial void OnAdditionalInfoChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPlan__Person", "C_Person")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public DBServices.EDM.C_Person C_Person
        {
            get
            {
                // Looks up the reference by its fully qualified relationship name and target role
                // on every call. Value is null when no person is related or the related entity is
                // not loaded into the context.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_Person>("ShipManager.FK_pms_JobPlan__Person", "C_Person").Value;
            }
            // Assigning through Value relates this plan to the given person, and assigning null
            // removes the relation.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_Person>("ShipManager.FK_pms_JobPlan__Person", "C_Person").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.C_Person> C_PersonReference
        {
            get
            {
                // Exposes the EntityReference object itself, which callers need to load the person
                // on demand or to read its EntityKey without loading it. Browsable(false) keeps it
                // out of property grids.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_Person>("ShipManager.FK_pms_JobPlan__Person", "C_Person");
            }
            set
            {
                // A null assignment is ignored, so this setter can never detach the reference. A
                // non-null one is wired in with InitializeRelatedReference, which reconnects a
                // reference rebuilt by DataContract deserialization (it is a DataMember) to this
                // entity.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_Person>("ShipManager.FK_pms_JobPlan__Person", "C_Person", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPlan_pms_Job", "pms_Job")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public DBServices.EDM.pms_Job pms_Job
        {
            get
            {
                // Same lookup pattern as C_Person, for the related pms_Job through
                // FK_pms_JobPlan_pms_Job.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPlan_pms_Job", "pms_Job").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPlan_pms_Job", "pms_Job").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.pms_Job> pms_JobReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPlan_pms_Job", "pms_Job");
            }
            set
            {
                // Same null guard as the other reference setters: only a non-null EntityReference
                // is installed.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPlan_pms_Job", "pms_Job", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobHistoryRecord")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<DBServices.EDM.pms_JobHistoryRecord> pms_JobHistoryRecords
        {
            get
            {
                // Returns the live collection of history records related to this plan. Add or
                // remove items on it rather than replacing it, because the setter only installs a
                // non-null collection through InitializeRelatedCollection and never clears one.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobHistoryRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_pms_JobPlan", "pms_JobHistoryRecord", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_StoreReserveForJobPlan")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<DBServices.EDM.pms_StoreReserveForJobPlan> pms_StoreReserveForJobPlans
        {
            get
            {
                // Store reservations for this plan are exposed the same way; the collection holds
                // only what the context has loaded or attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_StoreReserveForJobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_StoreReserveForJobPlan");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_StoreReserveForJobPlan>("ShipManager.FK_pms_StoreReserveForJobPlan_pms_JobPlan", "pms_StoreReserveForJobPlan", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPlan_pms_ChangeInfo1", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public DBServices.EDM.C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // The relationship name must match the model exactly, trailing 1 included. The
                // same string appears in the setter and in C_ChangeInfoReference, so a mismatch
                // compiles but fails when the property is first used.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPlan_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPlan_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPlan_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPlan_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPlan_pms_JobOrderItem", "pms_JobOrderItem")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public DBServices.EDM.pms_JobOrderItem pms_JobOrderItem
        {
            get
            {
                // Optional order item link; Value is null whenever no order item is related or
                // loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_JobOrderItem>("ShipManager.FK_pms_JobPlan_pms_JobOrderItem", "pms_JobOrderItem").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_JobOrderItem>("ShipManager.FK_pms_JobPlan_pms_JobOrderItem", "pms_JobOrderItem").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.pms_JobOrderItem> pms_JobOrderItemReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_JobOrderItem>("ShipManager.FK_pms_JobPlan_pms_JobOrderItem", "pms_JobOrderItem");
            }
            set
            {
                // Like the other reference setters, this ignores null and otherwise initializes
                // the reference for FK_pms_JobPlan_pms_JobOrderItem.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_JobOrderItem>("ShipManager.FK_pms_JobPlan_pms_JobOrderItem", "pms_JobOrderItem", value);
                }
            }
        }
    
        #endregion

    }

    #endregion

    
}
#pragma warning restore 1591
