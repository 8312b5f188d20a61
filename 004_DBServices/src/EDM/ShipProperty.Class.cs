/*
 * Maps a ship property definition of the UsualEntity model onto a change-tracked Entity Framework
 * object: an id, a required name and an optional description. Each scalar write is reported to the
 * change tracker around the field assignment. The C_ShipPropertyValue collection reads the
 * property end of the FK__ShipPropertyValue__ShipProperty association. Through that association,
 * values are tied both to a property here and to a ship via C_Ship.C_ShipPropertyValues.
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
    [EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_ShipProperty")]
    public class C_ShipProperty : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new C_ShipProperty object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static C_ShipProperty CreateC_ShipProperty(global::System.Int32 id, global::System.String name)
        {
            // Only the required members are set, so Description starts null; a null name makes the
            // Name setter throw and no object is returned.
            C_ShipProperty c_ShipProperty = new C_ShipProperty();
            c_ShipProperty.Id = id;
            c_ShipProperty.Name = name;
            return c_ShipProperty;
        }

        #endregion

        #region Primitive Properties
    
        private global::System.Int32 _Id;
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
                // The equality guard keeps an unchanged key from reaching ReportPropertyChanging,
                // which Entity Framework rejects for keys of attached entities.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.String _Name;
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
                // Passing false makes null a ConstraintException, so every property definition
                // keeps a name.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Description;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // Passing true lets Description stay null or be cleared.
                _Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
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
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__ShipPropertyValue__ShipProperty", "C_ShipPropertyValue")]
        public EntityCollection<C_ShipPropertyValue> C_ShipPropertyValue
        {
            get
            {
                // Despite its singular name, this returns a collection: every value row whose
                // association points at this property definition, served live by the relationship
                // manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_ShipPropertyValue>("UsualEntity.FK__ShipPropertyValue__ShipProperty", "C_ShipPropertyValue");
            }
            set
            {
                // A null value is skipped, so this setter can attach a deserialized collection but
                // never removes existing links.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_ShipPropertyValue>("UsualEntity.FK__ShipPropertyValue__ShipProperty", "C_ShipPropertyValue", value);
                }
            }
        }

        #endregion

    }
}
