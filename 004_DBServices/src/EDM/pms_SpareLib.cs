#pragma warning disable 1591

using System;

namespace DBServices.EDM
{
    #region Сущности

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityType(NamespaceName="ShipManager", Name="pms_SpareLib")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class pms_SpareLib : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new pms_SpareLib object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="catalogueNumber">Initial value of the CatalogueNumber property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="parameters">Initial value of the Parameters property.</param>
        /// <param name="unit">Initial value of the Unit property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        public static pms_SpareLib Createpms_SpareLib(global::System.Int32 id, global::System.String catalogueNumber, global::System.String name, global::System.String parameters, global::System.Int32 unit, global::System.Int32 idChangeInfo, global::System.Boolean isActive)
        {
            // Builds a detached entity. Nothing here attaches it to a context, so it is only
            // tracked once a caller adds or attaches it.
            pms_SpareLib pms_SpareLib = new pms_SpareLib();
            // This goes through the Id setter, which skips its body when the value equals the
            // field. For id = 0 the field is already 0, so no hooks or change reports run and Id
            // simply stays 0.
            pms_SpareLib.Id = id;
            // The three string setters validate with isNullable false. Passing null for
            // catalogueNumber, name or parameters therefore throws here, and the factory never
            // returns an object.
            pms_SpareLib.CatalogueNumber = catalogueNumber;
            pms_SpareLib.Name = name;
            pms_SpareLib.Parameters = parameters;
            // Unit and idChangeInfo are stored exactly as given. No range or existence check
            // happens at this level.
            pms_SpareLib.Unit = unit;
            pms_SpareLib.IdChangeInfo = idChangeInfo;
            pms_SpareLib.IsActive = isActive;
            // AdditionalInfo, IdMCatalogSection, IDLib, Ref1C and IdManufacturerCatalog stay null,
            // and IsCritical stays false, until the caller sets them.
            return pms_SpareLib;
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
                // Only a different value reaches the hooks and change reports, so re-assigning the
                // current key is a no-op. Entity Framework rejects key changes on an entity it is
                // tracking, so this check keeps same-value writes away from that rejection.
                if (_Id != value)
                {
                    // The partial hook runs before any notification. An implementation that throws
                    // leaves both the field and the change tracker untouched. With no implementing
                    // declaration, the call is omitted entirely.
                    OnIdChanging(value);
                    // ReportPropertyChanging must come before the write so the tracker can record
                    // the original value before it is overwritten.
                    ReportPropertyChanging("Id");
                    // For Int32, SetValidValue returns its argument unchanged. The call keeps the
                    // same shape as the validating string setters.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // ReportPropertyChanged after the write marks the property modified and raises
                    // PropertyChanged. Calling it without a preceding ReportPropertyChanging makes
                    // the tracker throw InvalidOperationException, so the two calls must stay
                    // paired and in this order.
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Starts at 0. That is why a first assignment of 0 is skipped by the equality check above.
        /// </summary>
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CatalogueNumber
        {
            get
            {
                return _CatalogueNumber;
            }
            // Unlike Id, this setter has no equality check. Assigning the same string again still
            // runs both hooks and both reports.
            set
            {
                OnCatalogueNumberChanging(value);
                ReportPropertyChanging("CatalogueNumber");
                // With isNullable false, SetValidValue throws ConstraintException for null.
                // ReportPropertyChanging has already fired by that point, but the field keeps its
                // previous value.
                _CatalogueNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CatalogueNumber");
                OnCatalogueNumberChanged();
            }
        }
        private global::System.String _CatalogueNumber;
        partial void OnCatalogueNumberChanging(global::System.String value);
        partial void OnCatalogueNumberChanged();
    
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
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The same rule applies as for CatalogueNumber: only null is rejected, so an empty
                // string is stored as it is.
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Parameters
        {
            get
            {
                return _Parameters;
            }
            set
            {
                OnParametersChanging(value);
                ReportPropertyChanging("Parameters");
                // Parameters is required as well. A caller with nothing to record must pass a
                // string, for example an empty one, rather than null.
                _Parameters = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Parameters");
                OnParametersChanged();
            }
        }
        private global::System.String _Parameters;
        partial void OnParametersChanging(global::System.String value);
        partial void OnParametersChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Unit
        {
            get
            {
                return _Unit;
            }
            set
            {
                OnUnitChanging(value);
                ReportPropertyChanging("Unit");
                // Unit is a plain Int32 with no range check here. Zero, negative and any other
                // values are stored as given.
                _Unit = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Unit");
                OnUnitChanged();
            }
        }
        private global::System.Int32 _Unit;
        partial void OnUnitChanging(global::System.Int32 value);
        partial void OnUnitChanged();
    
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
                // isNullable true lets null through. Assigning null clears the column when the
                // context saves.
                _AdditionalInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AdditionalInfo");
                OnAdditionalInfoChanged();
            }
        }
        private global::System.String _AdditionalInfo;
        partial void OnAdditionalInfoChanging(global::System.String value);
        partial void OnAdditionalInfoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IdMCatalogSection
        {
            get
            {
                return _IdMCatalogSection;
            }
            set
            {
                OnIdMCatalogSectionChanging(value);
                ReportPropertyChanging("IdMCatalogSection");
                // The Nullable<Int32> overload passes null through unchanged. A null here leaves
                // the column without a value instead of failing.
                _IdMCatalogSection = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdMCatalogSection");
                OnIdMCatalogSectionChanged();
            }
        }
        private Nullable<global::System.Int32> _IdMCatalogSection;
        partial void OnIdMCatalogSectionChanging(Nullable<global::System.Int32> value);
        partial void OnIdMCatalogSectionChanged();
    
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
                // Required integer that the factory always sets. As with Unit, any value is
                // accepted at this level.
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
        public Nullable<global::System.Int32> IDLib
        {
            get
            {
                return _IDLib;
            }
            set
            {
                OnIDLibChanging(value);
                ReportPropertyChanging("IDLib");
                // Nullable, like IdMCatalogSection. Null is stored without complaint.
                _IDLib = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDLib");
                OnIDLibChanged();
            }
        }
        private Nullable<global::System.Int32> _IDLib;
        partial void OnIDLibChanging(Nullable<global::System.Int32> value);
        partial void OnIDLibChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                OnIsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                // A Boolean cannot be null, so SetValidValue only hands the value back.
                _IsActive = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
                OnIsActiveChanged();
            }
        }
        private global::System.Boolean _IsActive;
        partial void OnIsActiveChanging(global::System.Boolean value);
        partial void OnIsActiveChanged();
    
        /// <summary>
        /// Critical spare (pms_SpareLib.IsCritical, added by the schema migration v27 with default 0).
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsCritical
        {
            get
            {
                return _IsCritical;
            }
            set
            {
                // This setter calls no OnIsCriticalChanging/OnIsCriticalChanged partial hooks,
                // unlike the other scalars. Partial-class code therefore cannot intercept it
                // through hooks; only the two reports and the write run.
                ReportPropertyChanging("IsCritical");
                _IsCritical = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCritical");
            }
        }
        /// <summary>
        /// Defaults to false, and the factory leaves it there.
        /// </summary>
        private global::System.Boolean _IsCritical;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Ref1C
        {
            get
            {
                return _Ref1C;
            }
            set
            {
                OnRef1CChanging(value);
                ReportPropertyChanging("Ref1C");
                // Nullable string: null is accepted, and nothing here constrains its length or
                // format.
                _Ref1C = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Ref1C");
                OnRef1CChanged();
            }
        }
        private global::System.String _Ref1C;
        partial void OnRef1CChanging(global::System.String value);
        partial void OnRef1CChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IdManufacturerCatalog
        {
            get
            {
                return _IdManufacturerCatalog;
            }
            set
            {
                OnIdManufacturerCatalogChanging(value);
                ReportPropertyChanging("IdManufacturerCatalog");
                // Nullable integer handled like IDLib. Null is a valid stored value.
                _IdManufacturerCatalog = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdManufacturerCatalog");
                OnIdManufacturerCatalogChanged();
            }
        }
        private Nullable<global::System.Int32> _IdManufacturerCatalog;
        partial void OnIdManufacturerCatalogChanging(Nullable<global::System.Int32> value);
        partial void OnIdManufacturerCatalogChanged();

        #endregion

        #region Навигация

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_MaterialCatalogueSection")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public pms_MaterialCatalogueSection pms_MaterialCatalogueSection
        {
            // Value is the single related section held by the EntityReference for this
            // association. It is null when no related entity is present in that reference.
            get
            {
                // The association and role strings must match the ShipManager model exactly. A
                // typo still compiles but fails when the RelationshipManager looks the names up.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_MaterialCatalogueSection>("ShipManager.FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_MaterialCatalogueSection").Value;
            }
            // Assigning Value links this spare to the given section, and assigning null unlinks
            // it. The tracker keeps the other end of the relationship in step.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_MaterialCatalogueSection>("ShipManager.FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_MaterialCatalogueSection").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<pms_MaterialCatalogueSection> pms_MaterialCatalogueSectionReference
        {
            // Exposes the EntityReference itself, so callers can call Load or check IsLoaded
            // before reading the section through the property above.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_MaterialCatalogueSection>("ShipManager.FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_MaterialCatalogueSection");
            }
            set
            {
                // Null is skipped. InitializeRelatedReference wires in a reference object supplied
                // from outside, such as one rebuilt by DataContract deserialization, which needs
                // this public setter.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_MaterialCatalogueSection>("ShipManager.FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_MaterialCatalogueSection", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib_File")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_SpareLib_File> pms_SpareLib_Files
        {
            // Same association as pms_SpareLib_File.pms_SpareLib, seen from this end. Adding a
            // file here sets that file's pms_SpareLib, and setting the file's pms_SpareLib adds it
            // here.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareLib_File>("ShipManager.FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib_File");
            }
            set
            {
                // The setter exists for deserialization. A null value is ignored rather than
                // clearing the related files.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareLib_File>("ShipManager.FK_pms_CatalogueSpare_File_pms_CatalogueSpare", "pms_SpareLib_File", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Spare_pms_SpareLib", "pms_Spare_Ship")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_Spare_Ship> pms_Spare_Ships
        {
            // XmlIgnore and SoapIgnore keep this collection out of XML and SOAP serialization,
            // while DataMember keeps it in DataContract serialization. IsReference=true on the
            // class lets cycles back to this spare be written as references instead of recursing.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Spare_Ship>("ShipManager.FK_pms_Spare_pms_SpareLib", "pms_Spare_Ship");
            }
            set
            {
                // As with the files collection, only a non-null collection is wired in, and null
                // leaves the current one in place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Spare_Ship>("ShipManager.FK_pms_Spare_pms_SpareLib", "pms_Spare_Ship", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_StoreItem_pms_SpareLib", "pms_StoreItem")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_StoreItem> pms_StoreItems
        {
            get
            {
                // Store items related through FK_pms_StoreItem_pms_SpareLib. The collection is
                // owned by the RelationshipManager, so adding or removing items changes
                // relationships, not a local list.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_SpareLib", "pms_StoreItem");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_SpareLib", "pms_StoreItem", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_TObject_Spare")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_TObject_Spare> pms_TObject_Spares
        {
            get
            {
                // The role name pms_TObject_Spare must match the model's end name for this
                // association, as with every other lookup string here.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject_Spare>("ShipManager.FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_TObject_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject_Spare>("ShipManager.FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_TObject_Spare", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJobSpare_pms_CatalogueSpare", "pms_TJob_Spare")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_TJob_Spare> pms_TJob_Spares
        {
            get
            {
                // Job-spare rows linked through FK_pms_TJobSpare_pms_CatalogueSpare are exposed
                // the same way as the other collections.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob_Spare>("ShipManager.FK_pms_TJobSpare_pms_CatalogueSpare", "pms_TJob_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob_Spare>("ShipManager.FK_pms_TJobSpare_pms_CatalogueSpare", "pms_TJob_Spare", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib_OldCopy")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<pms_SpareLib_OldCopy> pms_SpareLib_OldCopies
        {
            get
            {
                // Related pms_SpareLib_OldCopy rows. Removing one from this collection detaches
                // the relationship in the tracker; it does not delete the row by itself.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareLib_OldCopy>("ShipManager.FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib_OldCopy");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareLib_OldCopy>("ShipManager.FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib_OldCopy", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CatalogueSpare_pms_ChangeInfo", "C_ChangeInfo")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Reads the change-info entity on the required-side reference. It is null until
                // that entity is present, even though IdChangeInfo always holds a number.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CatalogueSpare_pms_ChangeInfo", "C_ChangeInfo").Value;
            }
            // Assigning null removes the link in the tracker. The IdChangeInfo column itself is
            // non-nullable, so saving then depends on how the model maps this association.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CatalogueSpare_pms_ChangeInfo", "C_ChangeInfo").Value = value;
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
                // Returns the reference object for FK_pms_CatalogueSpare_pms_ChangeInfo, through
                // which callers can Load the change info explicitly.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CatalogueSpare_pms_ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // Ignores null, for the same deserialization reason as the other reference
                // setters.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CatalogueSpare_pms_ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareLib_pms_SpareManufacturerCatalog", "pms_SpareManufacturerCatalog")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public pms_SpareManufacturerCatalog pms_SpareManufacturerCatalog
        {
            get
            {
                // The manufacturer catalogue entry linked through
                // FK_pms_SpareLib_pms_SpareManufacturerCatalog. Value is null when none is
                // present.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareManufacturerCatalog>("ShipManager.FK_pms_SpareLib_pms_SpareManufacturerCatalog", "pms_SpareManufacturerCatalog").Value;
            }
            // Setting this navigation changes the relationship, not IdManufacturerCatalog
            // directly.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareManufacturerCatalog>("ShipManager.FK_pms_SpareLib_pms_SpareManufacturerCatalog", "pms_SpareManufacturerCatalog").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<pms_SpareManufacturerCatalog> pms_SpareManufacturerCatalogReference
        {
            get
            {
                // Reference object for the manufacturer catalogue association, marked
                // non-browsable so property grids show only the entity property above.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareManufacturerCatalog>("ShipManager.FK_pms_SpareLib_pms_SpareManufacturerCatalog", "pms_SpareManufacturerCatalog");
            }
            set
            {
                // A null reference is skipped rather than passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareManufacturerCatalog>("ShipManager.FK_pms_SpareLib_pms_SpareManufacturerCatalog", "pms_SpareManufacturerCatalog", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}

#pragma warning restore 1591
