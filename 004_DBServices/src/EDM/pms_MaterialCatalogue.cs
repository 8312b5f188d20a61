/*
 * Maps the material catalogue entity of the ShipManager model onto Entity Framework's object
 * tracking. Scalar properties keep their values in private fields and report each write to the
 * context through paired changing and changed calls. Navigation properties hold no state of their
 * own. They resolve the related sections and the change info record through the relationship
 * manager by association name, and changes made through one side are visible through the other.
 * The factory fills the three non-nullable values; IdChangeInfo itself is declared in the partial
 * file. DataContract with IsReference=true lets serializers keep shared or circular object
 * references intact.
 */
namespace DBServices.EDM
{
    #region Entity Classes

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_MaterialCatalogue")]
    public partial class pms_MaterialCatalogue : global::System.Data.Objects.DataClasses.EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_MaterialCatalogue object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_MaterialCatalogue Createpms_MaterialCatalogue(global::System.Int32 id, global::System.String name, global::System.Int32 idChangeInfo)
        {
            // The values go through the property setters rather than the fields, so each one is
            // validated and raises change notifications. Description and IDOuter are left null.
            pms_MaterialCatalogue pms_MaterialCatalogue = new pms_MaterialCatalogue();
            pms_MaterialCatalogue.Id = id;
            pms_MaterialCatalogue.Name = name;
            pms_MaterialCatalogue.IdChangeInfo = idChangeInfo;
            return pms_MaterialCatalogue;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Equal values are skipped, so assigning Id = 5 when it is already 5 raises
                // nothing. The other setters in this class report a change even for an unchanged
                // value.
                if (_Id != value)
                {
                    // Changing must come before the write and changed after it. The first call
                    // lets the context capture the original value; the second marks the property
                    // as modified.
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The false flag matches IsNullable=false on the attribute, so a null name is
                // rejected instead of being stored.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                // The true flag allows null here, matching the attribute's IsNullable=true, so
                // clearing the description is a valid write.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Int32> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                ReportPropertyChanging("IDOuter");
                // Null is an accepted value, as the nullable type and IsNullable=true on the
                // attribute both allow.
                _IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private global::System.Nullable<global::System.Int32> _IDOuter;
    
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogueSection")]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::DBServices.EDM.pms_MaterialCatalogueSection> pms_MaterialCatalogueSections
        {
            get
            {
                // Nothing is cached in the entity. Each read asks the relationship manager for the
                // collection by the qualified association name and the target role name, so both
                // strings must match the model exactly or the lookup fails.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::DBServices.EDM.pms_MaterialCatalogueSection>("ShipManager.FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogueSection");
            }
            set
            {
                // A null assignment is ignored and leaves the current collection in place. A
                // non-null collection is passed to InitializeRelatedCollection to become this
                // entity's end of the association.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::DBServices.EDM.pms_MaterialCatalogueSection>("ShipManager.FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogueSection", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_MaterialCatalogue_pms_ChangeInfo1", "C_ChangeInfo")]
        public global::DBServices.EDM.C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Returns the Value of the underlying reference. It is null when no related change
                // info entity is attached or loaded into the context.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogue_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            // Setting Value to null here clears the link. This differs from the reference property
            // below, whose setter ignores null.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogue_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::DBServices.EDM.C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // Returns the same reference object that C_ChangeInfo reads through, so callers
                // can inspect or load the related entity directly. Browsable(false) keeps it out
                // of designer property grids.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogue_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // As with the sections collection, null is ignored, and a non-null reference is
                // taken over as this entity's end of the association.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogue_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }

        #endregion
    }
    
    #endregion
}
