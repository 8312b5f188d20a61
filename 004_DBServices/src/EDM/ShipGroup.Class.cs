/*
 * Maps a named ship group of the UsualEntity model onto a change-tracked Entity Framework object.
 * Id and Name are stored in fields and report each write to the change tracker. C_Ships reads the
 * group end of the same association that C_Ship.C_ShipGroup reads from the ship end, so a link
 * made on either side shows on both.
 */
namespace DBServices.EDM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_ShipGroup")]
    public class C_ShipGroup : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new C_ShipGroup object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static C_ShipGroup CreateC_ShipGroup(global::System.Int32 id, global::System.String name)
        {
            // Both arguments go through the setters, so a null name throws ConstraintException and
            // no group is returned.
            C_ShipGroup c_ShipGroup = new C_ShipGroup();
            c_ShipGroup.Id = id;
            c_ShipGroup.Name = name;
            return c_ShipGroup;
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
                // Assigning the current key again is skipped, which avoids a key-change
                // notification that a tracked entity would reject.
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
                // Passing false rejects a null name; an empty string still passes.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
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
        [EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__Ship__ShipGroup", "C_Ship")]
        public EntityCollection<C_Ship> C_Ships
        {
            get
            {
                // The ships whose C_ShipGroup is this group. Adding a ship here sets its group
                // reference, and removing it clears that reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_Ship>("UsualEntity.FK__Ship__ShipGroup", "C_Ship");
            }
            set
            {
                // Null is ignored; a non-null collection from deserialization is attached through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_Ship>("UsualEntity.FK__Ship__ShipGroup", "C_Ship", value);
                }
            }
        }

        #endregion

    }
}
