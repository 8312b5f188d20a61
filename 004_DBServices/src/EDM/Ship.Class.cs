/*
 * Maps one ship record of the UsualEntity model onto a change-tracked Entity Framework object.
 * Scalar properties keep their values in private fields and wrap each write in
 * ReportPropertyChanging and ReportPropertyChanged, so an attached object context sees the edit;
 * non-nullable strings are checked as they are written. Navigation properties hold no state of
 * their own. Each one asks the entity's RelationshipManager for the reference or collection named
 * by an association string and role. As a result, C_ShipType and C_ShipTypeReference read and
 * write the same underlying reference, and so do C_ShipGroup and C_ShipGroupReference.
 */
namespace DBServices.EDM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_Ship")]
    public class C_Ship : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new C_Ship object.
        /// </summary>
        /// <param name="idShip">Initial value of the IdShip property.</param>
        /// <param name="number">Initial value of the Number property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="sortNumber">Initial value of the SortNumber property.</param>
        /// <param name="isHidden">Initial value of the IsHidden property.</param>
        public static C_Ship CreateC_Ship(global::System.Int32 idShip, global::System.String number, global::System.String name, global::System.Int32 sortNumber, global::System.Boolean isHidden)
        {
            // The factory sets only the non-nullable properties, so IssueDate, IdShipType, Flag
            // and IdShipGroup stay null. Each assignment goes through the property setter, so a
            // null number or name throws here. For example, CreateC_Ship(1, "S-1", null, 0, false)
            // fails on the Name line and no ship is returned.
            C_Ship c_Ship = new C_Ship();
            c_Ship.IdShip = idShip;
            c_Ship.Number = number;
            c_Ship.Name = name;
            c_Ship.SortNumber = sortNumber;
            c_Ship.IsHidden = isHidden;
            return c_Ship;
        }

        #endregion

        #region Primitive Properties
    
        private global::System.Int32 _IdShip;
        /// <summary>
        /// Idship
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                // The equality guard makes assigning the current key again a no-op. Without it,
                // setting the same id on a ship that a context already tracks would still call
                // ReportPropertyChanging, and Entity Framework rejects that call for key
                // properties of attached entities.
                if (_IdShip != value)
                {
                    // Changing is reported before the field is written and Changed after it, so
                    // the change tracker can take the old value first and the new one second.
                    // Moving the field write outside this pair would leave the tracker unaware of
                    // the edit.
                    this.ReportPropertyChanging("IdShip");
                    _IdShip = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("IdShip");
                }
            }
        }
        private global::System.String _Number;
        /// <summary>
        /// ship number
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Number
        {
            get
            {
                return _Number;
            }
            set
            {
                // Unlike the key setter, this one has no equality guard, so writing the same
                // number again still raises both notifications and reaches the change tracker.
                this.ReportPropertyChanging("Number");
                // Passing false marks the value as non-nullable: a null number throws
                // ConstraintException and the field keeps its previous value. An empty string is
                // accepted.
                _Number = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Number");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// Name
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Same non-null rule as Number, which is why the factory requires a name up front.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private Nullable<global::System.DateTime> _IssueDate;
        /// <summary>
        /// issue date
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> IssueDate
        {
            get
            {
                return _IssueDate;
            }
            set
            {
                this.ReportPropertyChanging("IssueDate");
                // The nullable DateTime overload passes the value through, so assigning null
                // clears the issue date.
                _IssueDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IssueDate");
            }
        }
        private Nullable<global::System.Int32> _IdShipType;
        /// <summary>
        /// id тип судна
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdShipType
        {
            get
            {
                return _IdShipType;
            }
            set
            {
                this.ReportPropertyChanging("IdShipType");
                // Null is accepted, so a ship may have no type id. This setter stores only the
                // number; it does not touch the C_ShipType reference below.
                _IdShipType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdShipType");
            }
        }
        private global::System.String _Flag;
        /// <summary>
        /// Флаг
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Flag
        {
            get
            {
                return _Flag;
            }
            set
            {
                this.ReportPropertyChanging("Flag");
                // Passing true allows null, so Flag, unlike Number and Name, may be left unset or
                // cleared.
                _Flag = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Flag");
            }
        }
        private global::System.Int32 _SortNumber;
        /// <summary>
        /// Sort number
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SortNumber
        {
            get
            {
                return _SortNumber;
            }
            set
            {
                this.ReportPropertyChanging("SortNumber");
                // SortNumber is a non-nullable int, so a ship built with new rather than the
                // factory holds 0 until it is set.
                _SortNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SortNumber");
            }
        }
        private Nullable<global::System.Int32> _IdShipGroup;
        /// <summary>
        /// id группы судов
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IdShipGroup
        {
            get
            {
                return _IdShipGroup;
            }
            set
            {
                this.ReportPropertyChanging("IdShipGroup");
                // Null is a valid value here, leaving the ship without a group id.
                _IdShipGroup = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdShipGroup");
            }
        }
        /// <summary>
        /// Required boolean with no summary of its own; it is false on a fresh object unless the
        /// factory or a caller sets it.
        /// </summary>
        private global::System.Boolean _IsHidden;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsHidden
        {
            get
            {
                return _IsHidden;
            }
            set
            {
                this.ReportPropertyChanging("IsHidden");
                _IsHidden = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsHidden");
            }
        }

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__Ship__ShipType", "C_ShipType")]
        public C_ShipType C_ShipType
        {
            get
            {
                // Reads through the association rather than a field, so the result depends on what
                // the relationship manager has loaded or attached. C_ShipTypeReference exposes the
                // same reference for explicit loading.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipType>("UsualEntity.FK__Ship__ShipType", "C_ShipType").Value;
            }
            // Assigning here replaces the related ship type on the shared reference, and assigning
            // null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipType>("UsualEntity.FK__Ship__ShipType", "C_ShipType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ShipType> C_ShipTypeReference
        {
            get
            {
                // Returns the same EntityReference that C_ShipType reads its Value from, so
                // callers can check IsLoaded or call Load on it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipType>("UsualEntity.FK__Ship__ShipType", "C_ShipType");
            }
            set
            {
                // A null value is ignored, so this setter never clears the reference. Because the
                // property is a DataMember, a deserialized reference arrives here and is attached
                // through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ShipType>("UsualEntity.FK__Ship__ShipType", "C_ShipType", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__ShipPropertyValue__Ship", "C_ShipPropertyValue")]
        public EntityCollection<C_ShipPropertyValue> C_ShipPropertyValues
        {
            get
            {
                // Returns the live relationship collection rather than a separate list, so adding
                // or removing items changes which property values point at this ship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_ShipPropertyValue>("UsualEntity.FK__ShipPropertyValue__Ship", "C_ShipPropertyValue");
            }
            set
            {
                // Follows the same rule as C_ShipTypeReference: null is skipped, and a
                // deserialized collection is attached through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_ShipPropertyValue>("UsualEntity.FK__ShipPropertyValue__Ship", "C_ShipPropertyValue", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK_Ship_File__Ship", "C_Ship_File")]
        public EntityCollection<C_Ship_File> C_Ship_Files
        {
            get
            {
                // The association name and role strings must match the model, otherwise the
                // relationship manager throws when the property is read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_Ship_File>("UsualEntity.FK_Ship_File__Ship", "C_Ship_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_Ship_File>("UsualEntity.FK_Ship_File__Ship", "C_Ship_File", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__ExportImportInfo__Ship", "C_ExportImportInfo")]
        public EntityCollection<C_ExportImportInfo> C_ExportImportInfo
        {
            get
            {
                // Export/import records linked by FK__ExportImportInfo__Ship; their membership is
                // held by the relationship manager, not by this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_ExportImportInfo>("UsualEntity.FK__ExportImportInfo__Ship", "C_ExportImportInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_ExportImportInfo>("UsualEntity.FK__ExportImportInfo__Ship", "C_ExportImportInfo", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__RemoveCommand__Ship", "C_RemoveCommand")]
        public EntityCollection<C_RemoveCommand> C_RemoveCommands
        {
            get
            {
                // Remove commands whose association points at this ship; the getter always goes
                // back to the relationship manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_RemoveCommand>("UsualEntity.FK__RemoveCommand__Ship", "C_RemoveCommand");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_RemoveCommand>("UsualEntity.FK__RemoveCommand__Ship", "C_RemoveCommand", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__Ship__ShipGroup", "C_ShipGroup")]
        public C_ShipGroup C_ShipGroup
        {
            get
            {
                // This is the ship end of the association that C_ShipGroup.C_Ships reads from the
                // group end, so the two properties describe the same link from opposite sides.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipGroup>("UsualEntity.FK__Ship__ShipGroup", "C_ShipGroup").Value;
            }
            // Assigning a group here also puts this ship into that group's C_Ships collection, and
            // assigning null removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipGroup>("UsualEntity.FK__Ship__ShipGroup", "C_ShipGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ShipGroup> C_ShipGroupReference
        {
            get
            {
                // Same reference object as C_ShipGroup, exposed for IsLoaded checks and explicit
                // Load calls.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipGroup>("UsualEntity.FK__Ship__ShipGroup", "C_ShipGroup");
            }
            set
            {
                // Null is ignored here, just as in the other navigation setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ShipGroup>("UsualEntity.FK__Ship__ShipGroup", "C_ShipGroup", value);
                }
            }
        }

        #endregion

    }
}
