/*
 * Represents one link between a pms_SpareLib row and a pms_FileLibInfo row as an Entity Framework
 * EntityObject, with the spare-lib id, file-info id and change-info id all held as required
 * integers. Its scalar setters follow the same sequence as in pms_SpareLib: hook,
 * ReportPropertyChanging, write, ReportPropertyChanged, hook. That sequence is how the change
 * tracker sees each edit. The pms_SpareLib navigation is the opposite end of
 * pms_SpareLib.pms_SpareLib_Files, and like the other navigations it defers to the
 * RelationshipManager by association and role name.
 */
#pragma warning disable 1591

namespace DBServices.EDM
{
    #region Сущности

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityType(NamespaceName="ShipManager", Name="pms_SpareLib_File")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class pms_SpareLib_File : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new pms_SpareLib_File object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idSpareLib">Initial value of the IdSpareLib property.</param>
        /// <param name="idFileInfo">Initial value of the IdFileInfo property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_SpareLib_File Createpms_SpareLib_File(global::System.Int32 id, global::System.Int32 idSpareLib, global::System.Int32 idFileInfo, global::System.Int32 idChangeInfo)
        {
            // Produces a detached instance. Attaching or adding it to a context is the caller's
            // job.
            pms_SpareLib_File pms_SpareLib_File = new pms_SpareLib_File();
            // For id = 0 the Id setter finds the field already 0 and does nothing, so the entity
            // keeps key 0.
            pms_SpareLib_File.Id = id;
            // IdSpareLib and IdFileInfo are stored as given. Nothing here checks that the
            // referenced spare or file exists.
            pms_SpareLib_File.IdSpareLib = idSpareLib;
            pms_SpareLib_File.IdFileInfo = idFileInfo;
            pms_SpareLib_File.IdChangeInfo = idChangeInfo;
            // All four properties are non-nullable integers, so the factory fully initializes the
            // scalar part of the entity.
            return pms_SpareLib_File;
        }
        #region Простые свойства
    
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
                // Same-value writes to the key are skipped, which keeps them away from Entity
                // Framework's refusal to change keys on tracked entities.
                if (_Id != value)
                {
                    // The partial hook runs first. If an implementation throws, no report fires
                    // and the field keeps its value.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // SetValidValue returns an Int32 unchanged; the report calls around it are
                    // what matter for tracking.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Zero until set; this is why an initial id of 0 bypasses the setter body.
        /// </summary>
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdSpareLib
        {
            get
            {
                return _IdSpareLib;
            }
            set
            {
                OnIdSpareLibChanging(value);
                ReportPropertyChanging("IdSpareLib");
                // No equality check here: re-assigning the same IdSpareLib still reports a change.
                // Nothing syncs this value with the pms_SpareLib navigation.
                _IdSpareLib = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareLib");
                OnIdSpareLibChanged();
            }
        }
        /// <summary>
        /// Holds the spare-lib id as a plain number. Loading the related entity is done through
        /// pms_SpareLibReference, not through this field.
        /// </summary>
        private global::System.Int32 _IdSpareLib;
        partial void OnIdSpareLibChanging(global::System.Int32 value);
        partial void OnIdSpareLibChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdFileInfo
        {
            get
            {
                return _IdFileInfo;
            }
            set
            {
                OnIdFileInfoChanging(value);
                ReportPropertyChanging("IdFileInfo");
                // Any integer is accepted for the file-info id; the relationship to
                // pms_FileLibInfo goes through its own navigation.
                _IdFileInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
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
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // ReportPropertyChanging before and ReportPropertyChanged after the write must
                // stay paired, or the tracker throws InvalidOperationException.
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private global::System.Int32 _IdChangeInfo;
        partial void OnIdChangeInfoChanging(global::System.Int32 value);
        partial void OnIdChangeInfoChanged();

        #endregion

        #region Навигация

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_Spare_File")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_Spare_File> pms_Spare_Files
        {
            get
            {
                // pms_Spare_File rows that point at this link through
                // FK_pms_Spare_File_pms_CatalogueSpare_File. The collection belongs to the
                // RelationshipManager.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_Spare_File");
            }
            set
            {
                // Only a non-null collection is wired in, which lets DataContract deserialization
                // restore it without a null clearing relationships.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_Spare_File", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public pms_SpareLib pms_SpareLib
        {
            get
            {
                // This is the same association that pms_SpareLib.pms_SpareLib_Files uses. Reading
                // it gives the owning spare, or null when none is present in the reference.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib").Value;
            }
            // Assigning a spare moves this file link to it, and the tracker updates both spares'
            // pms_SpareLib_Files collections. Assigning null detaches it.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<pms_SpareLib> pms_SpareLibReference
        {
            get
            {
                // Exposes the reference so callers can Load the owning spare explicitly or check
                // IsLoaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib");
            }
            set
            {
                // Null is skipped, so a deserializer passing no reference leaves the existing one
                // alone.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TSpare_File_pms_ChangeInfo1", "C_ChangeInfo")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Change-info entity on FK_pms_TSpare_File_pms_ChangeInfo1. The role string must
                // match the model's end name exactly.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TSpare_File_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TSpare_File_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // Reference object for the change-info association, hidden from property grids by
                // Browsable(false).
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TSpare_File_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // Ignores null, as the other reference setters do.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_TSpare_File_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TSpare_File__FileInfo1", "pms_FileLibInfo")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public pms_FileLibInfo pms_FileLibInfo
        {
            get
            {
                // The file-info entity on FK_pms_TSpare_File__FileInfo1. Value is null when no
                // related entity is present.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TSpare_File__FileInfo1", "pms_FileLibInfo").Value;
            }
            // Setting this changes the relationship in the tracker; IdFileInfo itself is not
            // written here.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TSpare_File__FileInfo1", "pms_FileLibInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<pms_FileLibInfo> pms_FileLibInfoReference
        {
            get
            {
                // Returns the reference for the file-info association, for explicit Load or
                // IsLoaded checks.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TSpare_File__FileInfo1", "pms_FileLibInfo");
            }
            set
            {
                // A null reference is skipped rather than handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TSpare_File__FileInfo1", "pms_FileLibInfo", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}

#pragma warning restore 1591
